using UnityEngine;
using System;
using System.Globalization;

public class GameDataManager : MonoBehaviour {
	
	/// <summary>
	/// If the key is missing, it is first set to now, so the first call returns the current time.
	/// The write and the parse use the invariant culture, so a change of region reads it the same.
	/// </summary>
	public static DateTime GetTime(DataType type)
	{
		if(!PlayerPrefs.HasKey(type.ToString()))
		{
			SetTime(type, DateTime.Now);
		}
		var data = PlayerPrefs.GetString(type.ToString(), DateTime.Now.ToString(CultureInfo.InvariantCulture));
		return DateTime.Parse(data, CultureInfo.InvariantCulture);
	}
	
	public static void SetTime(DataType type, DateTime dataTime)
	{
		var data = dataTime.ToString(CultureInfo.InvariantCulture);
		PlayerPrefs.SetString(type.ToString(), data);
	}
	
}
