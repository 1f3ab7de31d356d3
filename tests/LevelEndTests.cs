using UnityEngine;
using Xunit;

/// <summary>
/// The end of a level (result, rewards, revival) and the other kinds of level: PK, target
/// practice, sniper, tank.
/// </summary>
public class LevelEndTests {

	private static readonly Vector3 AHEAD = new Vector3(0, 0, 10);

	private static bool Shown (string path) {
		return Host.Find(path) != null;
	}

	/// <summary>
	/// Holds fire on the single enemy straight ahead until the result shows.
	/// </summary>
	private static void Win () {
		Host.Hold(KeyCode.Space);
		Assert.True(Level.Until(() => Shown(Level.RESULT), 20));
		Host.Release(KeyCode.Space);
		Assert.Equal("胜利", Level.Text(Level.RESULT + "/Label_Result"));
	}

	[Fact]
	public void WinPaysTheLevelsRewardsAndFirstThreeStarsPayGemsOnce () {
		Level.Load(MapType.General, Level.General(new[] { new[] { 0 } }, AHEAD), 1);
		Assert.Equal("01", Level.loaded);
		int coins = SystemManager.GetCoinCount(), gems = SystemManager.GetGemCount(), cards = EquipmentManager.GetExpCardCount(ExpCardType.Small);
		Win();
		Assert.Equal(coins + GameConst.levelCoinReward[1, 1], SystemManager.GetCoinCount());
		Assert.Equal(cards + GameConst.expCardRewards[1, 1], EquipmentManager.GetExpCardCount(ExpCardType.Small));
		Assert.Equal(gems + GameConst.levelFirst3StarsGemReward[1, 1], SystemManager.GetGemCount());
		Assert.Equal(3, SystemManager.GetPlayerData().maps[1][0].star);

		Host.Click(Level.RESULT + "/Button_Back");
		Host.Run(3);
		Assert.True(Host.Find("UI Root/Panel_Main").activeInHierarchy);
		coins = SystemManager.GetCoinCount();
		gems = SystemManager.GetGemCount();
		SystemManager.LoadScene(GameConst.levelID);
		Host.Run(30);
		Win();
		Assert.Equal(coins + GameConst.levelCoinReward[1, 1], SystemManager.GetCoinCount());
		Assert.Equal(gems, SystemManager.GetGemCount());

		coins = SystemManager.GetCoinCount();
		Game.Boot(Level.folder);
		Assert.Equal(coins, SystemManager.GetCoinCount());
		Assert.Equal(3, SystemManager.GetPlayerData().maps[1][0].star);
	}

	/// <summary>
	/// On a new save 1-2 is locked until 1-1 is won; chapter 1 opens at hard, as its win says,
	/// once 1-6 is won on normal.
	/// </summary>
	[Fact]
	public void WinsOpenTheNextLevelAndAtTheChaptersEndItsHardLevels () {
		const string MAP = "UI Root/Panel_Map/";
		Level.Load(MapType.General, Level.General(new[] { new[] { 0 } }, AHEAD));
		GameUIManager.GetInstance().ExitLevel();
		Host.Run(3);
		UIManager.GoModeGeneral();
		Host.Click(MAP + "Levels/Button_Level1");
		Assert.Equal(GameConst.TEXT_LEVEL_LOCKED, Level.Text("UI Root/" + GameConst.MESSAGE_FLY + "/Label_Text"));

		SystemManager.LoadScene(GameConst.levelID);
		Host.Run(30);
		Win();
		Host.Click(Level.RESULT + "/Button_Back");
		Host.Run(3);
		UIManager.GoModeGeneral();
		Assert.True(Host.Find(MAP + "Difficulties/Button_Difficulty1/Label_Unlock").activeSelf);
		Host.Click(MAP + "Levels/Button_Level1");
		Assert.True(Host.Find("UI Root/Panel_Ready").activeSelf);

		GameConst.currentMap = SystemManager.GetPlayerData().maps[0][5];
		GameConst.levelID = 6;
		SystemManager.LoadScene(GameConst.levelID);
		Host.Run(30);
		Win();
		Assert.Equal(string.Format(GameConst.TEXT_MAP_OPEN, 1, GameConst.TEXT_DIF_HARD), Level.Text("GameUI/Panel_Effects(Clone)/" + GameConst.MESSAGE_MAP_OPEN + "/Label_Text"));
		Host.Click(Level.RESULT + "/Button_Back");
		Host.Run(3);
		UIManager.GoModeGeneral();
		Assert.False(Host.Find(MAP + "Difficulties/Button_Difficulty1/Label_Unlock").activeSelf);
	}

