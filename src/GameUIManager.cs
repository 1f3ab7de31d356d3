using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The HUD of a level. It loads the game panel, the pause panel and the parents for hit effects
/// and countdown bars under itself, holds the touch lock, the pause and the level time, and runs
/// the end of the level: revival, result, rewards and level gifts.
/// </summary>
public class GameUIManager : MonoBehaviour {

	public static GameObject panelEffects;
	public static GameObject panelGameParent;

	public AudioClip[] SoundBulletFly = new AudioClip[2];

	private PanelGame panelGame;
	private PanelPause panelPause;
	private bool isCanTouch = true;
	private bool isFinish;
	private bool isRevived;
	private float levelTime;
	private int shownTime = -1;

	private static GameUIManager instance;

	public static GameUIManager GetInstance() {
		return instance;
	}

	public static PanelGame GetPanelGame() {
		return instance.panelGame;
	}

	/// <summary>
	/// Must wake after PlayerManager: the game panel subscribes to the player's HP as it wakes.
	/// Level state that GameConst keeps between levels starts afresh here.
	/// </summary>
	private void Awake() {
		instance = this;
		GameConst.isReloading = false;
		GameConst.isMissionShoot = false;
		GameConst.isShowScope = false;
		GameConst.isInvincible = false;
		GameConst.shootTime = 0;
		StatisticsManager.Reset();
		panelGame = GameTools.Create("UI/Panel_Game", gameObject).GetComponent<PanelGame>();
		panelEffects = GameTools.Create("UI/Panel_Effects", gameObject);
		panelGameParent = GameTools.Create("UI/Panel_GameParent", gameObject);
		panelPause = GameTools.Create("UI/Panel_Pause", gameObject).GetComponent<PanelPause>();
		panelPause.gameObject.SetActive(false);
	}

	private void Update() {
		levelTime += Time.deltaTime;
		if ((int)levelTime != shownTime) {
			shownTime = (int)levelTime;
			panelGame.UpdateTime(shownTime);
		}
	}

	/// <summary>
	/// Input is locked while the camera or the player moves, after death and once the level ended.
	/// </summary>
	public void UseTouch(bool isCanTouch) {
		this.isCanTouch = isCanTouch;
	}

	public bool IsCanTouch() {
		return isCanTouch && !isFinish;
	}

	public void ShowPausePanel(bool isShow) {
		panelPause.gameObject.SetActive(isShow);
		GameTools.GamePause(isShow);
	}

	public void HideArrow(bool isLeft) {
		panelGame.HideArrow(isLeft);
	}

	public void ShowArrow() {
		panelGame.ShowAllArrow();
	}

	public void GuideHideArrow() {
		panelGame.HideAllArrow();
	}

	public void UpdateBulletCount(string count) {
		panelGame.UpdateBulletCount(count);
	}

	public static void FrontSightAnimation(int status) {
		instance.panelGame.FrontSightAnimatin(status);
	}

	public static void FrontSightColor(bool isSightEnemy) {
		instance.panelGame.FrontSightColor(isSightEnemy);
	}

	public static UISprite GetSpriteSquat() {
		return instance.panelGame.GetSpriteSquat();
	}

	public static void PlayBulletFlySound(int index) {
		if (instance.SoundBulletFly[index] != null) {
			instance.audio.PlayOneShot(instance.SoundBulletFly[index]);
		}
	}

	/// <summary>
	/// The menu's messages; during a level they show on panelEffects.
	/// </summary>
	public static void ShowMessageHint() {
		UIManager.ShowMessageHint();
	}

	public static void ShowMessageHelp() {
		UIManager.ShowMessageHelp();
	}

	/// <summary>
	/// The level is over. A death may be undone once by a paid revival; otherwise the game stops
	/// under the result panel.
	/// </summary>
	public void GameFinish(bool isWin) {
		if (isFinish) {
			return;
		}
		isFinish = true;
		GameTools.GamePause(true);
		if (!isWin && PlayerManager.IsDied() && !isRevived && GameConst.mapType != MapType.PK) {
			MessageRevival message = (MessageRevival)UIManager.LoadMessage(GameConst.MESSAGE_REVIVAL, gameObject);
			message.Init(OnRevival, OnGiveUp);
		} else {
			ShowResult(isWin);
		}
	}

