using UnityEngine;
using System;

public class GameDataManager : MonoBehaviour {
	
	/// <summary>
	/// If the key is missing, it is first set to now, so the first call returns the current time.
	/// Both the write and the parse use the current culture's date format.
	/// </summary>
	public static DateTime GetTime(DataType type)
	{
		if(!PlayerPrefs.HasKey(type.ToString()))
		{
			SetTime(type, DateTime.Now);
		}
		var data = PlayerPrefs.GetString(type.ToString(), DateTime.Now.ToString());
		return DateTime.Parse(data);
	}
	
	public static void SetTime(DataType type, DateTime dataTime)
	{
		var data = dataTime.ToString();
		PlayerPrefs.SetString(type.ToString(), data);
	}
	
}
