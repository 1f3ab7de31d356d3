using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Owner of the player data that DataManager loads: new players' data, currency, hints,
/// settings, stamina and PK points, and the change of scene.
/// </summary>
public class SystemManager {
	private const int INIT_COIN = 2000;
	private const int INIT_GEM = 100;
	private const string TEXT_START_OWNED = "初始拥有";
	/// <summary>
	/// Condition texts are grey; those rows unlock by achievement or gift, not by buying.
	/// </summary>
	private const string TEXT_CONDITION_COLOR = "[576572]";

	public delegate void OnUpdate();
	public OnUpdate onUpdatePlayerData;
	public OnUpdate onUpdateEquipments;
	public OnUpdate onUpdateSale;

	/// <summary>
	/// Lines that AddHint gathers; the hint message shows them and clears the list.
	/// </summary>
	public static List<string> hints = new List<string>();

	private static SystemManager instance;
	private PlayerData playerData;

	public static SystemManager GetInstance () {
		if (instance == null)
			instance = new SystemManager();
		return instance;
	}

	public PlayerData InitData () {
		PlayerData data = new PlayerData();
		data.name = "玩家" + Random.Range(10000, 100000);
		data.soundValue = true;
		data.sensitivity = 0.5f;
		SetCoin(data, INIT_COIN);
		SetGem(data, INIT_GEM);
		data.power = GameConst.POWER_MAX;
		data.PKPoint = GameConst.PK_POINT_MAX;
		string[,] weapons = GameConst.weaponData;
		for (int i = 0; i < weapons.GetLength(0); i++) {
			bool isUnlock = !weapons[i, 8].StartsWith(TEXT_CONDITION_COLOR);
			data.weapons.Add(EquipmentManager.NewWeapon(i, 0, 0, 0, weapons[i, 8] == TEXT_START_OWNED, isUnlock, isUnlock));
			// The starting sniper goes into the deputy slot.
			if (weapons[i, 8] == TEXT_START_OWNED && data.weapons[i].type == (int)EquipmentType.Sniper)
				data.deputyWeaponIndex = i;
		}
		string[,] armors = GameConst.armorData;
		for (int i = 0; i < armors.GetLength(0); i++) {
			bool isUnlock = !armors[i, 5].StartsWith(TEXT_CONDITION_COLOR);
			data.armors.Add(EquipmentManager.NewArmor(i, 0, 0, 0, armors[i, 5] == TEXT_START_OWNED, isUnlock, isUnlock));
		}
		// Props are kept in PropType order, as EquipmentManager.GetProp reads them by position.
		for (int i = 0; i < GameConst.props.GetLength(0); i++)
			data.props.Add(EquipmentManager.NewProp(i));
		for (int i = 0; i < GameConst.buyPropData.GetLength(0); i++)
			data.buyProps.Add(EquipmentManager.NewBuyProp(i));
		// Weapon, armour and body parts, one per quality and location.
		List<UpgradePart>[] parts = new List<UpgradePart>[] { data.weaponParts, data.armorParts, data.bodyParts };
		for (int type = 0; type < parts.Length; type++)
			for (int quality = 0; quality < GameConst.upgradeParts.GetLength(1); quality++)
				for (int location = 0; location < GameConst.PART_COUNT; location++)
					parts[type].Add(EquipmentManager.NewPart(type, quality, location, 0));
		// One array of levels per difficulty.
		for (int d = 0; d < GameConst.DIFFCULTY_COUNT; d++) {
			Map[] maps = new Map[GameConst.MAP_LEVEL_COUNT];
			for (int i = 0; i < maps.Length; i++) {
				maps[i] = new Map();
				maps[i].index = i;
			}
			data.maps.Add(maps);
		}
		MissionManager.InitMissions(data);
		data.mainPanelSales.AddRange(GameConst.mainPanelSales);
		return data;
	}

