// Stand-in for the Unity engine (UnityEngine): the components that the scripts use. Nothing is
// rendered or played; each component keeps its state and says it in ToString for the host's show.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;

		public Material material = new Material();

		public override string ToString()
		{
			return "SpriteRenderer " + sprite?.name + " " + material.color;
		}
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		public RuntimeAnimatorController runtimeAnimatorController;

		/// <summary>The triggers set so far, by name.</summary>
		public readonly List<string> triggers = new List<string>();

		/// <summary>A hash of the name (FNV-1a), the same on every run.</summary>
		public static int StringToHash(string name)
		{
			uint hash = 2166136261;
			foreach (char c in name) hash = (hash ^ c) * 16777619;
			names[(int)hash] = name;
			return (int)hash;
		}

		public void SetTrigger(int id)
		{
			triggers.Add(names[id]);
		}

		public override string ToString()
		{
			return "Animator " + runtimeAnimatorController?.name + " triggers [" + string.Join(",", triggers) + "]";
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public AudioClip clip;

		public bool isPlaying;

		public void Play()
		{
			isPlaying = clip != null;
		}

		public override string ToString()
		{
			return "AudioSource " + clip?.name + " volume " + volume + (isPlaying ? " playing" : string.Empty);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The first live camera.</summary>
		public static Camera main
		{
			get { return PlayerLoop.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public override string ToString()
		{
			return "Camera size " + orthographicSize;
		}
	}

	public class GUILayer : Behaviour
	{
		/// <summary>The enabled GUI element whose screen rectangle holds the point, highest z first.</summary>
		public GUIElement HitTest(Vector3 screenPosition)
		{
			return Enumerable.Reverse(PlayerLoop.objects).SelectMany(o => o.Components).OfType<GUIElement>()
				.Where(e => e.enabled && e.GetScreenRect().Contains(screenPosition))
				.OrderByDescending(e => e.transform.position.z).FirstOrDefault();
		}

		public override string ToString()
		{
			return "GUILayer";
		}
	}

	public abstract class GUIElement : Behaviour
	{
		public abstract Rect GetScreenRect();
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum TextAlignment { Left, Center, Right }

	/// <summary>Text placed at a viewport position (0..1), sized with its font.</summary>
	public class GUIText : GUIElement
	{
		public string text = string.Empty;

		public Font font;

		public int fontSize;

		public Color color = Color.white;

		public TextAnchor anchor = TextAnchor.UpperLeft;

		public TextAlignment alignment = TextAlignment.Left;

		public override Rect GetScreenRect()
		{
			string[] lines = text.Split('\n');
			float width = lines.Max(l => l.Length) * Font.Advance(fontSize);
			float height = lines.Length * fontSize;
			int column = (int)anchor % 3, row = (int)anchor / 3;
			return new Rect(transform.position.x * Screen.width - width * column / 2f, transform.position.y * Screen.height - height * (2 - row) / 2f, width, height);
		}

		public override string ToString()
		{
			return "GUIText \"" + text.Replace("\n", "\\n") + "\" size " + fontSize + " " + color + " " + anchor + " " + GetScreenRect() + (enabled ? string.Empty : " disabled");
		}
	}

	/// <summary>A texture at a viewport position (0..1), offset and sized by pixelInset.</summary>
	public class GUITexture : GUIElement
	{
		public Texture texture;

		public Rect pixelInset;

		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public override Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public override string ToString()
		{
			return "GUITexture " + texture?.name + " " + color + " " + GetScreenRect() + (enabled ? string.Empty : " disabled");
		}
	}
}
