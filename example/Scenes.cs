/*
 * Builds the objects of one scene from its name. Build always creates a Main Camera first, then
 * that scene's objects; any other name, such as menu_pc or menu_mobile, gets only the camera.
 * Create makes a named object and adds components in the listed order. Create<T> adds T after them
 * and returns it, and Label adds a GUIText at a screen position with an anchor. Each scene method
 * then fills the scripts' public fields with the objects and values they need, including the one
 * shared Font; in PlayScreen this happens only once every object exists.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part of each scene: its objects, named as the scripts look them up, with their
/// components and public fields set as the scene would set them. Objects are created in the
/// order their Start must run.
/// </summary>
public static class Scenes
{
	static readonly Font font = new Font { name = "Arial" };

	public static void Build(string scene)
	{
		Console.WriteLine("scene: " + scene);
		Create("Main Camera", typeof(Camera), typeof(GUILayer));
		switch (scene)
		{
			case "splash":
				Create("Splash", typeof(SpriteRenderer), typeof(Animator), typeof(SplashScript));
				break;
			case "menu_root":
				Create("RootMenu", typeof(RootMenuScript));
				break;
			case "play_screen":
				PlayScreen();
				break;
			case "end_screen":
				EndScreen();
				break;
			case "share_screen":
				ShareScreen();
				break;
		}
	}

	static GameObject Create(string name, params Type[] components)
	{
		GameObject gameObject = new GameObject(name);
		foreach (Type type in components) gameObject.AddComponent(type);
		return gameObject;
	}

	static T Create<T>(string name, params Type[] components) where T : Component
	{
		return (T)Create(name, components).AddComponent(typeof(T));
	}

	static GameObject Label(string name, float x, float y, TextAnchor anchor)
	{
		GameObject label = Create(name, typeof(GUIText));
		// x and y are screen fractions, 0.5 being the middle.
		label.transform.position = new Vector3(x, y, 1f);
		label.GetComponent<GUIText>().anchor = anchor;
		return label;
	}

	static void PlayScreen()
	{
		Defines defines = Create<Defines>("Defines");
		GameObject ball = Create("Ball");
		GameObject square = Create("Square");
		ReloadScript reload = Create<ReloadScript>("Reload", typeof(GUITexture), typeof(AudioSource));
		GameObject whiteScreen = Create("WhiteScreen", typeof(GUITexture));
		// The inset is taken from Screen.width and Screen.height when the scene is built, so a
		// later screen command does not resize it until the next load.
		whiteScreen.transform.position = new Vector3(0f, 0f, 10f);
		whiteScreen.GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		CounterScript counter = Create<CounterScript>("Counter", typeof(GUIText));
		Create("CounterTotal", typeof(GUIText));
		ForwardScript forward = Create<ForwardScript>("Forward", typeof(GUITexture));
		Globals globals = Create<Globals>("Globals");
		BonusBehavior bonus = Create<BonusBehavior>("Bonus", typeof(SpriteRenderer), typeof(Animator));
		Create<ObjSelector>("Selector");
		Create<SaveMovesScript>("SaveMoves").globals = globals;
		Create<RetryDialogScript>("Dialog").label_font = font;
		Create<ShareService>("MSO");
		// Wired after all creations because Globals, Counter and Forward are created after Reload,
		// which must stay ahead of them in Start order.
		reload.globals = globals;
		reload.defines = defines;
		reload.whiteScreen = whiteScreen;
		reload.audioClip = new AudioClip { name = "reload" };
		counter.defines = defines;
		counter.numberFont = font;
		forward.globals = globals;
		forward.defines = defines;
		globals.defines = defines;
		globals.counter = counter;
		globals.ball = ball;
		globals.square = square;
		// The bonus label shows this number as the text "2".
		bonus.bonusNumber = 2;
		bonus.font = font;
	}

	static void EndScreen()
	{
		EndScene end = Create<EndScene>("EndScene");
		end.defines = Create<Defines>("Defines");
		end.dialog = Create<RetryDialogScript>("Dialog");
		end.dialog.label_font = font;
		end.googleAnalytics = Create<GoogleAnalyticsV4>("GoogleAnalytics");
		end.facebookButton = Create("FacebookButton", typeof(GUITexture), typeof(ShareService));
		// The button's ShareService gets the EndScene's own object as its listener.
		end.facebookButton.GetComponent<ShareService>().listener = end.gameObject;
		end.facebookLabel = Create("FacebookLabel");
		end.facebookLabel.transform.position = new Vector3(0f, 0f, 1f);
		end.skipLabel = Create("SkipLabel", typeof(SkipLabel));
		end.font = font;
	}

	static void ShareScreen()
	{
		MultiShare share = Create<MultiShare>("MultiShare");
		share.defines = Create<Defines>("Defines");
		share.googleAnalytics = Create<GoogleAnalyticsV4>("GoogleAnalytics");
		share.shareObject = Create("ShareObject", typeof(ShareService));
		// Congrats, level and cleared lines are centred; share and win lines are anchored left and
		// the next line right.
		share.congratsLabel = Label("CongratsLabel", 0.5f, 0.92f, TextAnchor.MiddleCenter);
		share.levelLabel = Label("LevelLabel", 0.5f, 0.77f, TextAnchor.MiddleCenter);
		share.clearedLabel = Label("ClearedLabel", 0.5f, 0.63f, TextAnchor.MiddleCenter);
		share.shareLabel = Label("ShareLabel", 0f, 0.45f, TextAnchor.MiddleLeft);
		share.winLabel = Label("WinLabel", 0f, 0.37f, TextAnchor.MiddleLeft);
		share.nextLabel = Label("NextLabel", 0f, 0.12f, TextAnchor.MiddleRight);
		share.shareButton = Create("ShareButton", typeof(GUITexture));
		share.shareButton.transform.position = new Vector3(0f, 0.41f, 0f);
		// The button scripts are added by hand, not through Create<T>, because the fields hold the
		// button objects; each script then gets share at the end.
		share.shareButton.AddComponent(typeof(MultiShareButton));
		share.nextButton = Create("NextButton", typeof(GUITexture));
		share.nextButton.transform.position = new Vector3(0f, 0.12f, 0f);
		share.nextButton.AddComponent(typeof(ShareNextButton));
		share.shareButton.GetComponent<MultiShareButton>().multiShare = share;
		share.nextButton.GetComponent<ShareNextButton>().multiShare = share;
		share.font = font;
	}
}
