using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Missions: today's (kinds of GameConst's mission tables, picked each day), map (clear the last
/// level of a chapter on a difficulty) and endless (hold out for a number of waves). Rewards come
/// from GameConst.missionReward by the mission's type.
/// </summary>
public class MissionManager {
	private const int TODAY_MISSION_COUNT = 3;
	private const int ENDLESS_MISSION_COUNT = 10;
	private const int ENDLESS_WAVE_STEP = 5;

	public static SystemManager.OnUpdate onUpdateMission;

	/// <summary>
	/// Map missions keep the chapter in index and the difficulty in level.
	/// </summary>
	public static void InitMissions (PlayerData data) {
		for (int d = 0; d < GameConst.DIFFCULTY_COUNT; d++)
			for (int c = 0; c < GameConst.chapterData.Length; c++)
				data.mapMissions.Add(NewMission((int)MissionType.WinLevel, c, d, 1));
		for (int i = 0; i < ENDLESS_MISSION_COUNT; i++)
			data.endlessMissions.Add(NewMission((int)MissionType.KillEndless, 0, i, (i + 1) * ENDLESS_WAVE_STEP));
	}

	private static Mission NewMission (int type, int index, int level, int target) {
		Mission mission = new Mission();
		mission.type = type;
		mission.index = index;
		mission.level = level;
		mission.target = target;
		return mission;
	}

	/// <summary>
	/// Today's missions: different kinds at random, each with one of its targets. Only kinds that
	/// MissionType names are counted by the game, so only those are picked.
	/// </summary>
	public static void Refresh () {
		List<Mission> missions = SystemManager.GetPlayerData().todayMissions;
		missions.Clear();
		List<int> kinds = new List<int>();
		for (int i = 0; i < GameConst.missionTargetCount.Length; i++) {
			if (System.Enum.IsDefined(typeof(MissionType), i))
				kinds.Add(i);
		}
		for (int i = 0; i < TODAY_MISSION_COUNT; i++) {
			int type = kinds[Random.Range(0, kinds.Count)];
			kinds.Remove(type);
			int level = Random.Range(0, GameConst.missionTargetCount[type].Length);
			missions.Add(NewMission(type, 0, level, GameConst.missionTargetCount[type][level]));
		}
		onUpdateMission = SystemManager.Raise(onUpdateMission);
	}

	public static void Check (MissionType type) {
		Check(type, 1);
	}

	public static void Check (MissionType type, int count) {
		foreach (Mission mission in SystemManager.GetPlayerData().todayMissions) {
			if (mission.type == (int)type)
				mission.count = Mathf.Min(mission.count + count, mission.target);
		}
		onUpdateMission = SystemManager.Raise(onUpdateMission);
	}

	/// <summary>
	/// Map and endless missions follow the stars and the best endless run.
	/// </summary>
	public static bool IsFinished (Mission mission) {
		PlayerData data = SystemManager.GetPlayerData();
		if (data.mapMissions.Contains(mission)) {
			int[] chapter = GameConst.chapterData[mission.index];
			mission.count = data.maps[mission.level][chapter[chapter.Length - 1]].star > 0 ? 1 : 0;
		} else if (data.endlessMissions.Contains(mission)) {
			mission.count = Mathf.Min(data.waveCountInEndless, mission.target);
		}
		return mission.count >= mission.target;
	}

	public static bool IsHaveMissionFinished () {
		PlayerData data = SystemManager.GetPlayerData();
		foreach (List<Mission> missions in new List<Mission>[] { data.todayMissions, data.mapMissions, data.endlessMissions }) {
			foreach (Mission mission in missions) {
				if (!mission.isGot && IsFinished(mission))
					return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Gives a finished mission's reward once.
	/// </summary>
	public static void Claim (Mission mission) {
		if (mission.isGot || !IsFinished(mission))
			return;
		mission.isGot = true;
		string[] reward = GameConst.missionReward[mission.type];
		for (int i = 0; i < reward.Length; i += 2) {
			int count = GameTools.String2Int(reward[i + 1]);
			if (reward[i] == MissionRewardType.Gem.ToString()) {
				SystemManager.AddGem(count);
				SystemManager.AddHint(HintType.Gem, count);
			} else {
				SystemManager.AddCoin(count);
				SystemManager.AddHint(HintType.Coin, count);
			}
		}
		UIManager.ShowMessageHint();
		SystemManager.UpdatePlayerData();
		onUpdateMission = SystemManager.Raise(onUpdateMission);
	}

	public static string GetTitle (Mission mission) {
		PlayerData data = SystemManager.GetPlayerData();
		if (data.mapMissions.Contains(mission))
			return string.Format(GameConst.TEXT_MAP_MISSION_TITLE, mission.index + 1, GameConst.chapterData[mission.index].Length, GameConst.TEXT_MAP_DIFFICULTY[mission.level]);
		if (data.endlessMissions.Contains(mission))
			return string.Format(GameConst.TEXT_ENDLESS_MISSION_TITLE, mission.level + 1);
		return GameConst.missionTitle[mission.type];
	}

	public static string GetInfo (Mission mission) {
		PlayerData data = SystemManager.GetPlayerData();
		if (data.mapMissions.Contains(mission))
			return string.Format(GameConst.TEXT_MAP_MISSION_INFO, GameConst.TEXT_MAP_DIFFICULTY[mission.level], mission.index + 1, GameConst.chapterData[mission.index].Length);
		if (data.endlessMissions.Contains(mission))
			return string.Format(GameConst.TEXT_ENDLESS_MISSION_INFO, mission.target);
		return GameConst.missionInfo[mission.type][mission.level];
	}
}
