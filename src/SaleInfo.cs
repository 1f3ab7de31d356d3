using UnityEngine;

/// <summary>
/// An offer's pop-up: what the bundle holds and its price, bought through SaleManager.
/// </summary>
public class SaleInfo : MonoBehaviour {

	private Sale sale;

	/// <summary>
	/// Shows the offer that SaleManager.Show chose before opening the pop-up.
	/// </summary>
	private void OnEnable() {
		sale = SaleManager.currentSale;
		GameTools.GetComponent<UISprite>(gameObject, "Sprite_Title").spriteName = "Text_Sale_" + sale.type;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Contents").text = GetContents(sale);
		GameTools.GetComponent<UILabel>(gameObject, "Button_Buy/Label_Price").text = sale.price + GameConst.TEXT_RMB_UNIT;
		GameTools.SetButton(gameObject, "Button_Buy", OnButtonBuy);
		GameTools.SetButton(gameObject, "Button_Close", Close);
	}

	/// <summary>
	/// One line per part of the bundle, e.g. "金币 x5000".
	/// </summary>
	public static string GetContents(Sale sale) {
		string text = string.Empty;
		text += GetLine(GameConst.TEXT_COIN, sale.coin);
		text += GetLine(GameConst.TEXT_GEM, sale.gem);
		text += GetLine(GameConst.expCardName[(int)ExpCardType.Large], sale.expLarge);
		text += GetLine(GameConst.expCardName[(int)ExpCardType.Middle], sale.expMiddle);
		text += GetLine(GameConst.expCardName[(int)ExpCardType.Small], sale.expSmall);
		text += GetLine(GameConst.props[(int)PropType.Grenade, 0], sale.grenade);
		text += GetLine(GameConst.props[(int)PropType.Support, 0], sale.support);
		text += GetLine(GameConst.props[(int)PropType.Blood, 0], sale.blood);
		foreach (Equipment equipment in sale.equipments) {
			text += GetLine(EquipmentManager.GetShowName(equipment), 1);
		}
		return text;
	}

	private static string GetLine(string name, int count) {
		return count > 0 ? name + " x" + count + "\n" : string.Empty;
	}

	private void OnButtonBuy() {
		SaleManager.Buy(sale);
		Close();
	}

	private void Close() {
		gameObject.SetActive(false);
	}
}
