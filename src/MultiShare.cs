/*
 * Builds the level-cleared share screen. Start reads the level index stored in PlayerPrefs, loads
 * and centres the share and next button textures, and sizes the labels and fills them from
 * localized strings. It then lays out the buttons and labels in normalized screen coordinates.
 * Update hit-tests finished touches against the GUI layer and sends OnTouchHandler to the element
 * hit, whose button scripts call back into Share or Skip. Both callbacks log an analytics event
 * tagged with the level index read in Start, so Start must have run first.
 */
using System;
using UnityEngine;

[Serializable]
public class MultiShare : MonoBehaviour
{
	public Defines defines;

	public GoogleAnalyticsV4 googleAnalytics;

	public GameObject shareObject;

	public GameObject congratsLabel;

	public GameObject levelLabel;

	public GameObject clearedLabel;

	public GameObject shareLabel;

	public GameObject winLabel;

	public GameObject nextLabel;

	public GameObject shareButton;

	public GameObject nextButton;

	public Font font;

	/// <summary>
	/// Font sizes in pixels, computed in Start as fractions of the screen height.
	/// </summary>
	private int congratsSize;

	private int titleSize;

	private int subtitleSize;

	private int numberSize;

	/// <summary>
	/// Read once in Start from PlayerPrefs, with 10 when the key is absent, and reused as the
	/// analytics label suffix in Share and Skip.
	/// </summary>
	private int levelIndex;

