/// <summary>
/// Runs the in-game pause panel. Awake finds its controls once and wires the sound toggle and the
/// three buttons, and OnEnable refills them from player data each time the panel appears. Sound is
/// saved as soon as the toggle changes, but sensitivity is saved only when the player continues or
/// exits. Exiting asks for confirmation first, then restores the main UI, closes the pause panel
/// and loads the Main scene.
/// </summary>
public class PanelPause : UnityEngine.MonoBehaviour {

	private const string BUTTON_CONTINUE = "Button_Continue";
	private const string BUTTON_EXIT = "Button_Exit";
	private const string BUTTON_HELP = "Button_Help";
	private UIToggle toggleSound;
	private UISlider sliderSensitivity;

	private UILabel labelCondition;
	private UILabel[] labelConditions = new UILabel[3];

	public PanelPause() {
	}

	private void Awake () {

		this.toggleSound = GameTools.GetComponent<UIToggle> (this.gameObject, "Toggle_Sound");
		this.sliderSensitivity = GameTools.GetComponent<UISlider> (this.gameObject, "Slider_Sensitivity");

		// Looks up Label_Condition0 to Label_Condition2, one for each slot of labelConditions.
		for (int i=0; i<this.labelConditions.Length; i++) {
			this.labelConditions[i] = this.transform.FindChild("Conditions/Label_Condition" + i).GetComponent<UILabel>();
		}
		this.labelCondition = this.transform.FindChild ("Conditions/Label_Condition").GetComponent<UILabel>();

		EventDelegate.Add (this.toggleSound.onChange, this.OnToggleSound);

		GameTools.SetButton (this.gameObject, PanelPause.BUTTON_CONTINUE, this.OnButtonContinue);
		GameTools.SetButton (this.gameObject, PanelPause.BUTTON_EXIT, this.OnButtonExit);
		GameTools.SetButton (this.gameObject, PanelPause.BUTTON_HELP, this.OnButtonHelp);
	}

	private void OnEnable() {
		this.toggleSound.value = SystemManager.GetPlayerData().soundValue;
		this.sliderSensitivity.value = SystemManager.GetPlayerData().sensitivity;

		// For these map types the three pass conditions are listed, and each flag picks the label
		// color and an open or closed star; flags and infos must hold at least three entries.
		// Other map types hide the three labels and show the single label instead.
		if (GameConst.mapType == MapType.General || GameConst.mapType == MapType.Try 
			|| GameConst.mapType == MapType.Sniper || GameConst.mapType == MapType.Boss) {

			bool[] flags = StatisticsManager.GetPassLevelConditions(false);
			string[] infos = StatisticsManager.GetPassLevelConditionInfo();

			for (int i=0; i<this.labelConditions.Length; i++) {
				this.labelConditions[i].gameObject.SetActive(true);
				this.labelConditions[i].text = infos[i];
				this.labelConditions[i].color = (flags[i]) ? GameConst.COLOR_CONDITION_OK : GameConst.COLOR_CONDITION_FAIL;
				this.labelConditions[i].GetComponentInChildren<UISprite>().spriteName = (flags[i]) ? "Star_Middle_Open" : "Star_Middle_Close";
			}
			this.labelCondition.gameObject.SetActive(false);

		} else {

			for (int i=0; i<this.labelConditions.Length; i++) {
				this.labelConditions[i].gameObject.SetActive(false);
			}
			this.labelCondition.gameObject.SetActive(true);
			this.labelCondition.text = string.Empty;
			if (GameConst.mapType == MapType.Sniper) {
				this.labelCondition.text = "消灭所有带骷髅的敌人，你只有1次攻击机会！";
			}
		}
	}

	private void OnToggleSound() {

		// Saved at once on every toggle change, unlike sensitivity.
		SystemManager.SetSoundValue(toggleSound.value);
	}

	private void OnSliderSensitivity() {

		SystemManager.SetSensitivity(this.sliderSensitivity.value);
	}

	private void OnButtonContinue() {

		GameUIManager.GetInstance().ShowPausePanel(false);
		// Sensitivity is read from the slider here, when the panel closes, because no slider
		// change handler is wired.
		this.OnSliderSensitivity();
	}

	private void OnButtonExit() {

		UIManager.ShowAsk("是否退出当前游戏", null, "确定", "取消", this.DoExit);
	}

	private void OnButtonHelp() {

		GameUIManager.ShowMessageHelp();
	}

	private void DoExit() {

		// Endless and PK runs skip the level-end call; every other map type reports it with false.
		if (GameConst.mapType != MapType.Endless && GameConst.mapType != MapType.PK) {
			UmengManager.EndLevel(false);
		}

		UIManager.ShowUI(true);
		ShowModelManager.ShowModels(true);
		GameUIManager.GetInstance().ShowPausePanel(false);
		this.OnSliderSensitivity();
		// The scene loads last, after the UI, models and pause state are restored and sensitivity
		// is saved.
		SystemManager.LoadScene("Main", true);
	}
}
