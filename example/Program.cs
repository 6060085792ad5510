// The start: the host's part of the engine's player. It loads "splash", then reads commands from
// standard input, one a line (see README.md), and builds each scene that a script loads (Scenes).
using System;
using UnityEngine;

// Set before the first Load below, so splash too is built by Scenes.Build.
PlayerLoop.sceneBuilder = Scenes.Build;
Application.LoadLevel("splash");
PlayerLoop.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Repeated spaces leave no empty words; a blank line gives none and is skipped.
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		if (words.Length > 0) Run(words);
	}
	catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
	{
		// Only bad numbers, unknown enum names and missing words land here; other exceptions end
		// the loop. Steps already done stay done: "screen 800" sets the width, then fails on the
		// height.
		Console.WriteLine("cannot read: " + line);
	}
}

static void Run(string[] words)
{
	switch (words[0])
	{
		case "screen":
			Screen.width = int.Parse(words[1]);
			Screen.height = int.Parse(words[2]);
			break;
		case "platform":
			Application.platform = Enum.Parse<RuntimePlatform>(words[1]);
			break;
		case "language":
			Application.systemLanguage = Enum.Parse<SystemLanguage>(words[1]);
			break;
		case "pref":
			// "3" is stored as an int, "0.5" as a float, and "1e3", which has no dot, as a string.
			if (int.TryParse(words[2], out int i)) PlayerPrefs.SetInt(words[1], i);
			else if (words[2].Contains('.') && float.TryParse(words[2], out float f)) PlayerPrefs.SetFloat(words[1], f);
			else PlayerPrefs.SetString(words[1], words[2]);
			break;
		case "load":
			Application.LoadLevel(words[1]);
			PlayerLoop.Load();
			break;
		case "frames":
			// Frames default to 1/60 s; a count of zero or less runs none.
			float seconds = words.Length > 2 ? float.Parse(words[2]) : 1f / 60f;
			for (int n = int.Parse(words[1]); n > 0; n--) PlayerLoop.Frame(seconds);
			break;
		case "tap":
			PlayerLoop.Tap(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "click":
			// An unknown name makes Find print a note and return null, so nothing is sent.
			Find(words[1])?.SendMessage("OnMouseDown");
			break;
		case "send":
			Find(words[1])?.SendMessage(words[2], words.Length > 3 ? words[3] : null);
			break;
		case "show":
			Console.WriteLine("scene " + Application.loadedLevelName);
			foreach (GameObject o in PlayerLoop.objects) Console.WriteLine("  " + o);
			foreach (string drawn in GUI.drawn) Console.WriteLine("  drawn: " + drawn);
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
	}
}

static GameObject Find(string name)
{
	GameObject found = GameObject.Find(name);
	if (found == null) Console.WriteLine("no object named " + name);
	return found;
}
