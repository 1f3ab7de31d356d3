using UnityEngine;

/// <summary>
/// Prop slot of the ready screen: the prop and how many the player has; clicking it opens the shop.
/// </summary>
public class ItemProp : MonoBehaviour {

	public delegate void OnSelect(Equipment e);

	private Equipment prop;
	private OnSelect onSelect;

	public void Init(Equipment prop, OnSelect onSelect) {
		this.prop = prop;
		this.onSelect = onSelect;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = EquipmentManager.GetShowName(prop);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Count").text = prop.count.ToString();
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon").spriteName = EquipmentManager.GetSpriteName(prop);
	}

	private void OnClick() {
		onSelect(prop);
	}
}
