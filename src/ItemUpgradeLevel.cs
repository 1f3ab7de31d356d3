using UnityEngine;

/// <summary>
/// One of the five exp-card slots of the upgrade screen; clicking it opens the card list.
/// </summary>
public class ItemUpgradeLevel : MonoBehaviour {

	public delegate void OnSelect();

	private OnSelect onSelect;

	public void Init(OnSelect onSelect) {
		this.onSelect = onSelect;
	}

	/// <summary>
	/// Shows a queued card, or an empty slot for null.
	/// </summary>
	public void Show(ExpCard card) {
		UILabel label = GameTools.GetComponent<UILabel>(gameObject, "Label_Name");
		UISprite sprite = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon");
		label.gameObject.SetActive(card != null);
		sprite.gameObject.SetActive(card != null);
		if (card != null) {
			label.text = GameConst.expCardName[card.type] + " +" + card.exp;
			sprite.spriteName = GameConst.ITEM_TITLE_EXPCARD + card.type;
		}
	}

	private void OnClick() {
		onSelect();
	}
}
