using UnityEngine;

/// <summary>
/// Loadout slot of the ready and equipment screens: the weapon or armour in a slot; clicking it
/// asks to change it.
/// </summary>
public class ItemEquipment : MonoBehaviour {

	public delegate void OnSelect(Equipment e);

	private Equipment equipment;
	private OnSelect onSelect;

	public void Init(Equipment equipment, OnSelect onSelect) {
		this.onSelect = onSelect;
		Init(equipment);
	}

	/// <summary>
	/// Shows another equipment (the trial weapon) and keeps the slot's callback.
	/// </summary>
	public void Init(Equipment equipment) {
		this.equipment = equipment;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = EquipmentManager.GetShowName(equipment);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Level").text = "Lv" + (equipment.level + 1);
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon").spriteName = EquipmentManager.GetSpriteName(equipment);
	}

	private void OnClick() {
		onSelect(equipment);
	}
}
