using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Client of the leaderboard and PK server. Each call is a GET of base URL + method name with the
/// player's name and what the server needs, e.g. "GetRanks?name=N&amp;wave=35"; the reply's text
/// (JSON {"data":[...]}) goes to the callback, and a failed request calls nothing back. The base
/// URL comes from the environment variable RANK_SERVER_URL.
/// </summary>
public class Messager : MonoBehaviour {
	private const string DEFAULT_URL = "http://127.0.0.1:8099/";

	public delegate void OnComplete(string json);

	private static Messager instance;

	public static Messager GetInstance () {
		if (instance == null) {
			GameObject go = new GameObject("Messager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<Messager>();
		}
		return instance;
	}

	/// <summary>
	/// Endless board, ranked by waves; the reply ends with the player's own rank.
	/// </summary>
	public void GetRanks (OnComplete onComplete) {
		Send("GetRanks", "&wave=" + SystemManager.GetPlayerData().waveCountInEndless, onComplete);
	}

	public void GetRewards (OnComplete onComplete) {
		Send("GetRewards", string.Empty, onComplete);
	}

	/// <summary>
	/// PK board, ranked by PK score; the reply ends with the player's own rank.
	/// </summary>
	public void GetPKRanks (OnComplete onComplete) {
		Send("GetPKRanks", string.Empty, onComplete);
	}

	public void GetPKRewards (OnComplete onComplete) {
		Send("GetPKRewards", string.Empty, onComplete);
	}

	/// <summary>
	/// Sends the player's PK data; the server answers the opponent whose score is nearest.
	/// </summary>
	public void GetOpponent (OnComplete onComplete) {
		Equipment weapon = EquipmentManager.GetMainWeapon();
		Send("GetOpponent", "&point=" + GameConst.pkRank.point + "&hp=" + GameTools.Float2Int(SystemManager.GetHP())
			+ "&weapon1=" + weapon.index + "&weapon1lv=" + weapon.level, onComplete);
	}

	/// <summary>
	/// The PK score after a match.
	/// </summary>
	public void UpdatePKPoint (int point, OnComplete onComplete) {
		Send("UpdatePKPoint", "&point=" + point, onComplete);
	}

	private void Send (string method, string args, OnComplete onComplete) {
		string url = Environment.GetEnvironmentVariable("RANK_SERVER_URL");
		if (string.IsNullOrEmpty(url))
			url = DEFAULT_URL;
		StartCoroutine(Request(url + method + "?name=" + Uri.EscapeDataString(SystemManager.GetPlayerData().name) + args, onComplete));
	}

	private IEnumerator Request (string url, OnComplete onComplete) {
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null && onComplete != null)
			onComplete(www.text);
	}
}