	public virtual void Start()
	{
		levelIndex = PlayerPrefs.GetInt("SHARE_SCREEN_LEVEL_INDEX", 10);
		googleAnalytics.LogEvent("ShareScreen", "Show", "blevel0" + levelIndex, 0L);
		int shareWidth = 0;
		// Only the texture differs between the branches. Each one sizes the pixel inset to the
		// texture and offsets it by half its size so the transform position marks the button
		// centre; for example, a 120x80 texture gives an inset of (-60, -40, 120, 80). shareWidth
		// keeps the width for the layout below.
		if (Application.platform == RuntimePlatform.Android)
		{
			GUITexture shareGui = shareButton.GetComponent(typeof(GUITexture)) as GUITexture;
			Texture shareTexture = AssetLoader.LoadTexture("share_android");
			
			shareGui.GetComponent<GUITexture>().texture = shareTexture;
			
			int width = shareTexture.width;
			Rect widthInset = shareGui.GetComponent<GUITexture>().pixelInset;
			widthInset.width = width;
			shareGui.GetComponent<GUITexture>().pixelInset = widthInset;
			
			int height = shareTexture.height;
			Rect heightInset = shareGui.GetComponent<GUITexture>().pixelInset;
			heightInset.height = height;
			shareGui.GetComponent<GUITexture>().pixelInset = heightInset;
			
			int offsetX = -shareTexture.width / 2;
			Rect xInset = shareGui.GetComponent<GUITexture>().pixelInset;
			xInset.x = offsetX;
			shareGui.GetComponent<GUITexture>().pixelInset = xInset;
			
			int offsetY = -shareTexture.height / 2;
			Rect yInset = shareGui.GetComponent<GUITexture>().pixelInset;
			yInset.y = offsetY;
			shareGui.GetComponent<GUITexture>().pixelInset = yInset;
			
			shareWidth = shareTexture.width;
		}
		else
		{
			GUITexture shareGui = shareButton.GetComponent(typeof(GUITexture)) as GUITexture;
			Texture shareTexture = AssetLoader.LoadTexture("share_ios");
			shareGui.GetComponent<GUITexture>().texture = shareTexture;
			int width = shareTexture.width;
			Rect widthInset = shareGui.GetComponent<GUITexture>().pixelInset;
			widthInset.width = width;
			shareGui.GetComponent<GUITexture>().pixelInset = widthInset;
			
			int height = shareTexture.height;
			Rect heightInset = shareGui.GetComponent<GUITexture>().pixelInset;
			heightInset.height = height;
			shareGui.GetComponent<GUITexture>().pixelInset = heightInset;
			
			int offsetX = -shareTexture.width / 2;
			Rect xInset = shareGui.GetComponent<GUITexture>().pixelInset;
			xInset.x = offsetX;
			shareGui.GetComponent<GUITexture>().pixelInset = xInset;
			
			int offsetY = -shareTexture.height / 2;
			Rect yInset = shareGui.GetComponent<GUITexture>().pixelInset;
			yInset.y = offsetY;
			shareGui.GetComponent<GUITexture>().pixelInset = yInset;
			
			shareWidth = shareTexture.width;
		}
		// Same centring for the next button; nextWidth keeps its width for the right-edge layout.
		GUITexture nextGui = nextButton.GetComponent(typeof(GUITexture)) as GUITexture;
		Texture nextTexture = AssetLoader.LoadTexture("ui_next");
		nextGui.GetComponent<GUITexture>().texture = nextTexture;
		int nextTextureWidth = nextTexture.width;
		Rect nextWidthInset = nextGui.GetComponent<GUITexture>().pixelInset;
		nextWidthInset.width = nextTextureWidth;
		nextGui.GetComponent<GUITexture>().pixelInset = nextWidthInset;
		int nextTextureHeight = nextTexture.height;
		Rect nextHeightInset = nextGui.GetComponent<GUITexture>().pixelInset;
		nextHeightInset.height = nextTextureHeight;
		nextGui.GetComponent<GUITexture>().pixelInset = nextHeightInset;
		int nextOffsetX = -nextTexture.width / 2;
		Rect nextXInset = nextGui.GetComponent<GUITexture>().pixelInset;
		nextXInset.x = nextOffsetX;
		nextGui.GetComponent<GUITexture>().pixelInset = nextXInset;
		int nextOffsetY = -nextTexture.height / 2;
		Rect nextYInset = nextGui.GetComponent<GUITexture>().pixelInset;
		nextYInset.y = nextOffsetY;
		nextGui.GetComponent<GUITexture>().pixelInset = nextYInset;
		int nextWidth = nextTexture.width;
		// At a 1080-pixel screen height these give 54, 67, 45 and 154 pixels.
		congratsSize = Screen.height / 20;
		titleSize = Screen.height / 16;
		subtitleSize = Screen.height / 24;
		numberSize = Screen.height / 7;
		congratsLabel.GetComponent<GUIText>().fontSize = congratsSize;
		shareLabel.GetComponent<GUIText>().fontSize = titleSize;
		winLabel.GetComponent<GUIText>().fontSize = subtitleSize;
		clearedLabel.GetComponent<GUIText>().fontSize = subtitleSize;
		nextLabel.GetComponent<GUIText>().fontSize = subtitleSize;
		levelLabel.GetComponent<GUIText>().fontSize = numberSize;
		congratsLabel.GetComponent<GUIText>().text = defines.__(StringId.CONGRATS);
		shareLabel.GetComponent<GUIText>().text = defines.__(StringId.SHARE_FRIEND);
		winLabel.GetComponent<GUIText>().text = defines.__(StringId.WIN_LABEL);
		clearedLabel.GetComponent<GUIText>().text = defines.__(StringId.CLEARED);
		nextLabel.GetComponent<GUIText>().text = defines.__(StringId.NEXT_LEVEL);
		levelLabel.GetComponent<GUIText>().text = string.Empty + levelIndex;
		// shareWidth / 10 is integer division before the cast, so a 125-pixel button gives a gap
		// of 12.
		float gap = (float)(shareWidth / 10);
		float textWidth = (float)WidthOfText(defines.__(StringId.SHARE_FRIEND), titleSize);
		// The share button centre goes where the title would start if it were centred: on a
		// 1920-wide screen with a 600-pixel title, shareLeft is 660 and shareX is 0.34375.
		float shareLeft = ((float)Screen.width - textWidth) / 2f;
		float shareX = shareLeft / (float)Screen.width;
		Vector3 shareButtonPosition = shareButton.transform.position;
		shareButtonPosition.x = shareX;
		shareButton.transform.position = shareButtonPosition;
		// Labels start half a button plus one gap right of the button centre; with a 120-pixel
		// button and a gap of 12 that adds 72/1920 = 0.0375, giving 0.38125.
		float labelX = shareX + ((float)(shareWidth / 2) + gap) / (float)Screen.width;
		Vector3 shareLabelPosition = shareLabel.transform.position;
		shareLabelPosition.x = labelX;
		shareLabel.transform.position = shareLabelPosition;
		Vector3 winLabelPosition = winLabel.transform.position;
		winLabelPosition.x = labelX;
		winLabel.transform.position = winLabelPosition;
		// The next button centre sits half its width plus four gaps in from the right edge, e.g. 1
		// - (50 + 48) / 1920 for a 100-pixel button.
		float nextButtonX = 1f - ((float)(nextWidth / 2) + 4f * gap) / (float)Screen.width;
		Vector3 nextButtonPosition = nextButton.transform.position;
		nextButtonPosition.x = nextButtonX;
		nextButton.transform.position = nextButtonPosition;
		// Subtracting the full width instead of half puts the next label at the x of the button's
		// left edge.
		float nextLabelX = 1f - ((float)nextWidth + 4f * gap) / (float)Screen.width;
		Vector3 nextLabelPosition = nextLabel.transform.position;
		nextLabelPosition.x = nextLabelX;
		nextLabel.transform.position = nextLabelPosition;
		// When the stored flag is 1 the reward line is blanked and the title alone moves to the
		// vertical middle.
		int creditsGiven = PlayerPrefs.GetInt("SHARE_CREDITS_GIVEN", 0);
		if (creditsGiven == 1)
		{
			winLabel.GetComponent<GUIText>().text = string.Empty;
			Vector3 centeredPosition = shareLabel.transform.position;
			centeredPosition.y = 0.5f;
			shareLabel.transform.position = centeredPosition;
		}
	}

