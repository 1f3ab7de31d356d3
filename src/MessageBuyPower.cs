using UnityEngine;

/// <summary>
/// Stamina and its gem price, with the button that fills it up.
/// </summary>
public class MessageBuyPower : MonoBehaviour {

	public void Init() {
		GameTools.GetComponent<UILabel>(gameObject, "Label_Power").text = SystemManager.GetPlayerData().power + "/" + TimerManager.GetPowerMax();
		GameTools.GetComponent<UILabel>(gameObject, "Button_Buy/Label_Price").text = GameConst.COLOR_GEM + GameConst.POWER_PRICE;
		GameTools.SetButton(gameObject, "Button_Buy", OnButtonBuy);
		GameTools.SetButton(gameObject, "Button_Close", Close);
	}

	private void OnButtonBuy() {
		// Short of gems, BuyPower itself offers the currency shop.
		PropManager.BuyPower();
		Close();
	}

	private void Close() {
		gameObject.SetActive(false);
	}
}
