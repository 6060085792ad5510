/*
 * Drives the end_screen and share_screen scenes. Each test seeds PlayerPrefs, loads a scene and
 * runs one frame before reading labels, then taps objects or sends messages. It checks texts,
 * pixel layout, the scene loaded next with its CurrentLevel, and the analytics lines in log.
 */
using UnityEngine;
using Xunit;

public class EndAndShareTests : Play
{
	static string Text(GameObject label)
	{
		return label.GetComponent<GUIText>().text;
	}

	[Fact]
	public void EndScreenShowsThePlayTimeAndThanksASharer()
	{
		PlayerPrefs.SetFloat("TotalGameTime", 3725f);
		PlayerPrefs.SetInt("CurrentLevel", 5);
		Load("end_screen");
		Frames(1);
		EndScene end = Get<EndScene>("EndScene");
		// 3725 s is 1 h 2 min 5 s: minutes are padded to two digits and seconds dropped.
		Assert.Equal("You finished this difficult game in 1h02!", Text(end.subtitleLabel));
		Assert.Equal(("Congratulations!", "Share on Facebook"), (Text(end.congratsLabel), Text(end.facebookLabel)));
		Tap(end.facebookButton);
		Assert.Equal((true, "Thank you!"), (end.dialog.showDialog, end.dialog.message));
		// The switch to play_screen at level 1 comes between frame 141 and frame 160 after the
		// tap.
		Frames(140);
		Assert.Equal("end_screen", Application.loadedLevelName);
		Frames(20);
		Assert.Equal(("play_screen", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel", 0)));
		Assert.Contains("Analytics screen: FacebookShare", log.ToString());
		Assert.Contains("Analytics event: FacebookShare / Success", log.ToString());
	}

	[Fact]
	public void PlayTimeReadsInSecondsMinutesOrHours()
	{
		// Edges of each unit: 59.9 s is cut to 59 seconds, 60 s is already "1 minutes", and 3600 s
		// gives "1h00".
		foreach ((float seconds, string shown) in new[] { (59.9f, "59 seconds"), (60f, "1 minutes"), (3599f, "59 minutes"), (3600f, "1h00") })
		{
			PlayerPrefs.SetFloat("TotalGameTime", seconds);
			Load("end_screen");
			Frames(1);
			Assert.Equal("You finished this difficult game in " + shown + "!", Text(Get<EndScene>("EndScene").subtitleLabel));
		}
	}

	[Fact]
	public void FacebookButtonIsClampedToAThirdOfTheScreenAndHoldsItsLabel()
	{
		// At 1024 px the button is 0.35 of the width, 358.4 px, and a fifth as tall; at 2048 px it
		// stops at 600 by 120.
		foreach ((int screenWidth, float width, float height) in new[] { (1024, 358.4f, 71.68f), (2048, 600f, 120f) })
		{
			Screen.width = screenWidth;
			Load("end_screen");
			Frames(1);
			Rect inset = Get<GUITexture>("FacebookButton").pixelInset;
			Assert.Equal((-width / 2, -height / 2, width, height), (inset.x, inset.y, inset.width, inset.height));
			Rect label = Get<GUIText>("FacebookLabel").GetScreenRect();
			// The label is centred on the button and moved right by 5% of its width: at 1024 px,
			// 332.8 + 17.92 + (358.4 − label width) / 2.
			Assert.Equal(screenWidth / 2 - width / 2 + 0.05f * width + (width - label.width) / 2, label.x, 2);
		}
	}

	[Fact]
	public void CancelledShareGoesBackToLevelOne()
	{
		PlayerPrefs.SetInt("CurrentLevel", 5);
		Load("end_screen");
		Frames(1);
		GameObject.Find("EndScene").SendMessage("ShareCancelled");
		// A cancel leaves sooner than a share, between frames 51 and 70.
		Frames(50);
		Assert.Equal("end_screen", Application.loadedLevelName);
		Frames(20);
		Assert.Equal(("play_screen", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel", 0)));
		Assert.Contains("Analytics event: FacebookShare / Cancelled", log.ToString());
	}

	[Fact]
	public void SkipLabelTapStartsTheGameAtLevelOne()
	{
		PlayerPrefs.SetInt("CurrentLevel", 4);
		Load("end_screen");
		Frames(1);
		Tap(GameObject.Find("SkipLabel"));
		Assert.Equal(("play_screen", 1), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel", 0)));
	}

	[Fact]
	public void ShareScreenLaysOutItsTextsAndButtonsAndRoutesTaps()
	{
		PlayerPrefs.SetInt("SHARE_SCREEN_LEVEL_INDEX", 12);
		Load("share_screen");
		Frames(1);
		MultiShare share = Get<MultiShare>("MultiShare");
		Assert.Equal(("12", "Share with a friend", "and win 2 free help credits", "Next level"), (Text(share.levelLabel), Text(share.shareLabel), Text(share.winLabel), Text(share.nextLabel)));
		Assert.Equal((109, 48, 38), (share.levelLabel.GetComponent<GUIText>().fontSize, share.shareLabel.GetComponent<GUIText>().fontSize, share.congratsLabel.GetComponent<GUIText>().fontSize));
		// 88 px share art, a gap of 8 px and 456 px of share text on 1024 px; the next art is 80 px.
		Assert.Equal(284f / 1024, share.shareButton.transform.position.x, 4);
		Assert.Equal(336f / 1024, share.shareLabel.transform.position.x, 4);
		Assert.Equal(1 - 72f / 1024, share.nextButton.transform.position.x, 4);
		Assert.Equal(1 - 112f / 1024, share.nextLabel.transform.position.x, 4);
		Tap(share.shareButton);
		Assert.Contains("Analytics event: ShareScreen / ShareStart / blevel012", log.ToString());
		Assert.Contains("share sheet from ShareObject", log.ToString());
		Tap(share.nextButton);
		Assert.Contains("Analytics event: ShareScreen / ShareSkip / blevel012", log.ToString());
		Assert.Equal("menu_mobile", Application.loadedLevelName);
	}

	[Fact]
	public void GivenCreditsBlankTheWinLineAndCentreTheShareLabel()
	{
		PlayerPrefs.SetInt("SHARE_CREDITS_GIVEN", 1);
		Load("share_screen");
		Frames(1);
		MultiShare share = Get<MultiShare>("MultiShare");
		// The share line moves from the 0.45 that Scenes gives it to the middle.
		Assert.Equal((string.Empty, 0.5f), (Text(share.winLabel), share.shareLabel.transform.position.y));
	}
}
