using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new player for each test, its scenes built by the start's own Scenes, its log captured.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		PlayerLoop.Reset();
		PlayerLoop.sceneBuilder = Scenes.Build;
		Console.SetOut(log);
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		PlayerLoop.Load();
	}

	protected static void Frames(int count, float seconds = 1f / 60f)
	{
		for (; count > 0; count--) PlayerLoop.Frame(seconds);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static void Tap(GameObject button)
	{
		Rect rect = button.GetComponent<GUIElement>().GetScreenRect();
		PlayerLoop.Tap(rect.x + 1f, rect.y + 1f);
		Frames(1);
	}
}