	/// <summary>
	/// Returns the pixel width of message at the given size as the sum of each character's advance,
	/// with no kerning; an empty message gives 0. RequestCharactersInTexture must run first so that
	/// GetCharacterInfo finds the glyphs at that size.
	/// </summary>
	public virtual int WidthOfText(string message, int _fontSize)
	{
		int totalWidth = 0;
		CharacterInfo characterInfo = default(CharacterInfo);
		font.RequestCharactersInTexture(message, _fontSize);
		
		for (int i = 0; i < message.Length; i++)
		{
			font.GetCharacterInfo(message[i], out characterInfo, _fontSize);
			totalWidth += characterInfo.advance;
		}
		return totalWidth;
	}

	/// <summary>
	/// Reached through MultiShareButton; logs the start, then sends DoShare by name to the
	/// components on shareObject.
	/// </summary>
	public virtual void Share()
	{
		Debug.Log("Share Clicked");
		googleAnalytics.LogEvent("ShareScreen", "ShareStart", "blevel0" + levelIndex, 0L);
		shareObject.SendMessage("DoShare");
	}

	/// <summary>
	/// Reached through ShareNextButton; logs the skip and loads the mobile menu scene.
	/// </summary>
	public virtual void Skip()
	{
		googleAnalytics.LogEvent("ShareScreen", "ShareSkip", "blevel0" + levelIndex, 0L);
		Application.LoadLevel("menu_mobile");
	}

	/// <summary>
	/// Only touches in the Ended phase count. The first one that hits a GUI element gets
	/// OnTouchHandler and the loop breaks, so at most one handler runs per frame.
	/// </summary>
	public virtual void Update()
	{
		GUILayer guiLayer = Camera.main.GetComponent(typeof(GUILayer)) as GUILayer;
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase.Equals(TouchPhase.Ended))
			{
				GUIElement hitElement = guiLayer.HitTest(Input.GetTouch(i).position);
				if (hitElement)
				{
					Debug.Log("Calling OnTouchHandler for" + hitElement.name);
					hitElement.SendMessage("OnTouchHandler");
					break;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
