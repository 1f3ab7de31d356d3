using UnityEngine;

/// <summary>
/// One exp card in the card list; clicking it queues it for the upgrade or takes it back.
/// </summary>
public class ItemExpCard : MonoBehaviour {

	private ExpCard card;

	public void Init(ExpCard card) {
		this.card = card;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = GameConst.expCardName[card.type] + " +" + card.exp;
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Icon").spriteName = GameConst.ITEM_TITLE_EXPCARD + card.type;
		Show();
	}

	private void Show() {
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Selected").gameObject.SetActive(card.isSelect);
	}

	private void OnClick() {
		// IsAcceptSelection queues the card, or takes it back when it was queued or five are.
		card.isSelect = EquipmentManager.IsAcceptSelection(card);
		Show();
		if (card.isSelect && GuideManager.GetStep() == GuideManager.SELECT_EXPCARD) {
			GuideManager.StepDone(0f);
		}
	}
}
