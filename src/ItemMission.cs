using UnityEngine;

/// <summary>
/// A mission: title, goal, progress and reward; a finished one gives its reward once.
/// </summary>
public class ItemMission : MonoBehaviour {

	private Mission mission;

	public void Init(Mission mission) {
		this.mission = mission;
		GameTools.SetButton(gameObject, "Button_Get", OnButtonGet);
		Show();
	}

	private void Show() {
		bool isFinished = MissionManager.IsFinished(mission);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Title").text = MissionManager.GetTitle(mission);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Info").text = MissionManager.GetInfo(mission);
		GameTools.GetComponent<UILabel>(gameObject, "Label_Progress").text = mission.count + "/" + mission.target;
		GameTools.GetComponent<UILabel>(gameObject, "Label_Reward").text = GetReward();
		GameTools.GetGameObject(gameObject, "Button_Get").SetActive(isFinished && !mission.isGot);
		GameTools.GetGameObject(gameObject, "Sprite_Got").SetActive(mission.isGot);
	}

	/// <summary>
	/// The reward table alternates type and amount, e.g. "金币 200 钻石 2".
	/// </summary>
	private string GetReward() {
		string[] reward = GameConst.missionReward[mission.type];
		string text = string.Empty;
		for (int i = 0; i < reward.Length; i += 2) {
			text += (reward[i] == MissionRewardType.Gem.ToString() ? GameConst.TEXT_GEM : GameConst.TEXT_COIN) + " " + reward[i + 1] + " ";
		}
		return text.Trim();
	}

	private void OnButtonGet() {
		MissionManager.Claim(mission);
		Show();
	}
}
