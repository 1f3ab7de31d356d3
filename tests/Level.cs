using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A level as its scene would hold it (no level scene is written): the player rig with the paths
/// PlayerManager looks up, the HUD, and the enemy manager with the player's cover points and a
/// spawner. It is loaded through the game's own SystemManager.LoadScene, on a save whose guide is over.
/// </summary>
public static class Level {

	public const string HUD = "GameUI/Panel_Game(Clone)";
	public const string RESULT = "GameUI/Panel_Result(Clone)";
	public const string REVIVAL = "GameUI/Message_Revival(Clone)";

	public static string loaded;
	public static string folder;

	public static void Load (MapType type, Action build, int difficulty = 0) {
		Boot(build);
		Enter(type, 1, difficulty);
	}

	/// <summary>
	/// Into the level of that number, as the map chooses it.
	/// </summary>
	public static void Enter (MapType type, int level, int difficulty = 0) {
		GameConst.mapType = type;
		GameConst.currentDifficulty = (MapDifficulty)difficulty;
		GameConst.currentMap = SystemManager.GetPlayerData().maps[difficulty][level - 1];
		GameConst.levelID = level;
		SystemManager.LoadScene(GameConst.levelID);
	}

	/// <summary>
	/// A save at that restart point of the guide (by default over); build makes a level's scene
	/// when the game loads one.
	/// </summary>
	public static void Boot (Action build, int guideStep = GuideManager.FINISH) {
		folder = Game.NewDataFolder();
		Game.Boot(folder);
		SystemManager.UpdateGuideStep(guideStep);
		Game.Boot(folder);
		Action<string> menu = Host.sceneBuilder;
		Host.sceneBuilder = delegate(string name) {
			loaded = name;
			if (name == GameConst.SCENE_NAME_MAIN)
				menu(name);
			else
				build();
		};
	}

	/// <summary>
	/// A cover level: one wave of enemy types per array, the enemies' points ahead (+z), the
	/// player's two cover points at x 0 and 3. The first wave comes out 2 s after the start.
	/// </summary>
	public static void Play (int[][] waves, params Vector3[] enemyPoints) {
		Load(MapType.General, General(waves, enemyPoints));
		Host.Run(30);
	}

	public static Action General (int[][] waves, params Vector3[] enemyPoints) {
		return delegate {
			Rig();
			Enemies(waves, enemyPoints);
		};
	}

	/// <summary>
	/// A level whose boss patrols the spawner's first three points; the soldiers it calls in at the
	/// second (four at most) come out to the spawner's points.
	/// </summary>
	public static Action Boss (int[][] waves, params Vector3[] points) {
		return delegate {
			Rig();
			Transform marks = Enemies(waves, points).transform.FindChild("Spawner/Destinations");
			marks.FindChild("Destination1").GetComponent<Destination>().soldierPoints.AddRange(marks.GetComponentsInChildren<Destination>());
		};
	}

