using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The menus, on the NGUI UI root. Panels are children of the root named as their prefab; one
/// main panel shows at a time under the top bar, and the panels left behind make the back
/// stack. Messages are small panels made for one use. The root lives on through the levels,
/// hidden while one is played.
/// </summary>
public class UIManager : MonoBehaviour {

	/// <summary>
	/// Height of the UI in NGUI units; the width follows the screen's shape.
	/// </summary>
	private const float ROOT_HEIGHT = 640f;
	private const float MESSAGE_FLY_TIME = 2f;
	private const float EFFECT_TIME = 2f;

	private static UIManager instance;
	private bool isButtonBackBinding = true;
	private PanelTop panelTop;
	private GameObject messageBuyPower;
	private PanelBasic currentPanel;
	private List<string> oldPanels = new List<string>();
	private bool isOverLevel;

	private void Awake() {
		instance = this;
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// The Android back key does what the top bar's back button does.
	/// </summary>
	private void Update() {
		if (isButtonBackBinding && Input.GetKeyDown(KeyCode.Escape)) {
			OnButtonBack();
		}
	}

	public static UIManager GetInstance() {
		return instance;
	}

	/// <summary>
	/// The top bar; once shown it opens the main panel itself.
	/// </summary>
	public void ShowInitPanel() {
		panelTop = Load("Panel_Top").GetComponent<PanelTop>();
		panelTop.ShowBox(false);
		messageBuyPower = GameTools.GetGameObject(panelTop.gameObject, "Power/" + GameConst.MESSAGE_BUY_POWER);
		messageBuyPower.SetActive(false);
	}

	/// <summary>
	/// A panel already on the back stack is gone back to, dropping the panels above it.
	/// </summary>
	public void ShowPanel(string name) {
		int index = oldPanels.IndexOf(name);
		if (index >= 0) {
			oldPanels.RemoveRange(index, oldPanels.Count - index);
			Show(name, false);
		} else {
			Show(name, true);
		}
	}

	public void BackPanel() {
		string name = GetOldPanel();
		oldPanels.RemoveAt(oldPanels.Count - 1);
		Show(name, false);
		// The store opened over a level goes back to the level.
		if (isOverLevel) {
			isOverLevel = false;
			ShowUI(false);
		}
	}

	public void BackMainPanel() {
		oldPanels.Clear();
		Show(GameConst.PANEL_MAIN, false);
	}

	public string GetOldPanel() {
		return oldPanels[oldPanels.Count - 1];
	}

	/// <summary>
	/// Back from the main panel leaves the game through the billing SDK's exit.
	/// </summary>
	public void OnButtonBack() {
		if (currentPanel.name == GameConst.PANEL_MAIN) {
			RaldabexPayObserver.instance.Exit();
		} else {
			currentPanel.Back();
		}
	}

	public void ShowUpgradePanel() {
		// At its quality's level cap the equipment must advance its quality first.
		if (EquipmentManager.IsCanUpgrade(EquipmentManager.GetUpgradeEquipment())) {
			ShowPanel(GameConst.PANEL_UPGRADE_QUALITY);
		} else {
			ShowPanel(GameConst.PANEL_UPGRADE_LEVEL);
		}
	}

	/// <summary>
	/// Shown over the current panel, which stays.
	/// </summary>
	public MonoBehaviour ShowPopup(string name) {
		GameObject popup = Load(name);
		popup.SetActive(true);
		return popup.GetComponent<MonoBehaviour>();
	}

	public MonoBehaviour LoadItem(string name, GameObject parent) {
		return GameTools.Create("UI/" + name, parent).GetComponent<MonoBehaviour>();
	}

	private void Show(string name, bool isKeepOld) {
		PanelBasic panel = Load(name).GetComponent<PanelBasic>();
		if (currentPanel != null && currentPanel != panel) {
			if (isKeepOld) {
				oldPanels.Add(currentPanel.name);
			}
			currentPanel.gameObject.SetActive(false);
		}
		currentPanel = panel;
		panel.gameObject.SetActive(true);
		panelTop.ChangeBG(name);
		panelTop.ShowBackButton(name != GameConst.PANEL_MAIN);
		panel.DoShow();
		// Equipment that came free since the last screen is announced, one at a time.
		EquipmentManager.CheckEquipmentUnlock();
	}

	/// <summary>
	/// The root's child of that name, else a new one from its prefab, initialised once.
	/// </summary>
	private GameObject Load(string name) {
		Transform child = transform.FindChild(name);
		if (child != null) {
			return child.gameObject;
		}
		GameObject go = GameTools.Create("UI/" + name, gameObject);
		go.name = name;
		PanelBasic panel = go.GetComponent<PanelBasic>();
		if (panel != null) {
			panel.DoInit();
		}
		return go;
	}

	#region messages

	public static MonoBehaviour LoadMessage(string name, GameObject parent) {
		return instance.LoadItem(name, parent);
	}

	/// <summary>
	/// Messages go on the menu, or during a level (menu hidden) on the game's effect layer.
	/// </summary>
	private static GameObject GetMessageParent() {
		return instance.gameObject.activeSelf ? instance.gameObject : GameUIManager.panelEffects;
	}

	private static GameObject CreateMessage(string name, GameObject parent) {
		GameObject message = GameTools.Create("UI/" + name, parent);
		message.name = name;
		return message;
	}

	private static GameObject CreateMessage(string name, string text, GameObject parent) {
		GameObject message = CreateMessage(name, parent);
		GameTools.GetComponent<UILabel>(message, "Label_Text").text = text;
		return message;
	}

	/// <summary>
	/// A message that stays until its OK button is pressed.
	/// </summary>
	private static GameObject ShowMessage(string name, string text) {
		GameObject message = CreateMessage(name, text, GetMessageParent());
		GameTools.SetButton(message, "Button_OK", delegate {
			Destroy(message);
		});
		return message;
	}

	/// <summary>
	/// A line that shows for a moment and goes.
	/// </summary>
	public static void ShowMessageFly(string text) {
		Destroy(CreateMessage(GameConst.MESSAGE_FLY, text, GetMessageParent()), MESSAGE_FLY_TIME);
	}

	/// <summary>
	/// What was just gained, one line per hint that SystemManager gathered.
	/// </summary>
	public static void ShowMessageHint() {
		GameObject message = ShowMessage(GameConst.MESSAGE_HINT, string.Join("\n", SystemManager.hints.ToArray()));
		SystemManager.hints.Clear();
		// The guide's gift of a sniper rifle is taken when its hint is closed.
		if (GuideManager.IsInStep(GuideManager.GET_SNIPER)) {
			GameTools.SetButton(message, "Button_OK", delegate {
				GuideManager.StepDone();
			});
		}
	}

	public static void ShowAsk(string text, string title, string okText, string cancelText, EventDelegate.Callback onOk, EventDelegate.Callback onCancel = null) {
		GameObject message = CreateMessage(GameConst.MESSAGE_ASK, text, GetMessageParent());
		GameTools.GetComponent<UILabel>(message, "Label_Title").text = title;
		GameTools.GetComponent<UILabel>(message, "Button_OK/Label").text = okText;
		GameTools.GetComponent<UILabel>(message, "Button_Cancel/Label").text = cancelText;
		GameTools.SetButton(message, "Button_OK", delegate {
			Destroy(message);
			onOk();
		});
		GameTools.SetButton(message, "Button_Cancel", delegate {
			Destroy(message);
			if (onCancel != null) {
				onCancel();
			}
		});
	}

	public static void ShowTalk(string text, EventDelegate.Callback onFinish) {
		GameObject talk = CreateMessage(GameConst.ITEM_TALK, text, GetMessageParent());
		GameTools.SetButton(talk, "Button_OK", delegate {
			Destroy(talk);
			onFinish();
		});
	}

	/// <summary>
	/// The top bar's input box, over everything while something settles.
	/// </summary>
	public static void ShowBox(bool isShow) {
		instance.panelTop.ShowBox(isShow);
	}

	/// <summary>
	/// A short effect at the object; it follows the object when isFollow, else it stays where it
	/// was made even if the object's panel closes.
	/// </summary>
	public static void ShowEffect(EffectType type, GameObject parent, bool isFollow = false) {
		GameObject effect = CreateMessage("Effect_" + type, isFollow ? parent : GetMessageParent());
		effect.transform.position = parent.transform.position;
		Destroy(effect, EFFECT_TIME);
	}

	public static void ShowMessageAbout() {
		ShowMessage(GameConst.MESSAGE_ABOUT, GameConst.TEXT_ABOUT + RaldabexPayObserver.instance.GetAbout());
	}

	public static void ShowMessageHelp() {
		ShowMessage(GameConst.MESSAGE_HELP, string.Join("\n", GameConst.TEXT_TIPS));
	}

	/// <summary>
	/// Customer service: its call button rings the hotline.
	/// </summary>
	public static void ShowMessageService() {
		GameObject message = CreateMessage(GameConst.MESSAGE_SERVICE, GetMessageParent());
		GameTools.SetButton(message, "Button_Call", RaldabexPayObserver.Call);
		GameTools.SetButton(message, "Button_OK", delegate {
			Destroy(message);
		});
	}

	/// <summary>
	/// In a level, on the game's effect layer, as ShowDamage.
	/// </summary>
	public static void ShowMessageBossWarning() {
		Destroy(CreateMessage(GameConst.MESSAGE_BOSS_WARNING, GameUIManager.panelEffects), MESSAGE_FLY_TIME);
	}

	/// <summary>
	/// The damage of a hit flies up for a moment on the game's effect layer, marked when critical.
	/// </summary>
	public static void ShowDamage(float damage, bool isCritical) {
		GameObject item = CreateMessage("Item_Damage", GameTools.Float2Int(damage).ToString(), GameUIManager.panelEffects);
		GameTools.GetGameObject(item, "Sprite_Critical").SetActive(isCritical);
		Destroy(item, MESSAGE_FLY_TIME);
	}

	/// <summary>
	/// A sniper level needs a sniper rifle whose score reaches requireValue.
	/// </summary>
	public static void ShowSniperRequire(bool hasSniper, int requireValue) {
		GameObject message = ShowMessage(GameConst.MESSAGE_SNIPER_REQUIRE, requireValue.ToString());
		GameTools.GetGameObject(message, "Sprite_NoSniper").SetActive(!hasSniper);
	}

	public static void ShowMessageUnlock(Equipment equipment) {
		GameObject message = ShowMessage(GameConst.MESSAGE_UNLOCK, GameConst.TEXT_EQUIPMENT_UNLOCK);
		GameTools.GetComponent<UILabel>(message, "Label_Name").text = EquipmentManager.GetShowName(equipment);
		GameTools.GetComponent<UISprite>(message, "Sprite_Icon").spriteName = EquipmentManager.GetSpriteName(equipment);
	}

	/// <summary>
	/// A chapter newly opened at a difficulty, after the win that opened it.
	/// </summary>
	public static void ShowMessageMapOpen(string text) {
		ShowMessage(GameConst.MESSAGE_MAP_OPEN, text);
	}

	/// <summary>
	/// The stamina offer under the top bar's stamina, which the bar keeps up to date.
	/// </summary>
	public static void ShowMessageBuyPower() {
		instance.messageBuyPower.SetActive(true);
	}

	public static void ShowPanelSale(PanelSaleTab tab) {
		PanelSale.tab = tab;
		instance.ShowPanel(GameConst.PANEL_SALE);
	}

	/// <summary>
	/// The gem tab of the sale panel, where gems are bought; during a level (menu hidden) the menu
	/// shows over the level for it until its back.
	/// </summary>
	public static void ShowCurrencyShop() {
		instance.isOverLevel = !instance.gameObject.activeSelf;
		ShowUI(true);
		ShowPanelSale(PanelSaleTab.Gem);
	}

	public static void ShowPopupVIP() {
		instance.ShowPopup(GameConst.POPUP_VIP);
	}

	#endregion

	#region modes

	public static void GoModeGeneral() {
		GameConst.mapType = MapType.General;
		instance.ShowPanel(GameConst.PANEL_MAP);
	}

	public static void GoModeEndless() {
		if (SystemManager.IsEndlessModeUnlock()) {
			GameConst.mapType = MapType.Endless;
			instance.ShowPanel(GameConst.PANEL_RANK);
		} else {
			ShowMessageFly(GameConst.TEXT_LOCK_ENDLESS);
		}
	}

	public static void GoModePK() {
		if (SystemManager.IsPKModeUnlock()) {
			GameConst.mapType = MapType.PK;
			instance.ShowPanel(GameConst.PANEL_PK_RANK);
		} else {
			ShowMessageFly(GameConst.TEXT_LOCK_PK);
		}
	}

	#endregion

	/// <summary>
	/// Hides the menu while a level is played, shows it again after.
	/// </summary>
	public static void ShowUI(bool isShow) {
		instance.gameObject.SetActive(isShow);
	}

	/// <summary>
	/// From then on the Android back key does nothing; the guide takes the player through the
	/// menus.
	/// </summary>
	public static void DisableButtonBackBinding() {
		instance.isButtonBackBinding = false;
	}

	/// <summary>
	/// Width of the UI in NGUI units.
	/// </summary>
	public static float GetScreenWidth() {
		return Screen.width * ROOT_HEIGHT / Screen.height;
	}

	/// <summary>
	/// Screen pixels per NGUI unit.
	/// </summary>
	public static float GetScreenScale() {
		return Screen.height / ROOT_HEIGHT;
	}
}
