/*
 * Fills one ready-screen row from a BuyProp, showing its name, description and price with the
 * colour and icon of its currency. The row's buy button passes the same prop to
 * EquipmentManager.BuyReadyProp.
 */
using UnityEngine;

/// <summary>
/// Prop pack on the ready screen, bought with coins or gems.
/// </summary>
public class ItemBuyProp : MonoBehaviour {

	private BuyProp prop;

	public void Init(BuyProp prop) {
		this.prop = prop;
		gameObject.name = prop.modelName;
		// Any currency type other than Gem is shown as coins, with the coin colour and icon.
		bool isGem = prop.currencyType == (int)UnitType.Gem;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Name").text = EquipmentManager.GetBuyPropName(prop);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Info").text = EquipmentManager.GetBuyPropDescription(prop);
		GameTools.GetComponent<UILabel>(gameObject, "Button_Buy/Label_Price").text = (isGem ? GameConst.COLOR_GEM : GameConst.COLOR_COIN) + prop.price;
		GameTools.GetComponent<UISprite>(gameObject, "Button_Buy/Sprite_Unit").spriteName = isGem ? "Unit_Gem_Small" : "Unit_Coin_Small";
		GameTools.SetButton(gameObject, "Button_Buy", OnButtonBuy);
	}

	/// <summary>
	/// This handler is wired up only by Init, so prop is the one this row shows.
	/// </summary>
	private void OnButtonBuy() {
		EquipmentManager.BuyReadyProp(prop);
	}
}