	public void SetData (PlayerData data) {
		playerData = data;
		// PK points come back each day.
		if (DataManager.GetTimeLine().isNewDay)
			data.PKPoint = GameConst.PK_POINT_MAX;
	}

	public static PlayerData GetPlayerData () {
		return GetInstance().playerData;
	}

	#region currency
	// Each amount is saved twice, once as it is and once doubled.
	private static void SetCoin (PlayerData data, int count) {
		data.coinSingle = count;
		data.coinDouble = count * 2;
	}

	private static void SetGem (PlayerData data, int count) {
		data.gemSingle = count;
		data.gemDouble = count * 2;
	}

	public static int GetCoinCount () {
		return GetPlayerData().coinSingle;
	}

	public static int GetGemCount () {
		return GetPlayerData().gemSingle;
	}

	public static void AddCoin (int count) {
		SetCoin(GetPlayerData(), GetCoinCount() + count);
	}

	public static void MinusCoin (int count) {
		SetCoin(GetPlayerData(), GetCoinCount() - count);
	}

	public static void AddGem (int count) {
		SetGem(GetPlayerData(), GetGemCount() + count);
	}

	public static void MinusGem (int count) {
		SetGem(GetPlayerData(), GetGemCount() - count);
	}

	/// <summary>
	/// Takes the price when there is enough; else asks to go to the currency shop and returns false.
	/// </summary>
	public static bool IsCurrencyEnough (int price, bool isGem) {
		if ((isGem ? GetGemCount() : GetCoinCount()) < price) {
			UIManager.ShowAsk((isGem ? GameConst.TEXT_GEM : GameConst.TEXT_COIN) + GameConst.TEXT_GO_CURRENCY_SHOP, string.Empty, GameConst.TEXT_ACCEPT, GameConst.TEXT_CANCEL, UIManager.ShowCurrencyShop, null);
			return false;
		}
		if (isGem)
			MinusGem(price);
		else
			MinusCoin(price);
		return true;
	}
	#endregion

	#region hint
	public static void AddHint (HintType type, int count) {
		hints.Add(GetHintName(type) + " x" + count);
	}

	public static void AddHint (HintType type, int count, int x) {
		AddHint(type, count);
	}

	public static void AddHint (Equipment equipment) {
		hints.Add(GameConst.TEXT_EQUIPMENT_GOT + ": " + EquipmentManager.GetShowName(equipment));
	}

	private static string GetHintName (HintType type) {
		switch (type) {
		case HintType.Coin:
			return GameConst.TEXT_COIN;
		case HintType.Gem:
			return GameConst.TEXT_GEM;
		case HintType.SmallExpCard:
			return GameConst.expCardName[(int)ExpCardType.Small];
		case HintType.MiddleExpCard:
			return GameConst.expCardName[(int)ExpCardType.Middle];
		case HintType.LargeExpCard:
			return GameConst.expCardName[(int)ExpCardType.Large];
		case HintType.Grenade:
			return GameConst.props[(int)PropType.Grenade, 0];
		case HintType.Blood:
			return GameConst.props[(int)PropType.Blood, 0];
		case HintType.Support:
			return GameConst.props[(int)PropType.Support, 0];
		}
		return GameConst.TEXT_UNKNOWN;
	}
	#endregion

	#region update
	public static void UpdatePlayerData () {
		GetInstance().onUpdatePlayerData = Raise(GetInstance().onUpdatePlayerData);
		DataManager.SaveData();
	}

	public static void UpdateEquipments () {
		GetInstance().onUpdateEquipments = Raise(GetInstance().onUpdateEquipments);
		UpdatePlayerData();
	}

	public static void UpdateSale () {
		GetInstance().onUpdateSale = Raise(GetInstance().onUpdateSale);
	}

	/// <summary>
	/// Calls the handlers. Panels of a scene that was left stay subscribed; their handlers are
	/// dropped here.
	/// </summary>
	public static OnUpdate Raise (OnUpdate handlers) {
		if (handlers == null)
			return null;
		foreach (OnUpdate handler in handlers.GetInvocationList()) {
			if (handler.Target is Object && (Object)handler.Target == null)
				handlers -= handler;
			else
				handler();
		}
		return handlers;
	}

