/*
 * Reload button. Start sizes and places its texture in the margin left of the board. A touch plays
 * a sound, starts a white full-screen flash and asks Globals to reload the level. Update drives
 * the flash while the flashing flag is set, and the flash ends itself once the overlay is mostly
 * opaque.
 */
using System;
using UnityEngine;

[Serializable]
public class ReloadScript : MonoBehaviour
{
	public Globals globals;

	public Defines defines;

	public bool flashing;

	public GameObject whiteScreen;

	public AudioClip audioClip;

	public virtual void Start()
	{
		GUITexture component = gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		Texture texture = AssetLoader.LoadTexture("ui_reload");
		component.GetComponent<GUITexture>().texture = texture;
		
		int width = texture.width;
		Rect widthInset = component.GetComponent<GUITexture>().pixelInset;
		widthInset.width = width;
		component.GetComponent<GUITexture>().pixelInset = widthInset;
		
		int height = texture.height;
		Rect heightInset = component.GetComponent<GUITexture>().pixelInset;
		heightInset.height = height;
		component.GetComponent<GUITexture>().pixelInset = heightInset;
		
		// The button is centred in the free margin beside the board, and its top edge is inset by
		// the same normalized amount. With a 1920x1080 screen, a 1200-wide board and a 100x100
		// texture, sideMargin is 360, leftOffset is 130, x is about 0.068 and y = 1 - 0.068 -
		// 0.093, about 0.84.
		float screenWidth = Screen.width;
		float sideMargin = (screenWidth - defines.GetBoardWidth()) / 2f;
		float leftOffset = (sideMargin - texture.width) / 2f;
		float relativeX = leftOffset / screenWidth;
		float relativeHeight = texture.height;
		relativeHeight /= Screen.height;
		Vector3 position = gameObject.transform.position;
		position.x = relativeX;
		gameObject.transform.position = position;
		float relativeY = 1f - relativeX - relativeHeight;
		position = gameObject.transform.position;
		position.y = relativeY;
		gameObject.transform.position = position;
		gameObject.GetComponent<AudioSource>().volume = 0.75f;
		whiteScreen.GetComponent<GUITexture>().enabled = false;
	}

	public virtual void Update()
	{
		if (flashing)
		{
			Flash();
		}
	}

	/// <summary>
	/// Moves the overlay colour 5 * deltaTime of the way to white each frame; at 60 fps, alpha
	/// starting from 0 passes 0.7 after about 14 frames.
	/// </summary>
	public virtual void UpdateColor()
	{
		whiteScreen.GetComponent<GUITexture>().color = Color.Lerp(whiteScreen.GetComponent<GUITexture>().color, Color.white, 5f * Time.deltaTime);
	}

	public virtual void Flash()
	{
		UpdateColor();
		if (!(whiteScreen.GetComponent<GUITexture>().color.a < 0.7f))
		{
			whiteScreen.GetComponent<GUITexture>().color = Color.white;
			whiteScreen.GetComponent<GUITexture>().enabled = false;
			flashing = false;
		}
	}

	/// <summary>
	/// Starts the overlay fully transparent and enabled; Flash then raises it each frame until it
	/// disables itself.
	/// </summary>
	public virtual void StartFlash()
	{
		whiteScreen.GetComponent<GUITexture>().color = Color.clear;
		Color color = whiteScreen.GetComponent<GUITexture>().color;
		color.a = 0;
		whiteScreen.GetComponent<GUITexture>().color = color;
		whiteScreen.GetComponent<GUITexture>().enabled = true;
		flashing = true;
	}

	public virtual void Reload()
	{
		// Ignored while Globals reports an animation in progress, so no sound, flash or reload
		// happens then.
		if (!globals.animating)
		{
			gameObject.GetComponent<AudioSource>().clip = audioClip;
			gameObject.GetComponent<AudioSource>().Play();
			StartFlash();
			globals.ReloadLevel();
		}
	}

	public virtual void OnTouchHandler()
	{
		Reload();
	}

	public virtual void Main()
	{
	}
}
