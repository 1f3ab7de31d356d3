// Stand-in for the Unity 4 engine: PlayerPrefs (kept in PlayerPrefs.json under Application.persistentDataPath).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal class Store
		{
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		internal static Store store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Store Prefs
		{
			get
			{
				if (store == null)
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Prefs.strings.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Each set writes the whole file at once in this stub, whereas Unity keeps changes in
		/// memory until Save or quit.
		/// </summary>
		public static void SetString(string key, string value) { Prefs.strings[key] = value; Save(); }
		public static bool HasKey(string key) { return Prefs.strings.ContainsKey(key); }

		public static void DeleteAll()
		{
			store = new Store();
			Save();
		}
	}
}
