/// <summary>
/// What the player did in the current level, and the three star goals read from it.
/// </summary>
public static class StatisticsManager {

	private static int killCount;
	private static int headShotCount;
	private static int bloodVialCount;
	private static int supportCount;
	private static int grenadeCount;
	private static int coinCount;

	/// <summary>
	/// Called when a level starts.
	/// </summary>
	public static void Reset() {
		killCount = 0;
		headShotCount = 0;
		bloodVialCount = 0;
		supportCount = 0;
		grenadeCount = 0;
		coinCount = 0;
	}

	public static void AddKill(bool isHeadShot) {
		killCount++;
		if (isHeadShot) {
			headShotCount++;
		}
	}

	public static void AddCoin() {
		coinCount++;
	}

	public static void AddGrenadeCount() {
		grenadeCount++;
	}

	public static void UseBloodVial() {
		bloodVialCount++;
	}

	public static void UseSupport() {
		supportCount++;
	}

	public static int GetKillCount() {
		return killCount;
	}

	public static int GetHeadShotCount() {
		return headShotCount;
	}

	/// <summary>
	/// Medkits, grenades and support strikes used.
	/// </summary>
	public static int GetPropCount() {
		return bloodVialCount + grenadeCount + supportCount;
	}

	public static int GetCoinCount() {
		return coinCount;
	}

	/// <summary>
	/// Score of the level: each kill and each head shot by the difficulty's table.
	/// </summary>
	public static int GetScore() {
		int difficulty = (int)GameConst.currentDifficulty;
		return killCount * GameConst.SCORE_ENEMY[difficulty] + headShotCount * GameConst.SCORE_HEAD_SHOT[difficulty];
	}

	/// <summary>
	/// The three star goals: pass the level, keep at least half the health, use no medkit. During
	/// play isWin is false, so the first shows as not yet reached. The tank takes no damage, so on
	/// tank maps the health goal is always met.
	/// </summary>
	public static bool[] GetPassLevelConditions(bool isWin) {
		return new bool[] {
			isWin,
			GameConst.mapType == MapType.Tank || PlayerManager.GetInstance().GetHP() >= GameConst.playerHP / 2,
			bloodVialCount == 0
		};
	}

	public static string[] GetPassLevelConditionInfo() {
		return new string[] {
			GameConst.mapType == MapType.Sniper ? GameConst.TEXT_TARGET_SNIPER : GameConst.TEXT_TARGET_GENERAL,
			"生命值不低于50%",
			"不使用急救包"
		};
	}

	public static int GetStarCount(bool isWin) {
		int count = 0;
		bool[] flags = GetPassLevelConditions(isWin);
		for (int i = 0; i < flags.Length; i++) {
			if (flags[i]) {
				count++;
			}
		}
		return isWin ? count : 0;
	}
}
