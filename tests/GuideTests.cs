using UnityEngine;
using Xunit;

public class GuideTests {

	private const string TALK = "GuideUIManager/Talk";
	private const string POINT = "GuideUIManager/Point";
	private const string MODE_GENERAL = "UI Root/Panel_Main/Buttons_Mode/Button_Mode_General";
	private const string LEVEL1 = "UI Root/Panel_Map/Levels/Button_Level0";
	private const string PLAY = "UI Root/Panel_Ready/Button_Play";

	private static bool IsShown (string path) {
		GameObject go = Host.Find(path);
		return go != null && go.activeInHierarchy;
	}

	private static bool IsFingerOn (string path, string finger = "Item_Finger") {
		return IsShown(POINT + "/" + finger) && Host.Find(POINT).transform.position == Host.Find(path).transform.position;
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
		Assert.True(IsFingerOn(MODE_GENERAL));

		Host.Click(MODE_GENERAL);
		Host.Run(10);
		Assert.True(GuideManager.IsInStep(GuideManager.BUTTON_MAP_PLAY));
		Assert.True(IsFingerOn(LEVEL1));

		Host.Click(LEVEL1);
		Host.Run(3);
		Assert.True(IsFingerOn(PLAY));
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
	public void FirstLevelsLaterWavesBringTheMedkitAndArrowSteps () {
		// Each wave's point is nearer, so no body stands in the line of fire.
		Level.Boot(Level.General(new[] { new[] { 0 }, new[] { 0 }, new[] { 0 }, new[] { 0 } }, new Vector3(0, 0, 16), new Vector3(0, 0, 14), new Vector3(0, 0, 12), new Vector3(0, 0, 10)), GuideManager.BLOOD);
		// The first level's restart point is still the start, so its arrows begin hidden.
		SystemManager.GetPlayerData().guideStep = GuideManager.START_GAME;
		Level.Enter(MapType.General, 1);
		Host.Run(30);
		Assert.False(IsShown(Level.HUD + "/Button_Right"));
		for (int wave = 1; wave <= 3; wave++) {
			Assert.True(Level.Until(() => GameConst.waveIndex == wave && Level.Alive().Count == 1, 10));
			if (wave == 3) {
				Assert.True(Level.Until(GuideManager.IsGuiding, 3));
				Assert.True(GuideManager.IsInStep(GuideManager.BLOOD));
				PlayerController.GetInstance().playerBody.ApplyDamage(50);
				Host.Click(Level.HUD + "/Button_Blood");
			}
			Assert.False(GuideManager.IsGuiding());
			// The player outlives the waves, whatever the enemies hit.
			GameConst.isInvincible = true;
			Host.Hold(KeyCode.Space);
			Assert.True(Level.Until(() => Level.Alive().Count == 0, 10));
			Host.Release(KeyCode.Space);
			GameConst.isInvincible = false;
		}
		Assert.True(Level.Until(() => GameConst.waveIndex == 4 && GuideManager.IsGuiding(), 10));
		Assert.True(GuideManager.IsInStep(GuideManager.ARROW));
		Assert.True(IsShown("GuideUIManager/Arrow"));
		Assert.True(IsFingerOn(Level.HUD + "/Button_Right", GameConst.ITEM_FINGER_SCALE));
		Host.Click(Level.HUD + "/Button_Right");
		Host.Run(1);
		Assert.True(GuideManager.IsInStep(GuideManager.TALK_TRY_WEAPON));
		Assert.False(IsShown("GuideUIManager/Arrow"));
	}

	private static bool IsGuidingStep (int step) {
		return GuideManager.IsInStep(step) && GuideManager.IsGuiding();
	}

	/// <summary>
	/// 1-5 holds the support lesson and, started again at the boss lesson's restart point, the boss
	/// lesson, whose boss comes in its second wave. The player outlives the waves.
	/// </summary>
	[Fact]
	public void SupportLessonThenTheBossLessonOnItsOwnLevelWithTheGuidesWeapon () {
		Level.Boot(Level.Boss(new[] { new[] { 0 }, new[] { GameConst.ENEMY_TYPE_BOSS1 } }, new Vector3(0, 0, 20), new Vector3(-4, 0, 20), new Vector3(4, 0, 20), new Vector3(8, 0, 20)), GuideManager.START_SUPPORT);
		Level.Enter(MapType.General, GameConst.SCENE_INDEX_GUIDE_SUPPORT);
		GameConst.isInvincible = true;
		Assert.True(Level.Until(() => IsGuidingStep(GuideManager.TALK_SUPPORT_USE), 5));
		Host.Click(TALK);
		Assert.True(Level.Until(() => IsGuidingStep(GuideManager.SUPPORT_SHOOT), 8));
		Assert.Equal(GuideManager.START_BOSS, SystemManager.GetPlayerData().guideStep);
		Host.Click(Level.HUD + "/Button_Support");
		Host.Hold(KeyCode.Space);
		Assert.True(Level.Until(() => GameConst.waveIndex == 2, 20));
		Host.Release(KeyCode.Space);
		// The boss is out, but its lesson waits for a level started at its restart point.
		Host.Run(10 * 30);
		Assert.False(GuideManager.IsGuiding());
		GameUIManager.GetInstance().ExitLevel();
		Host.Run(3);

		Level.Enter(MapType.General, GameConst.SCENE_INDEX_BOSS1);
		GameConst.isInvincible = true;
		Host.Hold(KeyCode.Space);
		Assert.True(Level.Until(() => IsGuidingStep(GuideManager.START_BOSS), 20));
		Host.Release(KeyCode.Space);
		Host.Click(TALK);
		Assert.True(Level.Until(() => IsGuidingStep(GuideManager.TALK_BOSS_WEAPON), 15));
		Host.Click(TALK);
		Assert.True(Level.Until(() => IsGuidingStep(GuideManager.SHOW_BOSS_WEAPON), 3));
		Host.Click("GuideUIManager/TryWeapon/Button_OK");
		Assert.True(Level.Until(() => GuideManager.IsInStep(GuideManager.BOSS_BUY_WEAPON), 3));
		Assert.StartsWith(EquipmentManager.GetModelName(GuideManager.GetTryWeapon()), GunHandler.GetInstance().GetCurrentGun().name);
		// The aim the gun shows after the guide's turn shoots the armoured car down; the level's end
		// ends the guide once the menu is back.
		Host.Hold(KeyCode.Space);
		Assert.True(Level.Until(() => Host.Find(Level.RESULT) != null, 40));
		Assert.Equal("胜利", Level.Text(Level.RESULT + "/Label_Result"));
		GameConst.isInvincible = false;
		Host.Click(Level.RESULT + "/Button_Back");
		Assert.True(Level.Until(() => GuideManager.IsInStep(GuideManager.FINISH), 3));
		Assert.Equal(GuideManager.FINISH, SystemManager.GetPlayerData().guideStep);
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
		Assert.True(IsFingerOn("UI Root/Panel_Main/Buttons_Menu/Button_Upgrade"));

		// OK before a card is chosen: the cards are made anew when the panel shows again. (The
		// upgrade choice is kept in the process, so an earlier test's is cleared.)
		EquipmentManager.UpdateEquipment(EquipmentManager.GetMainWeapon());
		const string CARDS = "UI Root/Panel_UpgradeLevel/Items/Item_UpgradeLevel0", OK = "UI Root/Panel_ExpCards/Button_OK";
		Host.Click("UI Root/Panel_Main/Buttons_Menu/Button_Upgrade");
		Host.Run(10);
		Host.Click(CARDS);
		Host.Run(10);
		Assert.True(GuideManager.IsInStep(GuideManager.SELECT_EXPCARD));
		Host.Click(OK);
		Host.Click(CARDS);
		Host.Click("UI Root/Panel_ExpCards/Items/Items/" + GameTools.IndexToName(0));
		Host.Run(10);
		Assert.True(GuideManager.IsInStep(GuideManager.BUTTON_ACCEPT));
		Host.Find(OK).transform.localPosition = new Vector3(200, -300, 0);
		Host.Run(1);
		Assert.True(IsFingerOn(OK));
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

	/// <summary>
	/// Chooses the level in the map's second chapter; the ready panel tells whether it is a trial.
	/// </summary>
	private static bool IsTrialOffered (int slot) {
		Host.Click("UI Root/Panel_Map/Levels/Button_Level" + slot);
		Host.Run(1);
		return IsShown("UI Root/Item_Talk");
	}

	/// <summary>
	/// Takes the trial of the level in that slot: plays it to its end (the enemies win) and back to
	/// the menus.
	/// </summary>
	private static void Trial (int slot, string talk, string weapon) {
		Assert.True(IsTrialOffered(slot));
		Assert.Equal(talk, Game.Label("UI Root/Item_Talk/Label_Text").text);
		Host.Click("UI Root/Item_Talk/Button_OK");
		Assert.Equal(weapon, Game.Label("UI Root/Panel_Ready/Items/Item_General/Item_MainWeapon/Label_Name").text);
		// A prop pack bought there redraws the loadout, with the lent weapon still in the main slot.
		SystemManager.AddGem(500);
		int gems = SystemManager.GetGemCount();
		Host.Click("UI Root/Panel_Ready/Info/BuyPropItems/Items/Prop_Grenade_5/Button_Buy");
		Assert.Equal(gems - 500, SystemManager.GetGemCount());
		Assert.Equal(weapon, Game.Label("UI Root/Panel_Ready/Items/Item_General/Item_MainWeapon/Label_Name").text);
		Host.Click(PLAY);
		Assert.True(Level.Until(() => Host.Find(Level.REVIVAL) != null, 40));
		Host.Click(Level.REVIVAL + "/Button_Abandon");
		Host.Click(Level.RESULT + "/Button_Back");
		Host.Run(3);
	}

	[Fact]
	public void EachTrialIsLentOnceThenItsWeaponIsOffered () {
		Level.Boot(Level.General(new[] { new[] { 1, 1 } }, new Vector3(-2, 0, 12), new Vector3(2, 0, 12)));
		// Three stars on the first nine levels open the second chapter, with both trials, and
		// lastMapID its levels.
		for (int i = 0; i < 9; i++)
			SystemManager.GetPlayerData().maps[0][i].star = 3;
		SystemManager.GetPlayerData().lastMapID[0] = GameConst.MAP_LEVEL_COUNT;
		Host.Click(MODE_GENERAL);
		Host.Click("UI Root/Panel_Map/Chapters/Button_Chapter1");

		Trial(0, GameConst.TRY_WEAPON_START_TALK0, "煌龙");
		Assert.Equal(GameConst.TRY_WEAPON_END_TALK0, Game.Label("UI Root/Item_Talk/Label_Text").text);
		Host.Click("UI Root/Item_Talk/Button_OK");
		Assert.True(IsShown("UI Root/" + GameConst.SALE_INFO));
		Assert.Contains("煌龙", Game.Label("UI Root/" + GameConst.SALE_INFO + "/Label_Contents").text);
		Host.Click("UI Root/" + GameConst.SALE_INFO + "/Button_Close");
		Host.Click("UI Root/Panel_Top/Button_Back");
		Assert.False(IsTrialOffered(0));

		Host.Click("UI Root/Panel_Top/Button_Back");
		Trial(4, GameConst.TRY_WEAPON_START_TALK1, "巨人之怒");
		Assert.Equal(GameConst.TRY_WEAPON_END_TALK1, Game.Label("UI Root/Item_Talk/Label_Text").text);
		Host.Click("UI Root/Item_Talk/Button_OK");
		Host.Run(1);
		Assert.Equal("巨人之怒", Game.Label("UI Root/Panel_Shop/Infos/Label_Name").text);
		Host.Click("UI Root/Panel_Top/Button_Back");
		Host.Click("UI Root/Panel_Top/Button_Back");
		Assert.False(IsTrialOffered(4));
		Host.Click("UI Root/Panel_Top/Button_Back");
		Assert.False(IsTrialOffered(0));
		// The level and the shop's tab chosen last stay for the tests after this one.
		GameConst.levelID = 0;
		GameConst.equipmentType = EquipmentType.LightWeapon;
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
