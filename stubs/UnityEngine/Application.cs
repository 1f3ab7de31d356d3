// Stand-in for the Unity 4 engine: Application (Android platform, data path, Quit, LoadLevel), SystemInfo, Debug.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>
		/// Always Android in this stub, whatever machine runs it; Unity reports the platform the
		/// game is actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// set by the environment variable GAME_DATA_PATH; default ./Data
		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "Data"); }
		}

		public static string loadedLevelName { get; internal set; } = "";

		public static void Quit() { Host.quit = true; }

		public static void LoadLevel(string name) { Host.LoadLevel(name); }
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
