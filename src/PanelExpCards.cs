using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's exp cards; the chosen ones (five at most) are queued for the level upgrade.
/// </summary>
public class PanelExpCards : PanelBasic {

	private GameObject root;

	public override void DoInit() {
		root = transform.FindChild("Items/Items").gameObject;
		GameTools.SetButton(gameObject, "Button_OK", OnButtonOK);
	}

	public override void DoShow() {
		foreach (Transform child in root.transform) {
			Destroy(child.gameObject);
		}
		List<ExpCard> cards = SystemManager.GetPlayerData().expCards;
		for (int i = 0; i < cards.Count; i++) {
			// A card counts as chosen only while it is in the queue.
			cards[i].isSelect = SystemManager.GetPlayerData().upgradeExpCards.Contains(cards[i]);
			ItemExpCard item = (ItemExpCard)UIManager.GetInstance().LoadItem(GameConst.ITEM_EXPCARD, root);
			item.name = GameTools.IndexToName(i);
			item.Init(cards[i]);
		}
		root.GetComponent<UIGrid>().Reposition();
	}

	private void OnButtonOK() {
		Back();
		if (GuideManager.GetStep() == GuideManager.BUTTON_ACCEPT) {
			GuideManager.StepDone(0f);
		}
	}
}