	[Fact]
	public void LossWithEnoughGemsRevivesOnce () {
		Level.Play(new[] { new[] { 1, 1 } }, new Vector3(-2, 0, 12), new Vector3(2, 0, 12));
		int gems = SystemManager.GetGemCount();
		Assert.True(Level.Until(() => Shown(Level.REVIVAL), 30));

		Host.Click(Level.REVIVAL + "/Button_Cure");
		Host.Run(1);
		Assert.Equal(gems - GameConst.REVIVAL_PRICE, SystemManager.GetGemCount());
		Assert.Equal(GameConst.playerHP, PlayerManager.GetInstance().GetHP());
		Assert.False(PlayerManager.IsDied());
		Assert.Equal(1f, Time.timeScale);

		Assert.True(Level.Until(() => Shown(Level.RESULT), 40));
		Assert.False(Shown(Level.REVIVAL));
		Assert.Equal("失败", Level.Text(Level.RESULT + "/Label_Result"));
	}

	[Fact]
	public void PKRoundEndsWithADeathAndTheMatchAddsTheTiersScore () {
		GameConst.pkRank = new PKRank();
		GameConst.pkRank.point = GameConst.PK_SCORE_SILVER;
		PKPlayerData rival = new PKPlayerData();
		rival.playername = "rival";
		rival.hp = 100;
		PKManager.SetOpponentPKData(rival);
		Level.Load(MapType.PK, Level.General(new[] { new[] { GameConst.ENEMY_TYPE_INTELLIGENT }, new[] { GameConst.ENEMY_TYPE_INTELLIGENT } }, AHEAD));
		// Past a magazine of the opponent's shots (made harmless, each hit counted), the player keeps
		// its stance, a full magazine and no reload bar.
		Assert.True(Level.Until(() => Level.Alive().Count == 1, 5));
		Level.Alive()[0].gun.Damage = 0;
		PKManager.enemyGrenadeCount = 0;
		int hits = 0;
		PlayerManager.GetInstance().onUpdateHP += delegate { hits++; };
		Animator stance = Host.Find("PlayerManager/Player/Model").GetComponent<Animator>();
		int status = stance.GetInteger("Status");
		string full = Level.Text(Level.HUD + "/Label_BulletCount");
		Assert.True(Level.Until(() => hits > 30 || GameConst.isReloading || stance.GetInteger("Status") != status, 60));
		Assert.Equal(status, stance.GetInteger("Status"));
		Assert.False(Shown("GameUI/Panel_GameParent(Clone)/Item_Reloading(Clone)"));
		Assert.Equal(full, Level.Text(Level.HUD + "/Label_BulletCount"));
		Host.Hold(KeyCode.Space);
		Assert.True(Level.Until(() => PKManager.enemyCount == 1, 20));
		Assert.Equal(GameConst.PK_SCORE_SILVER, GameConst.pkRank.point);

		Level.loaded = null;
		Host.Run((int)(GameConst.PK_REVIVE_TIME * 30) + 2);
		Assert.Equal(GameConst.SCENE_NAME_OTHER, Level.loaded);
		Assert.True(Level.Until(() => Shown(Level.RESULT), 20));
		Assert.Equal(2, PKManager.enemyCount);
		Assert.Equal(GameConst.PK_SCORE_SILVER + GameConst.PK_ADD_SCORE_SILVER, GameConst.pkRank.point);
	}

	[Fact]
	public void TargetKnockedDownPaysACoin () {
		Level.Load(MapType.Target, delegate {
			GameObject manager = new GameObject("TargetManager");
			Level.Node("PlayerPoint", manager, typeof(Destination));
			GameObject group = Level.Node("TargetGroup0", Level.Node("TargetGroups", manager));
			Level.Node("Point0", group).transform.position = new Vector3(0, 0.7f, 10);
			group.AddComponent<TargetGroup>();
			manager.AddComponent<TargetManager>().GameTime = 14;
			Level.Rig();
		});
		int coins = SystemManager.GetCoinCount();
		// The board rises at 1 s and falls on its own at 4 s: shots pay nothing until it rises
		// again at 11 s.
		Host.Run(150);
		Host.Hold(KeyCode.Space);
		Assert.True(Level.Until(() => Shown(Level.RESULT), 10));
		Assert.Equal(1, StatisticsManager.GetCoinCount());
		Assert.Equal(coins + 1, SystemManager.GetCoinCount());
		Assert.Equal("1", Level.Text(Level.RESULT + "/Label_Coin"));
	}

	/// <summary>
	/// A sniper map: the enemy stands at its point at once; the one shot is fired with the
	/// deputy gun (a sniper rifle) along the line ahead.
	/// </summary>
	private static void Snipe (float x) {
		GameConst.sniperLevelGunIndex = 1;
		Level.Load(MapType.Sniper, delegate {
			Level.Rig();
			GameObject camera = new GameObject("ActionCamera", typeof(Camera));
			Level.Enemies(new[] { new[] { 1 } }, new Vector3(x, 0, 40)).AddComponent<AP_SlowHitPreset>().ActionCam = camera.AddComponent<AS_ActionCamera>();
		});
		Host.Run(90);
		Level.Fire(1);
		Assert.True(GameConst.isMissionShoot);
		Assert.True(Level.Until(() => Shown(Level.RESULT), 10));
	}

