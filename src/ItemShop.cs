using UnityEngine;

/// <summary>
/// One row of the shop: name and icon of a weapon, armour or prop; clicking it selects it.
/// </summary>
public class ItemShop : MonoBehaviour {

	public delegate void OnSelect(Equipment e);

	private Equipment equipment;
	private OnSelect onSelect;

	public void Init(Equipment equipment, OnSelect onSelect) {
		this.equipment = equipment;
		this.onSelect = onSelect;
		// Named by its model, so each row has its own path.
		gameObject.name = EquipmentManager.GetModelName(equipment);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = EquipmentManager.GetShowName(equipment);
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon").spriteName = EquipmentManager.GetSpriteName(equipment);
	}

	public Equipment GetEquipment() {
		return equipment;
	}

	private void OnClick() {
		onSelect(equipment);
	}
}
