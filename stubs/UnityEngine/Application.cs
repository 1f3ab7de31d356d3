// Stand-in for the Unity 4 engine: Application (Android platform, data path, Quit, LoadLevel), SystemInfo, Debug.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// set by the environment variable GAME_DATA_PATH; default ./Data
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "Data"); }
		}

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		public static void Quit() { Host.quit = true; }

		// levels have no build list here: a numeric name is its index, other names have index -1
		public static void LoadLevel(string name) { int i; Host.LoadLevel(int.TryParse(name, out i) ? i : -1, name); }
		public static void LoadLevel(int index) { Host.LoadLevel(index, index.ToString()); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
	}
}
