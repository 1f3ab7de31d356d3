using UnityEngine;
using Xunit;

public class GuideTests {

	private const string TALK = "GuideUIManager/Talk";
	private const string FINGER = "/Point/Item_Finger";
	private const string MODE_GENERAL = "UI Root/Panel_Main/Buttons_Mode/Button_Mode_General";
	private const string LEVEL1 = "UI Root/Panel_Map/Levels/Button_Level0";
	private const string PLAY = "UI Root/Panel_Ready/Button_Play";

	private static bool IsShown (string path) {
		GameObject go = Host.Find(path);
		return go != null && go.activeInHierarchy;
	}

	[Fact]
	public void NewSaveTalksThenPointsTheWayToTheReadyPanel () {
		Game.Boot();
		Assert.True(IsShown(TALK));
		Assert.Equal("Talk_" + GuideManager.TALK_JOIN, Host.Find(TALK + "/Sprite_Talk").GetComponent<UISprite>().spriteName);

		Host.Click(TALK);
		Host.Run(10);
		Assert.True(GuideManager.IsInStep(GuideManager.MODE_GENERAL0));
		Assert.False(IsShown(TALK));
		Assert.True(IsShown(MODE_GENERAL + FINGER));

		Host.Click(MODE_GENERAL);
		Host.Run(10);
		Assert.True(GuideManager.IsInStep(GuideManager.BUTTON_MAP_PLAY));
		Assert.True(IsShown(LEVEL1 + FINGER));

		Host.Click(LEVEL1);
		Host.Run(3);
		Assert.True(IsShown(PLAY + FINGER));
	}

	[Fact]
	public void FirstLevelTalksOnceItsFirstEnemiesAreOut () {
		Game.Boot();
		Host.sceneBuilder = delegate {
			Level.Rig();
			Level.Enemies(new[] { new[] { 0 } }, new Vector3(0, 0, 10));
		};
		Host.Click(TALK);
		Host.Run(10);
		Host.Click(MODE_GENERAL);
		Host.Run(10);
		Host.Click(LEVEL1);
		Host.Run(3);
		Host.Click(PLAY);
		Host.Run(45);
		Assert.True(GuideManager.IsInStep(GuideManager.TALK_STUDY));
		Assert.False(IsShown(TALK));

		Assert.True(Level.Until(() => IsShown(TALK), 3));
		Assert.Equal("Talk_" + GuideManager.TALK_STUDY, Host.Find(TALK + "/Sprite_Talk").GetComponent<UISprite>().spriteName);
		Assert.Single(Level.Alive());
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void FirstLevelsThirdWaveBringsTheMedkitStep () {
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		SystemManager.UpdateGuideStep(GuideManager.BLOOD);
		Game.Boot(folder);
		Host.sceneBuilder = delegate {
			Level.Rig();
			// Each wave's point is nearer, so no body stands in the line of fire.
			Level.Enemies(new[] { new[] { 0 }, new[] { 0 }, new[] { 0 } }, new Vector3(0, 0, 14), new Vector3(0, 0, 12), new Vector3(0, 0, 10));
		};
		GameConst.mapType = MapType.General;
		GameConst.currentMap = SystemManager.GetPlayerData().maps[0][0];
		SystemManager.LoadScene(1);
		// The player outlives the three waves, whatever the enemies hit.
		GameConst.isInvincible = true;
		for (int wave = 1; wave <= 2; wave++) {
			Assert.True(Level.Until(() => GameConst.waveIndex == wave && Level.Alive().Count == 1, 10));
			Assert.False(GuideManager.IsGuiding());
			Host.Hold(KeyCode.Space);
			Assert.True(Level.Until(() => Level.Alive().Count == 0, 10));
			Host.Release(KeyCode.Space);
		}
		Assert.True(Level.Until(() => GameConst.waveIndex == 3, 10));
		Assert.True(Level.Until(GuideManager.IsGuiding, 3));
		Assert.True(GuideManager.IsInStep(GuideManager.BLOOD));
	}

	[Fact]
	public void SavedRestartPointResumesAfterARestart () {
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		SystemManager.UpdateGuideStep(GuideManager.START_UPGRADE);

		Game.Boot(folder);
		Assert.True(GuideManager.IsInStep(GuideManager.START_UPGRADE));
		Assert.Equal("Talk_" + GuideManager.START_UPGRADE, Host.Find(TALK + "/Sprite_Talk").GetComponent<UISprite>().spriteName);
		Host.Click(TALK);
		Host.Run(10);
		Assert.True(IsShown("UI Root/Panel_Main/Buttons_Menu/Button_Upgrade" + FINGER));
	}

	[Fact]
	public void FinishedGuideMakesNoGuideUI () {
		string folder = Game.NewDataFolder();
		Game.Boot(folder);
		SystemManager.UpdateGuideStep(GuideManager.FINISH);

		Game.Boot(folder);
		Assert.Null(Host.Find("GuideUIManager"));
		Assert.True(IsShown("UI Root/Panel_Main"));
	}

	[Fact]
	public void TrialWeaponIsOfferedInTheReadyPanel () {
		Game.Boot();
		GameConst.mapType = MapType.General;
		GameConst.levelID = GameConst.SCENE_INDEX_TRY_WEAPON0;
		UIManager.GetInstance().ShowPanel(GameConst.PANEL_READY);
		Assert.Equal(GameConst.TRY_WEAPON_START_TALK0, Game.Label("UI Root/Item_Talk/Label_Text").text);

		Host.Click("UI Root/Item_Talk/Button_OK");
		Assert.Equal("煌龙", Game.Label("UI Root/Panel_Ready/Items/Item_General/Item_MainWeapon/Label_Name").text);
		GameConst.levelID = 0;
	}

	[Fact]
	public void BuyOfferInsteadOfTheTrialStaysUnpaid () {
		Game.Boot();
		GuideUIManager.ShowSaleBuyWeapon();
		Assert.Equal("死神", Game.Label("GuideUIManager/Sale_Guide_Try_Weapon/Label_Name").text);

		Host.Click("GuideUIManager/Sale_Guide_Try_Weapon/Button_Buy");
		Host.Run(3);
		Assert.Null(Host.Find("GuideUIManager/Sale_Guide_Try_Weapon"));
		Assert.Contains(Host.javaCalls, call => call.StartsWith("com.raldabex.tw.Pay.pay("));
		Assert.False(GuideManager.GetTryWeapon().isGot);
	}
}
