using UnityEngine;

/// <summary>
/// PK mode. Menu side: the opponent the server chose, score tiers, how strong the opponent plays.
/// Level side: each death ends a round and the level is loaded again for the next one, until one
/// side has died GameConst.WaveCount times; then the score and win counts are updated.
/// </summary>
public class PKManager : MonoBehaviour {
	public static int playerCount;
	public static int enemyCount;
	public static int enemyGrenadeCount;

	private static PKPlayerData opponent;
	private static PKManager instance;

	private static PKManager GetInstance () {
		if (instance == null) {
			GameObject go = new GameObject("PKManager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<PKManager>();
		}
		return instance;
	}

	/// <summary>
	/// A new opponent starts a new match.
	/// </summary>
	public static void SetOpponentPKData (PKPlayerData data) {
		opponent = data;
		playerCount = 0;
		enemyCount = 0;
		enemyGrenadeCount = GameConst.PK_GRENADE_COUNT;
	}

	public static PKPlayerData GetOpponentPKData () {
		return opponent;
	}

	public static PKGroup GetPKGroupType (int point) {
		if (point >= GameConst.PK_SCORE_PLATINUM)
			return PKGroup.Platinum;
		if (point >= GameConst.PK_SCORE_GOLD)
			return PKGroup.Gold;
		if (point >= GameConst.PK_SCORE_SILVER)
			return PKGroup.Silver;
		return PKGroup.Copper;
	}

	/// <summary>
	/// The opponent's HP and damage share one factor; the square root of PK_HP over its HP makes
	/// equal gear an even fight against the player's PK_HP.
	/// </summary>
	public static float GetDataScale () {
		return Mathf.Sqrt(GameConst.PK_HP / opponent.hp);
	}

	/// <summary>
	/// The opponent reacts faster as the player's weapon gets stronger: a step for each
	/// PK_WEAPON_SCORE_INTERVAL over PK_WEAPON_SCORE_INITIAL, up to the steps that bring the hit
	/// rate to its cap.
	/// </summary>
	public static float GetReactTime () {
		int maxSteps = Mathf.RoundToInt((GameConst.PK_HIT_RATE_MAX - GameConst.PK_HIT_RATE_INITIAL) / GameConst.PK_HIT_RATE_INTERVAL);
		int steps = Mathf.Clamp((EquipmentManager.GetWeaponCurrentScore() - GameConst.PK_WEAPON_SCORE_INITIAL) / GameConst.PK_WEAPON_SCORE_INTERVAL, 0, maxSteps);
		return GameConst.PK_REACT_TIME_INITIAL - steps * GameConst.PK_REACT_TIME_INTERVAL;
	}

	public static void PlayerDied () {
		playerCount++;
		EndRound();
	}

	public static void EnemyDied () {
		enemyCount++;
		EndRound();
	}

	private static void EndRound () {
		if (enemyCount >= GameConst.WaveCount || playerCount >= GameConst.WaveCount)
			Finish(enemyCount >= GameConst.WaveCount);
		else
			GetInstance().Invoke("NextRound", GameConst.PK_REVIVE_TIME);
	}

	private void NextRound () {
		SystemManager.LoadScene(GameConst.levelID);
	}

	private static void Finish (bool isWin) {
		PlayerData data = SystemManager.GetPlayerData();
		PKRank rank = GameConst.pkRank;
		if (isWin) {
			rank.point += GetAddScore(rank.point);
			data.pkWinCountInToday++;
			// Three wins in a day count one of the days weaponData's "5 days" condition asks for.
			if (data.pkWinCountInToday == GameConst.WEAPON_UNLOCK_CONDITION_PK_WIN_COUNT)
				data.pkWinCountIn5Days++;
		} else if (GetPKGroupType(rank.point) == PKGroup.Platinum) {
			rank.point += GameConst.PK_MINUS_SCORE_PLATINUM;
		}
		Messager.GetInstance().UpdatePKPoint(rank.point, null);
		SystemManager.UpdatePlayerData();
		GameUIManager.GetInstance().GameFinish(isWin);
	}

	private static int GetAddScore (int point) {
		switch (GetPKGroupType(point)) {
		case PKGroup.Platinum:
			return GameConst.PK_ADD_SCORE_PLATINUM;
		case PKGroup.Gold:
			return GameConst.PK_ADD_SCORE_GOLD;
		case PKGroup.Silver:
			return GameConst.PK_ADD_SCORE_SILVER;
		}
		return GameConst.PK_ADD_SCORE_COPPER;
	}
}
