/*
 * Fills the result panel of a finished level from the totals passed in and from
 * StatisticsManager's counts. It then wires Button_Back to leave the level through GameUIManager,
 * so Init must run before the panel can be closed.
 */
using UnityEngine;

/// <summary>
/// The result of a level (prefab "UI/Panel_Result"): win or loss, the stars, what was paid out
/// and what the player did; Button_Back leaves for the main scene.
/// </summary>
public class PanelResult : MonoBehaviour {

	public void Init(bool isWin, int stars, int coins, int expCards, int gems) {
		GameTools.GetComponent<UILabel>(gameObject, "Label_Result").text = isWin ? "胜利" : "失败";
		// There are three star sprites. With stars at 2, slots 0 and 1 are lit; any value of 3 or
		// more lights all three.
		for (int i = 0; i < 3; i++) {
			GameTools.GetComponent<UISprite>(gameObject, "Stars/Sprite_Star" + i).spriteName = i < stars ? "Star_Middle_Open" : "Star_Middle_Close";
		}
		GameTools.GetComponent<UILabel>(gameObject, "Label_Coin").text = coins.ToString();
		GameTools.GetComponent<UILabel>(gameObject, "Label_ExpCard").text = expCards.ToString();
		GameTools.GetComponent<UILabel>(gameObject, "Label_Gem").text = gems.ToString();
		GameTools.GetComponent<UILabel>(gameObject, "Label_Kill").text = StatisticsManager.GetKillCount().ToString();
		GameTools.GetComponent<UILabel>(gameObject, "Label_HeadShot").text = StatisticsManager.GetHeadShotCount().ToString();
		GameTools.GetComponent<UILabel>(gameObject, "Label_Prop").text = StatisticsManager.GetPropCount().ToString();
		GameTools.GetComponent<UILabel>(gameObject, "Label_Score").text = StatisticsManager.GetScore().ToString();
		UILabel labelReason = GameTools.GetComponent<UILabel>(gameObject, "Label_FailReason");
		// On a win the reason is hidden, but its text is still set. Sniper maps get their own
		// reason.
		labelReason.gameObject.SetActive(!isWin);
		labelReason.text = GameConst.mapType == MapType.Sniper ? GameConst.TEXT_FAIL_REASON_SNIPER : GameConst.TEXT_FAIL_REASON_GENERAL;
		GameTools.SetButton(gameObject, "Button_Back", OnButtonBack);
	}

	private void OnButtonBack() {
		GameUIManager.GetInstance().ExitLevel();
	}
}
