using UnityEngine;
using Xunit;

/// <summary>
/// Playing a cover level with the keys PanelGame reads (Space fire, R reload, Q weapon, D right,
/// B medkit, S support, G grenade), clicks and presses on the HUD and touches on its background.
/// </summary>
public class LevelTests {

	private static readonly int[][] ONE = { new[] { 0 } };
	/// <summary>
	/// A wave without enemies: nobody shoots at the player.
	/// </summary>
	private static readonly int[][] NONE = { new int[0] };
	private static readonly Vector3 AHEAD = new Vector3(0, 0, 10);

	private static float HP () {
		return PlayerManager.GetInstance().GetHP();
	}

	/// <summary>
	/// The enemy stands beside the crosshair: auto-aim turns the gun to its head. The HUD's fire
	/// button, held, fires until it is let go. Its body, fallen, no longer holds the aim: auto-aim
	/// turns the gun to the head of the soldier further on, beside the crosshair.
	/// </summary>
	[Fact]
	public void HeldFireKillsTheEnemyInSightWithAHeadShot () {
		Level.Play(new[] { new[] { 0, 0 } }, new Vector3(0.6f, 0, 10), new Vector3(0.8f, 0, 17.9f));
		Assert.True(Level.Until(() => Level.Alive().Count == 2 && Level.Alive()[0].transform.position.z < 10.2f && Level.Alive()[1].transform.position.z > 17.7f, 10));
		Enemy enemy = Level.Alive()[0], further = Level.Alive()[1];
		Transform gun = PlayerController.GetInstance().GetGunHandler().transform;
		Assert.True(Level.Until(() => Vector3.Angle(gun.forward, enemy.transform.FindChild("Head").position - gun.position) < 0.5f, 2));

		Host.Press(Level.HUD + "/Button_Shoot");
		Assert.True(Level.Until(() => enemy.GetComponent<Status>().hp == 0, 3));
		Host.Unpress(Level.HUD + "/Button_Shoot");
		Assert.Equal(1, StatisticsManager.GetKillCount());
		Assert.Equal(1, StatisticsManager.GetHeadShotCount());
		Assert.True(Level.Until(() => Vector3.Angle(gun.forward, further.transform.FindChild("Head").position - gun.position) < 0.5f, 2));
	}

