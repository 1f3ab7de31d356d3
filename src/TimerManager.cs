using UnityEngine;
using System;

/// <summary>
/// Stamina comes back a point at a time up to the cap, also while the game is closed: the whole
/// minutes since the time kept under DataType.PowerTime are added to PlayerData.minute.
/// </summary>
public class TimerManager : MonoBehaviour {
	/// <summary>
	/// Minutes for one point without VIP; VIP divides them by its speed (6, 4, 2).
	/// </summary>
	private const int POWER_MINUTES = 6;
	private const float COUNT_INTERVAL = 1f;

	public SystemManager.OnUpdate onUpdateTimer;

	private static TimerManager instance;

	public static TimerManager GetInstance () {
		if (instance == null) {
			GameObject go = new GameObject("TimerManager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<TimerManager>();
		}
		return instance;
	}

	public static void StartCountdown () {
		GetInstance().CancelInvoke("Count");
		instance.Count();
	}

	public static int GetPowerMax () {
		return GameConst.POWER_MAX + VIPManager.GetPowerMaxAdd();
	}

	/// <summary>
	/// Tells the subscribers that stamina changed.
	/// </summary>
	public static void UpdateTimer () {
		GetInstance().onUpdateTimer = SystemManager.Raise(instance.onUpdateTimer);
	}

	private void Count () {
		DateTime last = GameDataManager.GetTime(DataType.PowerTime);
		int minutes = (int)(DateTime.Now - last).TotalMinutes;
		if (minutes > 0) {
			GameDataManager.SetTime(DataType.PowerTime, last.AddMinutes(minutes));
			PlayerData data = SystemManager.GetPlayerData();
			int step = Mathf.RoundToInt(POWER_MINUTES / VIPManager.GetPowerRecoverMultiple());
			data.minute += minutes;
			while (data.power < GetPowerMax() && data.minute >= step) {
				data.power++;
				data.minute -= step;
			}
			// A full bar stops the count.
			if (data.power >= GetPowerMax())
				data.minute = 0;
			UpdateTimer();
			DataManager.SaveData();
		}
		Invoke("Count", COUNT_INTERVAL);
	}
}
