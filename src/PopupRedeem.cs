using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A code field and a button: the billing SDK checks the code; its rewards come as
/// {type, item id, count} rows, given as the rank server's rewards are.
/// </summary>
public class PopupRedeem : MonoBehaviour {

	private UIInput input;

	private void OnEnable() {
		input = GameTools.GetComponent<UIInput>(gameObject, "Input_Code");
		GameTools.SetButton(gameObject, "Button_OK", OnButtonOK);
		GameTools.SetButton(gameObject, "Button_Close", Close);
	}

	private void OnButtonOK() {
		RaldabexPayObserver.instance.Redeem(input.value, OnRedeemCompleted);
		Close();
	}

	private void OnRedeemCompleted(bool isSuccess, int[][] result) {
		if (!isSuccess) {
			UIManager.ShowMessageFly(GameConst.TEXT_REDEEM_INVALID);
			return;
		}
		List<RewardsData> rewards = new List<RewardsData>();
		foreach (int[] row in result) {
			RewardsData reward = new RewardsData();
			reward.types = row[0];
			reward.itemid = row[1];
			reward.num = row[2];
			rewards.Add(reward);
		}
		// The reward popup adds them and lists them.
		((PopupRankReward)UIManager.GetInstance().ShowPopup(GameConst.POPUP_RANK_REWARD)).Init(rewards);
	}

	private void Close() {
		gameObject.SetActive(false);
	}
}
