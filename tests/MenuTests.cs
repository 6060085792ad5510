/*
 * Follows the splash into the menus. The splash sprite fades in, holds, fades out and loads
 * menu_root, whose script picks end_screen, menu_mobile or menu_pc from the GameFinished pref and
 * the platform. The texts follow Application.systemLanguage.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashFadesInHoldsFadesOutThenLoadsTheMenu()
	{
		Load("splash");
		Frames(300);
		Assert.Equal("menu_pc", Application.loadedLevelName);
		Assert.Contains("scene: menu_root", log.ToString());
	}

	[Fact]
	public void SplashStepsThroughItsStates()
	{
		Load("splash");
		Frames(1, 0.1f);
		SplashScript splash = Get<SplashScript>("Splash");
		Material material = Get<SpriteRenderer>("Splash").material;
		Assert.Equal("splash", Get<SpriteRenderer>("Splash").sprite.name);
		Assert.Equal(splashTransitionState.FadeIn, splash.state);
		// One 0.1 s frame of fade-in gives alpha 0.45; two more reach 1 and switch to Wait, firing
		// Animate once.
		Assert.Equal(0.45f, material.color.a, 4);
		Frames(2, 0.1f);
		Assert.Equal((splashTransitionState.Wait, 1f), (splash.state, material.color.a));
		Assert.Equal(new[] { "Animate" }, splash.anim.triggers);
		// Wait holds through four 0.5 s frames and turns to FadeOut on the fifth. Fade-out then
		// drops alpha to 0.4 and then to 0, and menu_root loads on the frame that reaches 0.
		Frames(4, 0.5f);
		Assert.Equal(splashTransitionState.Wait, splash.state);
		Frames(1, 0.5f);
		Assert.Equal((splashTransitionState.FadeOut, 1f), (splash.state, material.color.a));
		Frames(1, 0.5f);
		Assert.Equal(0.4f, material.color.a, 4);
		Assert.Equal("splash", Application.loadedLevelName);
		Frames(1, 0.5f);
		Assert.Equal(0f, material.color.a);
		Assert.Equal("menu_root", Application.loadedLevelName);
	}

	[Fact]
	public void RootMenuPicksTheEndScreenTheMobileMenuOrThePcMenu()
	{
		Load("menu_root");
		Frames(1);
		Assert.Equal("menu_pc", Application.loadedLevelName);
		foreach (RuntimePlatform platform in new[] { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer })
		{
			Application.platform = platform;
			Load("menu_root");
			Frames(1);
			Assert.Equal("menu_mobile", Application.loadedLevelName);
		}
		// The platform is still IPhonePlayer from the loop, so GameFinished wins over a mobile
		// platform.
		PlayerPrefs.SetInt("GameFinished", 1);
		Load("menu_root");
		Frames(1);
		Assert.Equal("end_screen", Application.loadedLevelName);
	}

	[Fact]
	public void EndScreenSpeaksTheDeviceLanguage()
	{
		Application.systemLanguage = SystemLanguage.German;
		Load("end_screen");
		Frames(1);
		Assert.Equal("Ignorieren", Get<GUIText>("SkipLabel").text);
	}

	[Fact]
	public void TextsComeFromTheLanguageTableElseEnglish()
	{
		Defines defines = new Defines();
		foreach ((SystemLanguage language, string thanks) in new[] { (SystemLanguage.French, "Merci !"), (SystemLanguage.Spanish, "¡Gracias!"), (SystemLanguage.German, "Vielen Dank!"), (SystemLanguage.Italian, "Thank you!") })
		{
			Application.systemLanguage = language;
			Assert.Equal(thanks, defines.__(StringId.THANKS));
		}
		Assert.Equal("and win 2 free help credits", defines.__(StringId.WIN_LABEL));
		Assert.Equal(string.Empty, defines.__((StringId)999));
	}
}