	/// <summary>
	/// Touch aim: a finger dragged across the HUD's background turns the gun.
	/// </summary>
	[Fact]
	public void DragAcrossTheScreenTurnsTheGun () {
		Level.Play(NONE, AHEAD);
		Host.Touch(0, new Vector2(640, 360), TouchPhase.Began);
		Host.Run(1);
		Host.Touch(0, new Vector2(768, 360), TouchPhase.Moved);
		Host.Run(1);
		// PlayerController's formula: 128 px give norX 30 and, norX'd again, 7.03; times the
		// sensitivity (5 for the setting 0.5), of which the aim reaches half in the frame.
		Assert.Equal(30f * 300 / 1280 * 5 / 2, PlayerController.GetInstance().GetGunHandler().transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void ClearingTheLastWaveWins () {
		// The second wave's enemy goes behind the first one's body, which falls out of the line of fire.
		Level.Play(new[] { new[] { 0 }, new[] { 0 } }, AHEAD, new Vector3(0, 0, 20));
		Assert.True(Level.Until(() => Level.Alive().Count == 1, 2));
		Transform head = Level.Alive()[0].transform.FindChild("Head");
		Host.Hold(KeyCode.Space);
		Assert.True(Level.Until(() => Host.Find(Level.RESULT) != null, 15));
		Assert.Equal(0f, head.position.y);

		Assert.Equal("2/2", Level.Text(Level.HUD + "/Label_Wave_General"));
		Assert.Equal(2, StatisticsManager.GetKillCount());
		Assert.Equal("胜利", Level.Text(Level.RESULT + "/Label_Result"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void EnemyShotsLowerTheHPAndDeathLoses () {
		// Two snipers, whose shots always hit: together 80 of the 100 HP at most.
		Level.Play(new[] { new[] { 1, 1 } }, new Vector3(-2, 0, 12), new Vector3(2, 0, 12));
		float full = HP();
		Assert.True(Level.Until(() => HP() < full, 20));
		Assert.True(HP() > 0);
		Assert.Equal(HP() / full, Host.Find(Level.HUD + "/Slider_HP").GetComponent<UISlider>().value);

		Assert.True(Level.Until(() => Host.Find(Level.REVIVAL) != null, 30));
		Assert.Equal(0f, HP());
		Assert.True(PlayerManager.IsDied());
		// Too few gems to cure: the gem store shows over the level, its back returns to the level.
		SystemManager.MinusGem(SystemManager.GetGemCount());
		Host.Click(Level.REVIVAL + "/Button_Cure");
		Host.Click("GameUI/Panel_Effects(Clone)/Message_Ask/Button_OK");
		Assert.True(Host.Find("UI Root/Panel_Sale/Items/Items_Gem").activeInHierarchy);
		Host.Click("UI Root/Panel_Top/Button_Back");
		Assert.False(Host.Find("UI Root").activeSelf);
		Host.Click(Level.REVIVAL + "/Button_Abandon");
		Assert.Equal("失败", Level.Text(Level.RESULT + "/Label_Result"));
	}

	[Fact]
	public void ReloadRefillsTheGunAfterItsReloadTime () {
		Level.Play(NONE, AHEAD);
		GunNew gun = PlayerController.GetInstance().GetGunHandler().GetCurrentGun();
		string full = gun.BulltCount + "/" + gun.BulltCount;
		Assert.Equal(full, Level.Text(Level.HUD + "/Label_BulletCount"));
		Level.Fire(0.5f);
		Assert.NotEqual(full, Level.Text(Level.HUD + "/Label_BulletCount"));

		Level.Tap(KeyCode.R);
		Host.Run(10);
		Assert.True(GameConst.isReloading);
		Assert.NotNull(Host.Find("GameUI/Panel_GameParent(Clone)/Item_Reloading(Clone)"));
		float start = Time.time;
		Assert.True(Level.Until(() => !GameConst.isReloading, gun.ReloadTime + 0.5f));
		Assert.True(Time.time - start > gun.ReloadTime - 0.1f);
		Assert.Equal(full, Level.Text(Level.HUD + "/Label_BulletCount"));
	}

	[Fact]
	public void SwitchTakesUpTheDeputyGun () {
		Level.Play(NONE, AHEAD);
		GunHandler guns = PlayerController.GetInstance().GetGunHandler();
		Assert.Same(guns.useWeapons[0], guns.GetCurrentGun());

		Level.Tap(KeyCode.Q);
		Assert.Same(guns.useWeapons[1], guns.GetCurrentGun());
		Assert.True(guns.useWeapons[1].gameObject.activeSelf);
		Assert.False(guns.useWeapons[0].gameObject.activeSelf);
		Assert.Equal(EquipmentManager.GetSpriteName(EquipmentManager.GetDeputyWeapon()), Host.Find(Level.HUD + "/Button_Weapon/Sprite_Main").GetComponent<UISprite>().spriteName);

		// Back in the deputy's reload (its one round fired): the main gun fires at once, with its own rounds.
		Level.Fire(0.5f);
		Assert.True(Level.Until(() => GameConst.isReloading && GameUIManager.GetInstance().IsCanTouch(), 2));
		Level.Tap(KeyCode.Q);
		Host.Run(15);
		Assert.False(GameConst.isReloading);
		Level.Fire(0.5f);
		int full = guns.useWeapons[0].BulltCount;
		Assert.EndsWith("/" + full, Level.Text(Level.HUD + "/Label_BulletCount"));
		Assert.NotEqual(full + "/" + full, Level.Text(Level.HUD + "/Label_BulletCount"));
	}

	[Fact]
	public void RightArrowMovesToTheNextCover () {
		Level.Play(NONE, AHEAD);
		PlayerController player = PlayerController.GetInstance();

		Level.Tap(KeyCode.D);
		Assert.False(GameUIManager.GetInstance().IsCanTouch());
		Assert.True(Level.Until(() => GameUIManager.GetInstance().IsCanTouch(), 5));
		Assert.Equal(new Vector3(3, 0, 0), player.transform.position);
		Assert.Equal("Destination1", player.GetDestination().name);
	}

	/// <summary>
	/// The props used at once: the medkit before the enemy is out, then the support strike on it.
	/// </summary>
	[Fact]
	public void MedkitHealsHalfTheHealth () {
		Level.Play(ONE, AHEAD);
		PropManager.AddProp(PropType.Blood, 1);
		float full = HP();
		PlayerController.GetInstance().playerBody.ApplyDamage(60);

		Level.Tap(KeyCode.B);
		Assert.Equal(full - 60 + GameConst.playerHP / 2, HP());
		Assert.Equal(0, PropManager.GetProp(PropType.Blood).count);

		PropManager.AddProp(PropType.Support, 1);
		Assert.True(Level.Until(() => Level.Alive().Count == 1 && Level.Alive()[0].transform.position.z < 10.2f, 10));
		Level.Tap(KeyCode.S);
		Assert.Equal(0, PropManager.GetProp(PropType.Support).count);
		Assert.True(Level.Until(() => Level.Alive().Count == 0, 2));
	}

	/// <summary>
	/// The group comes out of the spawner on the line of sight; G takes aim and fire throws at once.
	/// </summary>
	[Fact]
	public void GrenadeBoughtWithGemsKillsTheGroup () {
		Level.Play(new[] { new[] { 0, 0, 0 } }, new Vector3(0, 0, 12), new Vector3(-1.5f, 0, 12), new Vector3(1.5f, 0, 12));
		// Thrown once the group stands at its points, where the aim rests on one of them.
		Assert.True(Level.Until(() => Level.Alive().Count == 3 && Level.Alive().TrueForAll(e => e.transform.position.z < 12.2f), 10));
		Assert.Equal(0, PropManager.GetProp(PropType.Grenade).count);
		int gems = SystemManager.GetGemCount();

		Level.Tap(KeyCode.G);
		Assert.Equal(gems - EquipmentManager.GetPriceOfBuyInGame(PropManager.GetProp(PropType.Grenade)), SystemManager.GetGemCount());
		Assert.True(PlayerManager.IsGrenadeInvoking());
		Level.Tap(KeyCode.Space);
		Assert.True(Level.Until(() => Level.Alive().Count == 0, 3));
		Assert.Equal(3, StatisticsManager.GetKillCount());
	}

	[Fact]
	public void PauseStopsTheEnemiesAndExitLoadsTheMainScene () {
		Level.Play(ONE, AHEAD);
		Assert.True(Level.Until(() => Level.Alive().Count == 1 && Level.Alive()[0].transform.position.z < 12.8f, 10));
		Vector3 walking = Level.Alive()[0].transform.position;

		Host.Click(Level.HUD + "/Button_Pause");
		Host.Run(30);
		Assert.Equal(walking, Level.Alive()[0].transform.position);
		Assert.True(Host.Find("GameUI/Panel_Pause(Clone)").activeSelf);

		Host.Click("GameUI/Panel_Pause(Clone)/Button_Exit");
		Host.Click("GameUI/Panel_Effects(Clone)/Message_Ask/Button_OK");
		Host.Run(2);
		Assert.Equal(GameConst.SCENE_NAME_MAIN, Level.loaded);
		Assert.Null(Host.Find("GameUI"));
		Assert.True(Host.Find("UI Root/Panel_Main").activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);
	}
}

public class DeveloperCameraTests {

	[Fact]
	public void HeldKeysMoveAndTheMouseTurnsTheDeveloperCameras () {
		Host.Reset();
		GameObject free = new GameObject("FreeCamera");
		free.AddComponent<FreeCamera>();
		MouseLook look = new GameObject("MouseLook").AddComponent<MouseLook>();
		look.axes = MouseLook.RotationAxes.MouseX;

		Host.Hold(KeyCode.W);
		Host.Hold(KeyCode.LeftShift);
		Host.SetAxis("Mouse X", 1);
		Host.Run(30);
		// 10 units a second, twice that with Shift; 15 degrees a frame.
		Assert.InRange(free.transform.position.z, 19f, 21f);
		Assert.InRange(look.transform.eulerAngles.y, 89f, 91f);
	}
}
