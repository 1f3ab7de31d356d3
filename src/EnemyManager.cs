using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a level's enemies: the player's cover points (children "Destinations/DestinationN"), the
/// waves of the child "Spawner" (children "Spawner/Waves/WaveN"), the count of living enemies,
/// and the win when the last wave is cleared. Endless maps repeat the waves without end.
/// </summary>
public class EnemyManager : MonoBehaviour {

	/// <summary>
	/// Chance that an enemy's ordinary shot hurts the player, by difficulty.
	/// </summary>
	private static float[] HIT_RATES = new float[]{0.3f, 0.4f, 0.5f};
	private const float WAVE_DELAY = 2f;
	private const float MISSION_RESULT_DELAY = 3f;
	private const string ENEMIES_PATH = "Enemies/";

	[HideInInspector]
	public List<Destination> playerPoints = new List<Destination>();
	[HideInInspector]
	public int endlessWaveCount;
	[HideInInspector]
	public int HPMultiple = 1;
	[HideInInspector]
	public int DamageMultiple = 1;

	private Spawner spawner;
	private int enemyCount;
	private bool isFinish;
	private Enemy lastDiedEnemy;

	private static EnemyManager instance;

	public static EnemyManager GetInstance() {
		return instance;
	}

	private void Awake() {
		instance = this;
		for (int i = 0; i < 999; i++) {
			Transform child = transform.FindChild("Destinations/Destination" + i);
			if (child == null) {
				break;
			}
			playerPoints.Add(child.GetComponent<Destination>());
		}
		spawner = GameTools.GetComponent<Spawner>(gameObject, "Spawner");
		GameConst.WaveCount = 0;
		while (transform.FindChild("Spawner/Waves/Wave" + GameConst.WaveCount) != null) {
			GameConst.WaveCount++;
		}
		// A PK match loads its level again for each round; the rounds played so far pick the wave.
		GameConst.waveIndex = GameConst.mapType == MapType.PK ? PKManager.playerCount + PKManager.enemyCount : 0;
		endlessWaveCount = 0;
		HPMultiple = (int)GameConst.currentDifficulty + 1;
		DamageMultiple = (int)GameConst.currentDifficulty + 1;
	}

	private void Start() {
		Invoke("NextWave", WAVE_DELAY);
	}

	/// <summary>
	/// Spawns the next wave. GameConst.waveIndex counts the waves begun, so the HUD reads it as
	/// "current/total"; while a wave spawns it still holds the number of waves before it. Endless
	/// maps go round the waves again, each round one step stronger.
	/// </summary>
	private void NextWave() {
		if (GameConst.mapType == MapType.Endless) {
			HPMultiple = (int)GameConst.currentDifficulty + 1 + endlessWaveCount / GameConst.WaveCount;
			DamageMultiple = HPMultiple;
		}
		spawner.CreateEnemies(GameConst.waveIndex % GameConst.WaveCount, HPMultiple, DamageMultiple);
		GameConst.waveIndex++;
		if (IsGuideLevelStart() || IsGuideWave(GameConst.waveIndex - 1)) {
			GuideManager.StepContinue();
		}
	}

	/// <summary>
	/// Later waves of the guide's first level bring its medkit and arrow steps.
	/// </summary>
	private static bool IsGuideWave(int wave) {
		return !GuideManager.IsGuiding()
			&& ((wave == GuideManager.WAVE_INDEX2 && GuideManager.IsInStep(GuideManager.BLOOD))
			|| (wave == GuideManager.WAVE_INDEX3 && GuideManager.IsInStep(GuideManager.ARROW)));
	}

	/// <summary>
	/// A guided level begins with its first enemies out, after the guide's enemies have marked
	/// themselves as they came: the first level played from the guide, then the guide's levels.
	/// </summary>
	private static bool IsGuideLevelStart() {
		int level = GameConst.levelID;
		return GuideManager.IsInStep(GuideManager.TALK_STUDY)
			|| (GuideManager.IsInStep(GuideManager.START_SNIPER) && level == GameConst.SCENE_INDEX_GUIDE_SNIPER)
			|| (GuideManager.IsInStep(GuideManager.START_PROP) && level == GameConst.SCENE_INDEX_GUIDE_PROP)
			|| (GuideManager.IsInStep(GuideManager.START_ASSASSINATE) && level == GameConst.SCENE_INDEX_GUIDE_ASASSINATE)
			|| (GuideManager.IsInStep(GuideManager.START_SUPPORT) && level == GameConst.SCENE_INDEX_GUIDE_SUPPORT);
	}

	/// <summary>
	/// The guide's helicopter, once out, is what the camera turns to while the guide talks of it.
	/// </summary>
	public GameObject LoadEnemy(int enemyType, GameObject parent) {
		GameObject enemy = GameTools.Create(ENEMIES_PATH + GetEnemyName(enemyType), parent);
		if (enemyType == GameConst.ENEMY_TYPE_BOSS3_GUIDE && GuideManager.IsInStep(GuideManager.HELICOPTER_SHOW)) {
			GuideManager.SetSoloTarget(enemy.transform.FindChild("Model/CameraSoloTarget").gameObject);
			GuideManager.StepContinue();
		}
		return enemy;
	}

