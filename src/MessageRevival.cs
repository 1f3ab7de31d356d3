using UnityEngine;

/// <summary>
/// Offered once when the player dies (prefab "Message_Revival"): cure for GameConst.REVIVAL_PRICE
/// gems and play on, or give up and see the result.
/// </summary>
public class MessageRevival : MonoBehaviour {

	public delegate void OnSelect();

	private OnSelect onRevival;
	private OnSelect onGiveUp;

	public void Init(OnSelect onRevival, OnSelect onGiveUp) {
		this.onRevival = onRevival;
		this.onGiveUp = onGiveUp;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Text").text = GameConst.TEXT_REVIVAL;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Price").text = GameConst.TEXT_REVIVAL_PRICE;
		GameTools.SetButton(gameObject, "Button_Cure", OnButtonCure);
		GameTools.SetButton(gameObject, "Button_Abandon", OnButtonAbandon);
	}

	/// <summary>
	/// Without enough gems the player is sent to the currency shop and the message stays.
	/// </summary>
	private void OnButtonCure() {
		if (SystemManager.IsCurrencyEnough(GameConst.REVIVAL_PRICE, true)) {
			SystemManager.UpdatePlayerData();
			Destroy(gameObject);
			onRevival();
		}
	}

	private void OnButtonAbandon() {
		Destroy(gameObject);
		onGiveUp();
	}
}
