using UnityEngine;

/// <summary>
/// Coin or gem pack of the store, bought with money through the billing SDK.
/// </summary>
public class ItemCurrency : MonoBehaviour {

	private Currency currency;

	public void Init(Currency currency) {
		this.currency = currency;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Value").text = currency.value + (currency.isGem ? GameConst.TEXT_GEM : GameConst.TEXT_COIN);
		// Prices are kept in fen: 600 is 6 yuan.
		GameTools.GetComponent<UILabel>(gameObject, "Button_Buy/Label_Price").text = currency.price / 100 + GameConst.TEXT_RMB_UNIT;
		GameTools.SetButton(gameObject, "Button_Buy", OnButtonBuy);
	}

	private void OnButtonBuy() {
		// The packs are the first ten pay ids, in currencyData's row order.
		RaldabexPayObserver.instance.Pay((RaldabexPayObserver.PAY_IDS)currency.index, OnPayFinish);
	}

	private void OnPayFinish(int index, bool result) {
		if (result) {
			PropManager.BuyCurrency(currency);
		}
	}
}
