using System;
using UnityEngine;

/// <summary>
/// Loads the art from Resources, one folder for each kind: Textures, Sprites and Animators.
/// </summary>
[Serializable]
public class AssetLoader
{
	/// <summary>
	/// Share of the screen height that the board takes, after the 1% margin.
	/// </summary>
	public static float boardRatio = 0.8f;

	public static Texture LoadTexture(string name)
	{
		return (Texture)Resources.Load("Textures/" + name, typeof(Texture2D));
	}

	public static Sprite LoadSprite(string name)
	{
		return (Sprite)Resources.Load("Sprites/" + name, typeof(Sprite));
	}

	public static RuntimeAnimatorController LoadAnimationController(string name)
	{
		return (RuntimeAnimatorController)Resources.Load("Animators/" + name, typeof(RuntimeAnimatorController));
	}
}
