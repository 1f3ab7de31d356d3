/*
 * Each public method turns a game event into an event id and a label string and passes both to
 * OnEvent. Enum labels are the member's name from ToString, and EndLevel reads GameConst.levelID
 * at the moment it is called.
 */
using UnityEngine;

/// <summary>
/// Analytics: each event goes to the Umeng Android SDK as MobclickAgent.onEvent(activity, id, label).
/// </summary>
public class UmengManager {

	public static void ButtonEvent(ButtonEventType type) {
		OnEvent("Button", type.ToString());
	}

	public static void GuideEvent(GuideEventType type) {
		OnEvent("Guide", type.ToString());
	}

	public static void GuideStepEvent(GuideStepEventType type) {
		OnEvent("GuideStep", type.ToString());
	}

	public static void SaleEvent(SaleType type) {
		OnEvent("Sale", type.ToString());
	}

	public static void FirstEvent(string name) {
		OnEvent("First", name);
	}

	public static void BuyEvent(string name) {
		OnEvent("Buy", name);
	}

	public static void UseProp(string name) {
		OnEvent("UseProp", name);
	}

	/// <summary>
	/// index is the row of GameConst.currencyData that was bought.
	/// </summary>
	public static void CurrentyEvent(int index) {
		OnEvent("Currency", index.ToString());
	}

	public static void EndLevel(bool isWin) {
		OnEvent(isWin ? "LevelWin" : "LevelFail", GameConst.levelID.ToString());
	}

	private static void OnEvent(string eventId, string label) {
		// On any platform other than Android the event is dropped without a trace.
		if (Application.platform == RuntimePlatform.Android) {
			// Both Java class handles are looked up anew for every event and released by the using
			// blocks once the call returns.
			using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaClass agent = new AndroidJavaClass("com.umeng.analytics.MobclickAgent")) {
					agent.CallStatic("onEvent", player.GetStatic<AndroidJavaObject>("currentActivity"), eventId, label);
				}
			}
		}
	}
}
