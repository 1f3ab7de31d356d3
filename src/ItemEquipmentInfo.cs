using UnityEngine;

/// <summary>
/// Row of the select-equipment screen; clicking it picks the equipment. When a slot is being
/// chosen, the equipment now in that slot carries the check mark.
/// </summary>
public class ItemEquipmentInfo : MonoBehaviour {

	public delegate void OnSelect(Equipment e);

	private Equipment equipment;
	private OnSelect onSelect;

	public void Init(Equipment equipment, bool isSlot, OnSelect onSelect) {
		this.equipment = equipment;
		this.onSelect = onSelect;
		// Named by its model, so each row has its own path.
		gameObject.name = EquipmentManager.GetModelName(equipment);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = EquipmentManager.GetShowName(equipment);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Level").text = "Lv" + (equipment.level + 1);
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon").spriteName = EquipmentManager.GetSpriteName(equipment);
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Selected").gameObject.SetActive(isSlot && IsInSlot());
	}

	private bool IsInSlot() {
		Equipment current = EquipmentManager.GetMainArmor();
		if (GameConst.selectionType == SelectionType.MainWeapon) {
			current = EquipmentManager.GetMainWeapon();
		} else if (GameConst.selectionType == SelectionType.DeputyWeapon) {
			current = EquipmentManager.GetDeputyWeapon();
		}
		return current.type == equipment.type && current.index == equipment.index;
	}

	private void OnClick() {
		onSelect(equipment);
	}
}
