/*
 * Immediate-mode overlay: while showDialog is set, OnGUI draws a gray band over the middle third
 * of the screen with message centred on it in white.
 */
using System;
using UnityEngine;

[Serializable]
public class RetryDialogScript : MonoBehaviour
{
	public bool showDialog;

	public Font label_font;

	public string message;

	[NonSerialized]
	private static Texture2D _staticRectTexture;

	[NonSerialized]
	private static GUIStyle _staticRectStyle;

	[NonSerialized]
	private static GUIStyle _staticLabelStyle;

	/// <summary>
	/// Fills position with a solid colour by repainting one shared 1x1 texture; Apply uploads the
	/// pixel before the box is drawn. The statics are shared by all instances.
	/// </summary>
	public static void GUIDrawRect(Rect position, Color color)
	{
		if (_staticRectTexture == null)
		{
			_staticRectTexture = new Texture2D(1, 1);
		}
		if (_staticRectStyle == null)
		{
			_staticRectStyle = new GUIStyle();
		}
		_staticRectTexture.SetPixel(0, 0, color);
		_staticRectTexture.Apply();
		_staticRectStyle.normal.background = _staticRectTexture;
		GUI.Box(position, GUIContent.none, _staticRectStyle);
	}

	public virtual void Start()
	{
	}

	public virtual void OnGUI()
	{
		if (!showDialog)
		{
			return;
		}
		Rect rect = default(Rect);
		rect.Set(0f, Screen.height / 3, Screen.width, Screen.height / 3);
		GUIDrawRect(rect, Color.gray);
		if (_staticLabelStyle == null)
		{
			_staticLabelStyle = new GUIStyle();
		}
		Rect position = default(Rect);
		position.Set(0f, Screen.height / 3, Screen.width, Screen.height / 3);
		_staticLabelStyle.font = label_font;
		// At a 900-pixel height the band spans y 300 to 600 and the text is 45 pixels.
		_staticLabelStyle.fontSize = Screen.height / 20;
		_staticLabelStyle.normal.textColor = Color.white;
		_staticLabelStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label(position, message, _staticLabelStyle);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