	[Fact]
	public void SniperShotKillingTheMarkedTargetPasses () {
		Snipe(0);
		Assert.Equal(1, StatisticsManager.GetKillCount());
		Assert.Equal("胜利", Level.Text(Level.RESULT + "/Label_Result"));
	}

	[Fact]
	public void SniperShotMissingFails () {
		Snipe(5);
		Assert.Equal(0, StatisticsManager.GetKillCount());
		Assert.Equal("失败", Level.Text(Level.RESULT + "/Label_Result"));
	}

	/// <summary>
	/// A sniper map's convoy: each of its two trucks walks the waypoints under the point it was
	/// given from the first one, and the mission is lost when one reaches its last.
	/// </summary>
	[Fact]
	public void ConvoyWalksItsWaypointsAndLosesTheMissionAtTheirEnd () {
		Level.Load(MapType.Sniper, delegate {
			Level.Rig();
			Transform points = Level.Enemies(new[] { new[] { GameConst.ENEMY_TYPE_HMG_MISSION_MOVE, GameConst.ENEMY_TYPE_HMG_MISSION_MOVE } },
				new Vector3(-3, 0, 40), new Vector3(3, 0, 40)).transform.FindChild("Spawner/Destinations");
			foreach (Transform point in points)
				Level.Node("Destination0", point.gameObject, typeof(Destination)).transform.position = point.position + new Vector3(0, 0, -4);
		});
		Assert.True(Level.Until(() => Level.Alive().Count == 2, 5));
		Host.Run(15);
		Assert.False(Shown(Level.RESULT));
		Assert.True(Level.Until(() => Shown(Level.RESULT), 20));
		Assert.Equal("失败", Level.Text(Level.RESULT + "/Label_Result"));
		Assert.Contains(Level.Alive(), enemy => enemy.transform.position == new Vector3(-3, 0, 36) || enemy.transform.position == new Vector3(3, 0, 36));
	}

	/// <summary>
	/// A boss map: the armoured car patrols the spawner's three points and stops 2 s at the first,
	/// 3 s at the second (1 s to find the player, 2 s firing its turret, which hurts) and 2 s at the
	/// third.
	/// </summary>
	[Fact]
	public void BossStopsOnItsPatrolAndItsTurretHurts () {
		Vector3[] points = { new Vector3(-4, 0, 20), new Vector3(0, 0, 20), new Vector3(4, 0, 20) };
		Level.Load(MapType.Boss, Level.Boss(new[] { new[] { GameConst.ENEMY_TYPE_BOSS1 } }, points));
		Assert.True(Level.Until(() => Level.Alive().Count == 1, 3));
		Transform boss = Level.Alive()[0].transform;
		float hp = PlayerManager.GetInstance().GetHP();
		float[] stops = { 2, 3, 2 };
		for (int i = 0; i < 3; i++) {
			Assert.True(Level.Until(() => boss.position == points[i], 10));
			float start = Time.time;
			if (i == 1) {
				Assert.True(Level.Until(() => PlayerManager.GetInstance().GetHP() < hp, 3));
				// Unhurt from then on, so that the turret cannot end the level before the patrol goes on.
				GameConst.isInvincible = true;
			}
			Assert.True(Level.Until(() => boss.position != points[i], 4));
			Assert.InRange(Time.time - start, stops[i] - 0.1f, stops[i] + 0.1f);
		}
	}

	/// <summary>
	/// A tank map (mapData type 4): the soldier's controller is there but off, without a gun, so the
	/// only gun is the tank's; held fire kills the enemy ahead and the cleared wave wins. Won after a
	/// soldier level, it still gives all three stars and their gems.
	/// </summary>
	[Fact]
	public void TankShotsKillTheEnemyAndClearingTheWaveWins () {
		Level.Play(new[] { new[] { 0 } }, AHEAD);
		Level.Load(MapType.Tank, Level.General(new[] { new[] { 0 } }, AHEAD), 1);
		Assert.Empty(PlayerController.GetInstance().GetGunHandler().useWeapons);
		int gems = SystemManager.GetGemCount();
		Win();
		Assert.Equal(1, StatisticsManager.GetKillCount());
		Assert.Equal(3, SystemManager.GetPlayerData().maps[1][0].star);
		Assert.Equal(gems + GameConst.levelFirst3StarsGemReward[1, 1], SystemManager.GetGemCount());
	}
}