	private void OnRevival() {
		isRevived = true;
		isFinish = false;
		GameTools.GamePause(false);
		PlayerController.GetInstance().playerBody.Revive();
		PlayerController.GetInstance().isDied = false;
		PlayerManager.GetInstance().Revival();
		PlayerManager.Invincible();
		// No damage while the invincibility shader shows.
		GameConst.isInvincible = true;
		Invoke("InvincibleEnd", GameConst.INVINCIBLE_TIME);
		UseTouch(true);
		MissionManager.Check(MissionType.Revive, 1);
	}

	private void InvincibleEnd() {
		GameConst.isInvincible = false;
	}

	private void OnGiveUp() {
		ShowResult(false);
	}

	private void ShowResult(bool isWin) {
		int stars = StatisticsManager.GetStarCount(isWin);
		int coins = 0;
		int expCards = 0;
		int gems = 0;
		bool isLevelGift = false;
		switch (GameConst.mapType) {
			case MapType.General:
			case MapType.Tank:
			case MapType.Try:
			case MapType.Sniper:
			case MapType.Boss:
				if (isWin) {
					List<string> openMaps = PanelMap.GetOpenMaps();
					// Row 0 of the reward tables is empty: they count levels from 1, as levelID does.
					int row = GameConst.levelID;
					int difficulty = (int)GameConst.currentDifficulty;
					coins = GameConst.levelCoinReward[row, difficulty];
					expCards = GameConst.expCardRewards[row, difficulty];
					Map map = SystemManager.GetPlayerData().maps[difficulty][GameConst.currentMap.index];
					if (stars == 3 && map.star < 3) {
						gems = GameConst.levelFirst3StarsGemReward[row, difficulty];
					}
					map.star = Mathf.Max(map.star, stars);
					// The furthest level open at the difficulty, once won, opens the next one.
					int[] lastMapID = SystemManager.GetPlayerData().lastMapID;
					if (lastMapID[difficulty] == GameConst.currentMap.index && GameConst.currentMap.index + 1 < GameConst.MAP_LEVEL_COUNT) {
						lastMapID[difficulty]++;
					}
					// Each chapter and difficulty that the win opened is announced.
					foreach (string text in PanelMap.GetOpenMaps()) {
						if (!openMaps.Contains(text)) {
							UIManager.ShowMessageMapOpen(text);
						}
					}
					EquipmentManager.AddExpCard(ExpCardType.Small, expCards);
					MissionManager.Check(MissionType.WinLevel, 1);
					isLevelGift = true;
				}
				UmengManager.EndLevel(isWin);
				break;
			case MapType.Endless:
				SystemManager.GetPlayerData().waveCountInEndless = Mathf.Max(SystemManager.GetPlayerData().waveCountInEndless, EnemyManager.GetEndlessWaveCount());
				MissionManager.Check(MissionType.KillEndless, StatisticsManager.GetKillCount());
				break;
			case MapType.Target:
				coins = StatisticsManager.GetCoinCount();
				break;
		}
		SystemManager.AddCoin(coins);
		SystemManager.AddGem(gems);
		EquipmentManager.CheckEquipmentUnlock();
		SystemManager.UpdatePlayerData();

		PanelResult panel = GameTools.Create("UI/Panel_Result", gameObject).GetComponent<PanelResult>();
		panel.Init(isWin, stars, coins, expCards, gems);
		if (isLevelGift) {
			UIManager.LoadMessage(GameConst.MESSAGE_LEVEL_GIFT, gameObject);
		}
		// The guide's steps that wait for their level to end go on once the menu is back.
		if (GuideManager.IsInStep(GuideManager.BUY_TRY_WEAPON) || GuideManager.IsInStep(GuideManager.BUTTON_SNIPER_BACK)
			|| GuideManager.IsInStep(GuideManager.TALK_ASSASSINATE_WEAPON) || GuideManager.IsInStep(GuideManager.BOSS_BUY_WEAPON)) {
			GuideManager.StepContinue();
		}
	}

	/// <summary>
	/// Back to the main scene with the menus shown again; after a weapon trial they invite the
	/// player to buy the weapon.
	/// </summary>
	public void ExitLevel() {
		GameTools.GamePause(false);
		SystemManager.LoadScene(GameConst.SCENE_NAME_MAIN, true);
		if (TryWeaponManager.IsTry()) {
			UIManager.ShowTalk(TryWeaponManager.GetTalkText(true), TryWeaponManager.ShowSale);
		}
	}
}
