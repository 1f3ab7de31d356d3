using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's scene and time are one for the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as example/ does, on a data folder of the test's own.
/// </summary>
public static class Game {

	public static string NewDataFolder () {
		string path = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	public static void Boot (string dataPath = null) {
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath ?? NewDataFolder());
		Host.Reset();
		Program.Start();
		Host.Run(30);
	}

	public static UILabel Label (string path) {
		return Host.Find(path).GetComponent<UILabel>();
	}
}
