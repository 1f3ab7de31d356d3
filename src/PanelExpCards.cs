using UnityEngine;

/// <summary>
/// The player's exp cards; the chosen ones (five at most) are queued for the level upgrade.
/// </summary>
public class PanelExpCards : PanelBasic {

	private GameObject root;

	public override void DoInit() {
		root = transform.FindChild("Items/Items").gameObject;
		GameTools.SetButton(gameObject, "Button_OK", Back);
	}

	public override void DoShow() {
		foreach (Transform child in root.transform) {
			Destroy(child.gameObject);
		}
		foreach (ExpCard card in SystemManager.GetPlayerData().expCards) {
			// A card counts as chosen only while it is in the queue.
			card.isSelect = SystemManager.GetPlayerData().upgradeExpCards.Contains(card);
			ItemExpCard item = (ItemExpCard)UIManager.GetInstance().LoadItem(GameConst.ITEM_EXPCARD, root);
			item.Init(card);
		}
		root.GetComponent<UIGrid>().Reposition();
	}

	public override void Back() {
		UIManager.GetInstance().BackPanel();
	}
}