	public static GameObject Node (string name, GameObject parent, params Type[] types) {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		foreach (Type t in types)
			go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// The player rig (its root added last, as PlayerManager finds its children on waking) with its
	/// support gun, and the HUD.
	/// </summary>
	public static void Rig () {
		GameObject root = new GameObject("PlayerManager");
		GameObject player = Node("Player", root, typeof(NavMeshAgent), typeof(AudioSource));
		GameObject hand = Node("GunHandler", player, typeof(AudioSource));
		Node("Guns", hand);
		GameObject aim = Node("AutoAimChecker", hand);
		GameObject camera = Node("Camera", hand);
		Node("CameraSoloChecker", Node("PlayerCamera", camera, typeof(Camera), typeof(GrayscaleEffect)), typeof(CameraSoloChecker));
		// The support strike fires from the hand, along the aim.
		GunSupport support = Node("GunSupport", hand).AddComponent<GunSupport>();
		support.BulletPoint = support.transform;
		support.BulletPrefab = (GameObject)Resources.Load("Bullets/Bomb_Support");
		// Raised once its children are made, so that they are at the hand and not at the feet.
		hand.transform.localPosition = new Vector3(0, 1.7f, 0);
		GameObject model = Node("Model", player, typeof(Animator));
		Node("zhujiao", model);
		GameObject body = Node("Body", player, typeof(BoxCollider));
		body.transform.localPosition = new Vector3(0, 1, 0);
		body.layer = 19;
		hand.AddComponent<GunHandler>().gunSupport = support;
		AutoAimChecker checker = aim.AddComponent<AutoAimChecker>();
		checker.TurnObj = hand.transform;
		checker.FollowObj = aim.transform;
		camera.AddComponent<CameraController>();
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.playerBody = body.AddComponent<PlayerBody>();
		controller.weaponModelParent = Node("WeaponShow", player);
		controller.handModelParent = Node("Hand", player);
		controller.skinRenderer = model.AddComponent<SkinnedMeshRenderer>();
		controller.materialsGeneral = new Material[0];
		controller.materialsInvincible = new Material[0];
		if (GameConst.mapType == MapType.Tank)
			Tank(player, controller);
		root.AddComponent<PlayerManager>();
		new GameObject("GameUI").AddComponent<GameUIManager>();
	}

	/// <summary>
	/// A tank map's "Player": the soldier's controller stays, switched off (the HUD asks it whether
	/// the player moves, a gun's reload reaches its gun handler), without its hit box (the tank takes
	/// no damage); beside it the tank, whose turret gun fires straight ahead.
	/// </summary>
	private static void Tank (GameObject player, PlayerController controller) {
		controller.enabled = false;
		controller.playerBody.gameObject.SetActive(false);
		TankController tank = player.AddComponent<TankController>();
		tank.body = Node("Tank", player);
		tank.body.transform.localPosition = new Vector3(0, 1, 0);
		tank.turret = Node("Turret", tank.body);
		tank.turret.transform.localPosition = new Vector3(0, 0.7f, 0);
		GameObject muzzle = Node("Muzzle", tank.turret);
		muzzle.transform.localPosition = new Vector3(0, 0, 2);
		// Built switched off, so the gun wakes with its magazine set.
		GameObject gun = Node("Gun", tank.turret, typeof(AudioSource));
		gun.SetActive(false);
		tank.gun = gun.AddComponent<GunNew>();
		tank.gun.Damage = 300;
		tank.gun.FireRate = 1;
		tank.gun.BulltCount = 5;
		tank.gun.ReloadTime = 3;
		tank.gun.RayEmitterPoint = muzzle.transform;
		tank.gun.BulletPoint = muzzle.transform;
		gun.SetActive(true);
	}

	public static GameObject Enemies (int[][] waves, params Vector3[] enemyPoints) {
		GameObject manager = new GameObject("EnemyManager");
		GameObject cover = Node("Destinations", manager);
		for (int i = 0; i < 2; i++) {
			GameObject point = Node("Destination" + i, cover, typeof(Destination));
			point.transform.position = new Vector3(3 * i, 0, 0);
			point.GetComponent<Destination>().hideType = i == 0 ? HideType.General : HideType.Left;
		}
		GameObject spawner = Node("Spawner", manager);
		spawner.transform.position = enemyPoints[0] + new Vector3(0, 0, 3);
		Node("Temp", spawner);
		GameObject group = Node("Waves", spawner);
		for (int i = 0; i < waves.Length; i++)
			Node("Wave" + i, group, typeof(SpawnerWave)).GetComponent<SpawnerWave>().Enemies = waves[i];
		group = Node("Destinations", spawner);
		for (int i = 0; i < enemyPoints.Length; i++) {
			GameObject point = Node("Destination" + i, group, typeof(Destination));
			point.transform.position = enemyPoints[i];
			point.transform.rotation = Quaternion.Euler(0, 180, 0);
			point.GetComponent<Destination>().hideType = HideType.Down;
		}
		spawner.AddComponent<Spawner>();
		manager.AddComponent<EnemyManager>();
		return manager;
	}

	public static List<Enemy> Alive () {
		List<Enemy> list = new List<Enemy>();
		foreach (GameObject go in Host.Roots())
			if (go.GetComponent<Enemy>() != null && go.GetComponent<Status>().hp > 0)
				list.Add(go.GetComponent<Enemy>());
		return list;
	}

	/// <summary>
	/// Runs frames until the condition holds, for at most the given seconds (30 frames each).
	/// </summary>
	public static bool Until (Func<bool> done, float seconds) {
		for (int i = 0; i < seconds * 30 && !done(); i++)
			Host.Run(1);
		return done();
	}

	public static void Tap (KeyCode key) {
		Host.Hold(key);
		Host.Run(1);
		Host.Release(key);
		Host.Run(1);
	}

	public static void Fire (float seconds) {
		Host.Hold(KeyCode.Space);
		Host.Run((int)(seconds * 30));
		Host.Release(KeyCode.Space);
		Host.Run(1);
	}

	public static string Text (string path) {
		return Game.Label(path).text;
	}
}
