/*
 * Each time the VIP popup is enabled, it fills both buttons from the pay SDK's parameters for
 * their pay ids and shows a bought mark where the flag is set. Either button passes the purchase
 * to VIPManager and hides the popup.
 */
using UnityEngine;

/// <summary>
/// The two VIP ranks, Sergeant and Marshal, with their perks and prices, bought through VIPManager.
/// </summary>
public class PopupVIP : MonoBehaviour {

	private void OnEnable() {
		GameTools.SetButton(gameObject, "Button_Sergeant", OnButtonSergeant);
		GameTools.SetButton(gameObject, "Button_Marshal", OnButtonMarshal);
		GameTools.SetButton(gameObject, "Button_Close", Close);
		PlayerData data = SystemManager.GetPlayerData();
		Show("Button_Sergeant", RaldabexPayObserver.PAY_IDS.VIP_SERGEANT, data.isBoughtVIPSergeant);
		Show("Button_Marshal", RaldabexPayObserver.PAY_IDS.VIP_MARSHAL, data.isBoughtVIPMarshal);
	}

	private void Show(string path, RaldabexPayObserver.PAY_IDS id, bool isBought) {
		// Per pay id, index 1 holds the price, 3 the name and 5 the description.
		string[] param = RaldabexPayObserver.instance.payParams[(int)id];
		GameObject button = GameTools.GetGameObject(gameObject, path);
		GameTools.GetComponent<UILabel>(button, "Label_Name").text = param[3];
		GameTools.GetComponent<UILabel>(button, "Label_Info").text = param[5];
		// Prices are kept in fen.
		GameTools.GetComponent<UILabel>(button, "Label_Price").text = GameTools.String2Int(param[1]) / 100 + GameConst.TEXT_RMB_UNIT;
		GameTools.GetGameObject(button, "Sprite_Bought").SetActive(isBought);
	}

	private void OnButtonSergeant() {
		VIPManager.Buy(VIPType.Sergeant);
		Close();
	}

	private void OnButtonMarshal() {
		VIPManager.Buy(VIPType.Marshal);
		Close();
	}

	private void Close() {
		gameObject.SetActive(false);
	}
}
