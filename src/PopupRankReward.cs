using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the rewards the rank server gave the player; they are added when the popup opens,
/// because the server gives them only once.
/// </summary>
public class PopupRankReward : MonoBehaviour {

	public void Init(List<RewardsData> rewards) {
		PropManager.AddRewards(rewards);
		string text = string.Empty;
		for (int i = 0; i < rewards.Count; i++) {
			text += GetName(rewards[i].itemid) + " x" + rewards[i].num + "\n";
		}
		GameTools.GetComponent<UILabel>(gameObject, "Label_Rewards").text = text;
		GameTools.SetButton(gameObject, "Button_OK", Close);
	}

	private string GetName(int itemID) {
		switch (itemID) {
		case PropManager.REWARD_ID_GRENADE:
			return GameConst.props[(int)PropType.Grenade, 0];
		case PropManager.REWARD_ID_BLOOD:
			return GameConst.props[(int)PropType.Blood, 0];
		case PropManager.REWARD_ID_SUPPORT:
			return GameConst.props[(int)PropType.Support, 0];
		case PropManager.REWARD_ID_COIN:
			return GameConst.TEXT_COIN;
		case PropManager.REWARD_ID_GEM:
			return GameConst.TEXT_GEM;
		}
		return GameConst.TEXT_UNKNOWN;
	}

	private void Close() {
		Destroy(gameObject);
	}
}
