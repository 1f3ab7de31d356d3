/*
 * GameData holds a key, the player data and the timeline. DataManager is a singleton that survives
 * scene loads and keeps GameData in PlayerPrefs under "PlayerData". Saving turns it into XML, then
 * UTF-8, then LZMA, then Base64, and Load reverses those steps. Start loads the data, sets up a
 * first run, resets daily counters on a new day, saves, and then starts the UI and the timer.
 */
using System;
using UnityEngine;
using System.Text;

public class GameData {
	public string key;
	public PlayerData playerData;
	public TimeLine timeLine;

	public GameData(){
		playerData = new PlayerData ();
		timeLine = new TimeLine();
	}
}

public class DataManager : MonoBehaviour {
	
	/*
	 * PlayerPrefs -> GameData
	 * GameData -> PlayerPrefs
	 */
	public GameData gameData;
	private static DataManager instance = null;
	private ArchiveXml ax;

	private void Awake () {
		DontDestroyOnLoad (this);
		instance = this;
		gameData = new GameData ();
		// When stored data exists, Load replaces the whole GameData, key included.
		gameData.key = SystemInfo.deviceUniqueIdentifier;
		ax = new ArchiveXml();
	}

	private void Start()
	{
		if(DebugManager.IsResetData())
		{
			gameData.timeLine = new TimeLine ();
			gameData.timeLine.line = 0;
			PlayerPrefs.DeleteAll();
		}
		Load();
		// A line of 0 means no run has been set up yet, and the increment marks setup as done.
		if(gameData.timeLine.line == 0)
		{
			gameData.playerData = SystemManager.GetInstance().InitData();
			gameData.timeLine.line++;
		}
		gameData.timeLine.isNewDay = CheckTime();
		SystemManager.GetInstance().SetData(gameData.playerData);
		if(gameData.timeLine.isNewDay)
		{
			MissionManager.Refresh();
			UpdateTime();
			// The gift day advances only if the gift was claimed before the new day.
			if (GetInstance ().gameData.timeLine.isGotGift) {
				GetInstance ().gameData.timeLine.day++;
				GetInstance ().gameData.timeLine.isGotGift = false;
			}
			gameData.playerData.pkWinCountInToday = 0;
			gameData.playerData.intelligentEnemyCount = 0;
			gameData.playerData.isBoughtSupply = false;
		}
		// Saves on every start, so the new-day resets and first-run data are stored at once.
		Save();
		SystemManager.SetSoundValue(gameData.playerData.soundValue);
		if (SystemManager.GetPlayerData ().guideStep < GuideManager.FINISH) {
			GameTools.Create("UI/GuideUIManager", null);
		}
		UIManager.GetInstance().ShowInitPanel();
		TimerManager.StartCountdown();
	}
	
	public static DataManager GetInstance () {
		return instance;
	}

	public static TimeLine GetTimeLine () {
		return instance.gameData.timeLine;
	}
	
	public static void SaveData()
	{
		instance.Save();
	}
	
	private void Load()
	{
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("PlayerData")))
		{
			// On first run this writes the current in-memory data as the stored copy.
			Save();
		}
		else {
			var dataString = PlayerPrefs.GetString("PlayerData");
			var data = Convert.FromBase64String(dataString);
			var UTF8Data = CompressManager.DecompressLZMA(data);
			var dataStr = Encoding.UTF8.GetString(UTF8Data);
			var xmlObj = ax.DeserializeObject(dataStr,typeof(GameData));
			// The "as" cast yields null if deserialization returns some other type.
			gameData = xmlObj as GameData;
		}
	}
	
	private void Save()
	{
		var dataStr = ax.SerializeObject(gameData, typeof(GameData));
		var UTF8Data = Encoding.UTF8.GetBytes(dataStr);
		var compData = CompressManager.CompressLZMA(UTF8Data);
		var data = Convert.ToBase64String(compData);
		PlayerPrefs.SetString("PlayerData", data);
	}
	private static string GetDataPath()
	{
		return Application.persistentDataPath + "/";
	}

	private bool CheckTime () {
		var year = DateTime.Now.Year;
		var month = DateTime.Now.Month;
		var day = DateTime.Now.Day;
		var tempYear = gameData.timeLine.TimeYear;
		var tempMonth = gameData.timeLine.TimeMonth;
		var tempDay = gameData.timeLine.TimeDay;
		// Each field is compared on its own, and a greater year, month or day number than the
		// stored one counts as a new day.
		if (year > tempYear || month > tempMonth || day > tempDay) {
			return true;
		} else {
			return false;
		}
	}

	public void UpdateTime () {
		var year = DateTime.Now.Year;
		var month = DateTime.Now.Month;
		var day = DateTime.Now.Day;
		gameData.timeLine.TimeYear = year;
		gameData.timeLine.TimeMonth = month;
		gameData.timeLine.TimeDay = day;
	}
}
