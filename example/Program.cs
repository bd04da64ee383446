using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host: starts the game for a level, then reads commands from standard input and prints
/// what the screen would show after each one.
///   tap PATH             a tap on an object (OnMouseDown)
///   button PATH HANDLER  a button that sends HANDLER to the object at PATH
///   wait SECONDS         lets game time run
///   focus                the app regains focus
///   quit
/// Options: --data DIR (where the prefs, cloud save and notifications live), --oreo (notifications
/// blocked), --seed N (the same guests every run).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int level = args.Length > 0 && int.TryParse(args[0], out int l) ? l : 1;
		int data = Array.IndexOf(args, "--data");
		Host.Reset(data >= 0 ? Path.GetFullPath(args[data + 1]) : Path.Combine(Environment.CurrentDirectory, "save-data"));
		com.games.apps.main.MainPanelActivity.notificationsBlocked = args.Contains("--oreo");
		int seed = Array.IndexOf(args, "--seed");
		if (seed >= 0) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
		Console.WriteLine("level " + level + ", data in " + Application.persistentDataPath);
		Scenes.Boot(level);
		ScreenPrinter screen = new ScreenPrinter();
		screen.Print();
		string line;
		while (!Application.quitRequested && (line = Console.In.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			switch (words[0])
			{
			case "tap":
				string path = string.Join(" ", words.Skip(1));
				if (!Host.Tap(GameObject.Find(path))) Console.WriteLine("(nothing to tap at " + path + ")");
				Host.Frame();
				break;
			case "button":
				GameObject target = GameObject.Find(string.Join(" ", words.Skip(1).Take(words.Length - 2)));
				if (target == null) Console.WriteLine("(no such object)");
				else target.SendMessage(words[words.Length - 1]);
				Host.Frame();
				break;
			case "wait":
				Host.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "focus":
				Host.Focus(true);
				Host.Frame();
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("(commands: tap PATH, button PATH HANDLER, wait SECONDS, focus, quit)");
				break;
			}
			screen.Print();
		}
		return 0;
	}
}

/// <summary>
/// Prints what changed on screen since the last call: objects shown and hidden, texts and
/// sprites; a scene that opens prints all it shows.
/// </summary>
public class ScreenPrinter
{
	Dictionary<string, string> last = new Dictionary<string, string>();
	string lastLevel = string.Empty;

	static string PathOf(GameObject go)
	{
		return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
	}

	// A label's text, else the name of the sprite shown.
	static string TextOf(GameObject go)
	{
		UILabel label = go.GetComponent<UILabel>();
		TextMesh mesh = go.GetComponent<TextMesh>();
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		UI2DSprite sprite = go.GetComponent<UI2DSprite>();
		Sprite shown = renderer != null ? renderer.sprite : sprite != null ? sprite.sprite2D : null;
		return label != null ? label.text : mesh != null ? mesh.text : shown != null ? shown.name : null;
	}

	static string ParentOf(string path)
	{
		return path.Contains('/') ? path.Substring(0, path.LastIndexOf('/')) : null;
	}

	public void Print()
	{
		Dictionary<string, string> now = new Dictionary<string, string>();
		foreach (GameObject go in Host.Active()) now[PathOf(go)] = TextOf(go);
		bool newScene = Application.loadedLevelName != lastLevel;
		foreach (KeyValuePair<string, string> item in now)
		{
			string parent = ParentOf(item.Key);
			bool shown = !last.ContainsKey(item.Key);
			if (shown && (newScene || parent == null || last.ContainsKey(parent))) Console.WriteLine("  shown: " + item.Key);
			if (!string.IsNullOrEmpty(item.Value) && (shown || last[item.Key] != item.Value)) Console.WriteLine("  " + item.Key + ": " + item.Value);
		}
		if (!newScene)
			foreach (string gone in last.Keys.Where(k => !now.ContainsKey(k)))
			{
				string parent = ParentOf(gone);
				if (parent == null || now.ContainsKey(parent)) Console.WriteLine("  hidden: " + gone);
			}
		last = now;
		lastLevel = Application.loadedLevelName;
		Scenes.PrintPlay();
	}
}
