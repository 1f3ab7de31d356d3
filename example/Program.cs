using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part of Unity: builds the first scene ("Init") from the game's own classes, builds
/// the menu scene when the game loads it, runs frames and reads commands from standard input.
/// Level scenes are not written, so loading one only says so on the screen.
/// </summary>
public static class Program
{
	private const int FRAMES_PER_COMMAND = 3;

	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Start();
		Host.Run(30);
		PrintScreen();
		Console.WriteLine("commands: click PATH | press PATH | release PATH | hold KEY | up KEY | run N | screen | quit");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
			case "": continue;
			case "click":
			case "press":
			case "release":
				if (Host.Find(arg) == null)
				{
					Console.WriteLine("no such object: " + arg);
					continue;
				}
				if (words[0] == "click")
					Host.Click(arg);
				else if (words[0] == "press")
					Host.Press(arg);
				else
					Host.Unpress(arg);
				break;
			case "hold": Host.Hold((KeyCode)Enum.Parse(typeof(KeyCode), arg)); break;
			case "up": Host.Release((KeyCode)Enum.Parse(typeof(KeyCode), arg)); break;
			case "run": Host.Run(int.Parse(arg)); continue;
			case "screen": PrintScreen(); continue;
			case "quit": return;
			default: Console.WriteLine("unknown command: " + words[0]); continue;
			}
			Host.Run(FRAMES_PER_COMMAND);
		}
		if (Host.quit)
			Console.WriteLine("the game quit");
	}

	/// <summary>
	/// The first scene: the save, the billing observer, the UI root and the guide.
	/// </summary>
	public static void Start()
	{
		Host.sceneBuilder = BuildScene;
		new GameObject("DataManager").AddComponent<DataManager>();
		new GameObject("RaldabexPayObserver").AddComponent<RaldabexPayObserver>();
		BuildScene(GameConst.SCENE_NAME_MAIN);
	}

	/// <summary>
	/// The menu scene holds the UI root with its camera and the guide, and the weapon models (both kept
	/// once made); a level scene is not written.
	/// </summary>
	private static void BuildScene(string name)
	{
		if (name != GameConst.SCENE_NAME_MAIN)
		{
			Console.WriteLine("scene loaded: " + name);
			return;
		}
		if (UIManager.GetInstance() == null)
		{
			GameObject root = new GameObject("UI Root");
			root.AddComponent<UIManager>();
			root.AddComponent<GuideManager>();
			GameObject camera = new GameObject("Camera");
			camera.transform.parent = root.transform;
			camera.AddComponent<UICamera>();
			GameTools.Create("Models", null);
		}
	}

	/// <summary>
	/// Each active widget's path with its label text, sprite name, toggle or slider value.
	/// </summary>
	private static void PrintScreen()
	{
		Console.WriteLine("== scene " + Application.loadedLevelName);
		foreach (GameObject root in Host.Roots())
			Print(root.transform, root.name);
		Console.WriteLine("==");
	}

	private static void Print(Transform t, string path)
	{
		if (!t.gameObject.activeSelf)
			return;
		StringBuilder text = new StringBuilder();
		bool isButton = false;
		foreach (MonoBehaviour c in t.GetComponents<MonoBehaviour>())
		{
			if (c is UILabel && ((UILabel)c).text != "")
				text.Append(" \"" + ((UILabel)c).text + "\"");
			else if (c is UISprite && ((UISprite)c).spriteName != "")
				text.Append(" [" + ((UISprite)c).spriteName + "]");
			else if (c is UIToggle)
				text.Append(((UIToggle)c).value ? " (on)" : " (off)");
			else if (c is UISlider)
				text.Append(" <" + ((UISlider)c).value.ToString("0.00") + ">");
			isButton |= c is UIButton;
		}
		if (text.Length > 0 || isButton)
			Console.WriteLine(path + text);
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), path + "/" + t.GetChild(i).name);
	}
}
