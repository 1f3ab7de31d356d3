/*
 * Fills one store bundle row from a Sale: the title sprite by sale type, the contents text, the
 * price with the currency unit and the recommend badge. Init must run before any click, since the
 * buy button hands the stored sale to SaleManager.Buy.
 */
using UnityEngine;

/// <summary>
/// A bundle of the store: its contents and price, bought through SaleManager.
/// </summary>
public class ItemSale : MonoBehaviour {

	private Sale sale;

	public void Init(Sale sale, int index, bool isRecommend) {
		this.sale = sale;
		gameObject.name = GameTools.IndexToName(index);
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Title").spriteName = "Text_Sale_" + sale.type;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Contents").text = SaleInfo.GetContents(sale);
		GameTools.GetComponent<UILabel>(gameObject, "Button_Buy/Label_Price").text = sale.price + GameConst.TEXT_RMB_UNIT;
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Recommend").gameObject.SetActive(isRecommend);
		GameTools.SetButton(gameObject, "Button_Buy", OnButtonBuy);
	}

	private void OnButtonBuy() {
		SaleManager.Buy(sale);
	}
}
