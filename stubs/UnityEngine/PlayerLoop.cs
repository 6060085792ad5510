// Stand-in for the Unity engine (UnityEngine): the player's frame loop that the host drives, with
// coroutines, touches, scene loading, and the engine's static services (Application, Screen, Time,
// PlayerPrefs in memory, Debug, Mathf, Random, Input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>The host's part: builds the objects of the scene of that name.</summary>
		public static Action<string> sceneBuilder;

		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		class Coroutine
		{
			public IEnumerator routine;
			public float wait;
		}

		/// <summary>
		/// One frame: Start on new behaviours, Update on enabled ones, then the coroutines that were
		/// running before the frame, then OnGUI; the frame's touches end, and a requested scene loads.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Coroutine[] running = coroutines.ToArray();
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
			{
				foreach (MonoBehaviour behaviour in fresh)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours()) if (behaviour.enabled) Call(behaviour, "Update");
			foreach (Coroutine coroutine in running)
			{
				if (coroutines.Contains(coroutine) && (coroutine.wait -= deltaTime) <= 0f) Step(coroutine);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours()) if (behaviour.enabled) Call(behaviour, "OnGUI");
			Input.touches.Clear();
			if (Application.requestedLevel != null) Load();
		}

		/// <summary>Destroys every object and hands the requested scene to the scene builder.</summary>
		public static void Load()
		{
			string scene = Application.requestedLevel;
			Application.requestedLevel = null;
			objects.Clear();
			coroutines.Clear();
			Application.loadedLevelName = scene;
			sceneBuilder(scene);
		}

		/// <summary>A touch that ends at this pixel in the next frame.</summary>
		public static void Tap(float x, float y)
		{
			Input.touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended });
		}

		/// <summary>Back to a new player: no objects, prefs or touches, default screen and device.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			PlayerPrefs.prefs.Clear();
			Input.touches.Clear();
			GUI.drawn.Clear();
			Application.requestedLevel = null;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.systemLanguage = SystemLanguage.English;
			Screen.width = 1024;
			Screen.height = 768;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(o => o.Components).OfType<MonoBehaviour>().ToList();
		}

		static void Call(MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, Type.EmptyTypes);
			if (method != null) Call(behaviour, method, null);
		}

		internal static void Call(Component component, MethodInfo method, object[] parameters)
		{
			if (method.Invoke(component, parameters) is IEnumerator routine)
			{
				Coroutine coroutine = new Coroutine { routine = routine };
				coroutines.Add(coroutine);
				Step(coroutine);
			}
		}

		static void Step(Coroutine coroutine)
		{
			if (coroutine.routine.MoveNext())
				coroutine.wait = coroutine.routine.Current is WaitForSeconds w ? w.seconds : 0f;
			else
				coroutines.Remove(coroutine);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static string loadedLevelName = string.Empty;

		/// <summary>The program's output folder, which holds Resources.</summary>
		public static string dataPath = AppContext.BaseDirectory;

		internal static string requestedLevel;

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			requestedLevel = name;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public enum SystemLanguage { English, French, German, Spanish, Italian }

	public static class Screen
	{
		public static int width = 1024;

		public static int height = 768;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			return prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return prefs.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public struct Touch
	{
		public Vector2 position;

		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Ended }
}
