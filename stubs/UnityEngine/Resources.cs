// Stand-in for the Unity engine (UnityEngine): Resources and the assets it loads from
// Application.dataPath/Resources. A .png gives a Texture2D or a Sprite of the size in its header,
// a .controller gives a RuntimeAnimatorController, and any other file gives a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>The asset of that type at the path (no extension), or null when there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
			return Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Select(f => Asset(f, systemTypeInstance)).FirstOrDefault(a => a != null) : null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(Application.dataPath, "Resources", path);
			return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(f => Asset(f, systemTypeInstance)).Where(a => a != null).ToArray() : new Object[0];
		}

		static Object Asset(string file, Type type)
		{
			string extension = Path.GetExtension(file);
			Object asset = null;
			if (extension == ".png" && (type == typeof(Texture2D) || type == typeof(Sprite)))
			{
				byte[] header = File.ReadAllBytes(file);
				int width = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
				int height = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
				asset = type == typeof(Sprite) ? new Sprite { rect = new Rect(0, 0, width, height) } : new Texture2D(width, height);
			}
			else if (extension == ".controller" && type == typeof(RuntimeAnimatorController))
			{
				asset = new RuntimeAnimatorController();
			}
			else if (extension != ".png" && extension != ".controller" && type == typeof(TextAsset))
			{
				asset = new TextAsset { text = File.ReadAllText(file) };
			}
			if (asset != null) asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
		public int width;

		public int height;
	}

	/// <summary>Pixels set on the CPU side are used in drawing once Apply uploads them.</summary>
	public class Texture2D : Texture
	{
		readonly Color[] pixels;

		internal readonly Color[] uploaded;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			uploaded = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}

		public void Apply()
		{
			pixels.CopyTo(uploaded, 0);
		}
	}

	public class Sprite : Object
	{
		public Rect rect;
	}

	/// <summary>Every glyph advances a fixed share of the size; glyphs must be requested first.</summary>
	public class Font : Object
	{
		readonly HashSet<(char, int)> requested = new HashSet<(char, int)>();

		internal static int Advance(int size)
		{
			return size / 2;
		}

		public void RequestCharactersInTexture(string characters, int size)
		{
			foreach (char c in characters) requested.Add((c, size));
		}

		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
		{
			bool found = requested.Contains((ch, size));
			info = new CharacterInfo { advance = found ? Advance(size) : 0 };
			return found;
		}
	}

	public struct CharacterInfo
	{
		public int advance;
	}
}