	public static void UpdateGuideStep (int step) {
		GetPlayerData().guideStep = step;
		DataManager.SaveData();
	}

	public static void UpdatePower (bool isAdd, int count) {
		GetPlayerData().power += isAdd ? count : -count;
		TimerManager.UpdateTimer();
		UpdatePlayerData();
	}

	public static void UpdatePKPoint (bool isAdd, int count) {
		GetPlayerData().PKPoint += isAdd ? count : -count;
		UpdatePlayerData();
	}

	/// <summary>
	/// Bought stamina fills the bar.
	/// </summary>
	public static void BuyPowerCompleted () {
		GetPlayerData().power = Mathf.Max(GetPlayerData().power, TimerManager.GetPowerMax());
		TimerManager.UpdateTimer();
	}
	#endregion

	#region settings
	public static void SetSoundValue (bool isOn) {
		GetPlayerData().soundValue = isOn;
		AudioListener.volume = isOn ? 1 : 0;
		DataManager.SaveData();
	}

	public static void SetSensitivity (float value) {
		GetPlayerData().sensitivity = value;
		DataManager.SaveData();
	}
	#endregion

	/// <summary>
	/// Max HP in the levels: the HP of the armour worn.
	/// </summary>
	public static float GetHP () {
		return EquipmentManager.GetArmorHP(EquipmentManager.GetMainArmor());
	}

	public static int GetMapsStarCount () {
		int count = 0;
		foreach (Map[] maps in GetPlayerData().maps)
			foreach (Map map in maps)
				count += map.star;
		return count;
	}

	/// <summary>
	/// Endless mode opens with the second chapter.
	/// </summary>
	public static bool IsEndlessModeUnlock () {
		PlayerData data = GetPlayerData();
		if (!data.isEndlessModeUnlock && GetMapsStarCount() >= GameConst.mapUnlockStarCount[1]) {
			data.isEndlessModeUnlock = true;
			UIManager.ShowMessageFly(GameConst.TEXT_ENDLESS_MODE_UNLOCK);
			DataManager.SaveData();
		}
		return data.isEndlessModeUnlock;
	}

	/// <summary>
	/// PK mode opens with the third chapter.
	/// </summary>
	public static bool IsPKModeUnlock () {
		PlayerData data = GetPlayerData();
		if (!data.isPKModeUnlock && GetMapsStarCount() >= GameConst.mapUnlockStarCount[2]) {
			data.isPKModeUnlock = true;
			UIManager.ShowMessageFly(GameConst.TEXT_PK_MODE_UNLOCK);
			DataManager.SaveData();
		}
		return data.isPKModeUnlock;
	}

	/// <summary>
	/// Back to a menu scene; the menus and models are shown or hidden first.
	/// </summary>
	public static void LoadScene (string sceneName, bool isShowUI) {
		UIManager.ShowUI(isShowUI);
		ShowModelManager.ShowModels(isShowUI);
		Application.LoadLevel(sceneName);
	}

	/// <summary>
	/// Into a level, counted from 1: the scene that its row of GameConst.mapData names; the menus
	/// and models are hidden until the player comes back. Endless and PK have a scene of their own,
	/// whatever level was chosen last.
	/// </summary>
	public static void LoadScene (int levelID) {
		UIManager.ShowUI(false);
		ShowModelManager.ShowModels(false);
		if (GameConst.mapType == MapType.Endless)
			Application.LoadLevel(GameConst.SCENE_NAME_ENDLESS);
		else if (GameConst.mapType == MapType.PK)
			Application.LoadLevel(GameConst.SCENE_NAME_OTHER);
		else
			Application.LoadLevel(GameConst.mapData[levelID - 1, 2]);
	}
}