	private static string GetEnemyName(int enemyType) {
		switch (enemyType) {
			case GameConst.ENEMY_TYPE_SNIPER: return GameConst.ENEMY_NAME_SNIPER;
			case GameConst.ENEMY_TYPE_HMG: return GameConst.ENEMY_NAME_HMG;
			case GameConst.ENEMY_TYPE_RPG: return GameConst.ENEMY_NAME_RPG;
			case GameConst.ENEMY_TYPE_GRENADE: return GameConst.ENEMY_NAME_GRENADE;
			case GameConst.ENEMY_TYPE_PRIVATE_ELITE: return GameConst.ENEMY_NAME_PRITATE_ELITE;
			case GameConst.ENEMY_TYPE_SNIPER_ELITE: return GameConst.ENEMY_NAME_SNIPER_ELITE;
			case GameConst.ENEMY_TYPE_HMG_ELITE: return GameConst.ENEMY_NAME_HMG_ELITE;
			case GameConst.ENEMY_TYPE_RPG_ELITE: return GameConst.ENEMY_NAME_RPG_ELITE;
			case GameConst.ENEMY_TYPE_GRENADE_ELITE: return GameConst.ENEMY_NAME_GRENADE_ELITE;
			case GameConst.ENEMY_TYPE_BOSS1: return GameConst.ENEMY_NAME_BOSS1;
			case GameConst.ENEMY_TYPE_BOSS2: return GameConst.ENEMY_NAME_BOSS2;
			case GameConst.ENEMY_TYPE_BOSS3: return GameConst.ENEMY_NAME_BOSS3;
			case GameConst.ENEMY_TYPE_HMG_MISSION_MOVE: return GameConst.ENEMY_NAME_HMG_MISSION_MOVE;
			case GameConst.ENEMY_TYPE_PRIVATE_MISSION_PATROL: return GameConst.ENEMY_NAME_PRIVATE_MISSION_PATROL;
			case GameConst.ENEMY_TYPE_PRIVATE_MISSION_STRANGER: return GameConst.ENEMY_NAME_PRIVATE_MISSION_STRANGER;
			case GameConst.ENEMY_TYPE_TANK_MISSION_MOVE: return GameConst.ENEMY_NAME_TANK_MISSION_MOVE;
			case GameConst.ENEMY_TYPE_TANK_MISSION_PATROL: return GameConst.ENEMY_NAME_TANK_MISSION_PATROL;
			case GameConst.ENEMY_TYPE_CAR_MISSION_MOVE: return GameConst.ENEMY_NAME_CAR_MISSION_MOVE;
			case GameConst.ENEMY_TYPE_INTELLIGENT: return GameConst.ENEMY_NAME_INTELLIGENT;
			case GameConst.ENEMY_TYPE_BOSS3_GUIDE: return GameConst.ENEMY_NAME_BOSS3_GUIDE;
			default: return GameConst.ENEMY_NAME_PRIVATE;
		}
	}

	public void AddEnemyCount() {
		enemyCount++;
	}

	/// <summary>
	/// The last enemy of a wave brings the next one; the last of the last wave wins the level.
	/// Sniper maps are judged by their one shot instead, and PK rounds by PKManager.
	/// </summary>
	public void MinusEnemyCount() {
		enemyCount--;
		if (enemyCount > 0 || isFinish || GameConst.mapType == MapType.Sniper || GameConst.mapType == MapType.PK) {
			return;
		}
		if (GameConst.mapType == MapType.Endless) {
			endlessWaveCount++;
			Invoke("NextWave", WAVE_DELAY);
		} else if (GameConst.waveIndex < GameConst.WaveCount) {
			Invoke("NextWave", WAVE_DELAY);
		} else {
			isFinish = true;
			// The camera turns to the last kill before the result.
			PlayerManager.CameraSolo(lastDiedEnemy.gameObject);
			Invoke("Win_Invoke", WAVE_DELAY);
		}
	}

	private void Win_Invoke() {
		GameUIManager.GetInstance().GameFinish(true);
	}

	public static void SetLastDiedEnemy(Enemy enemy) {
		instance.lastDiedEnemy = enemy;
	}

	public static int GetEndlessWaveCount() {
		return instance.endlessWaveCount;
	}

	public static bool IsHit() {
		return GameTools.IsRandom(HIT_RATES[(int)GameConst.currentDifficulty]);
	}

	/// <summary>
	/// The heal effect on a PK opponent that comes back for the next round.
	/// </summary>
	public static void CreateBloodEffect(GameObject go) {
		GameObject effect = GameTools.Create(GameConst.PATH_EFFECT_BLOOD, go);
		Destroy(effect, 5f);
	}

	/// <summary>
	/// The one shot of a sniper map has been fired along the emitter's ray. The level's bullet-time
	/// preset (on this object) shows it: the bullet leaves, and when the ray meets a hit zone it
	/// finds and hits that target. Once the shot and what it set off have played out, the level is
	/// won if no enemy is left, else lost.
	/// </summary>
	public static void CheckMissionResult(RayEmitter rayEmitter) {
		RaycastHit hit = rayEmitter.GetHitInfo();
		AS_ActionPreset preset = instance.GetComponent<AS_ActionPreset>();
		AS_Bullet bullet = new GameObject("AS_Bullet").AddComponent<AS_Bullet>();
		bullet.transform.position = rayEmitter.transform.position;
		bullet.transform.rotation = rayEmitter.transform.rotation;
		preset.Shoot(bullet.gameObject);
		AS_BulletHiter target = hit.collider != null ? hit.collider.GetComponent<AS_BulletHiter>() : null;
		if (target != null) {
			preset.FirstDetected(bullet, target, hit.point);
			preset.TargetDetected(bullet, target, hit.point);
			preset.TargetHited(bullet, target, hit.point);
		}
		Destroy(bullet.gameObject, MISSION_RESULT_DELAY);
		instance.Invoke("MissionResult_Invoke", MISSION_RESULT_DELAY);
	}

	private void MissionResult_Invoke() {
		isFinish = true;
		GameUIManager.GetInstance().GameFinish(enemyCount <= 0);
	}
}
