/*
 * Plays play_screen as Scenes builds it. Start sets CurrentLevel, loads the scene and runs one
 * frame. Each test then reads positions and texts, sends messages or taps objects. The checks
 * cover the board, level loading, hint saving, the move counter, the reload and forward buttons,
 * the bonus tile, the selector and the dialog, on a 1024 by 768 px screen.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PlayScreenTests : Play
{
	static void Start(int level = 1)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
		Load("play_screen");
		Frames(1);
	}

	[Fact]
	public void BallAndSquareStandOnTheirCellsOfTheBoard()
	{
		Start();
		Defines defines = Get<Defines>("Defines");
		Vector3 ball = GameObject.Find("Ball").transform.position;
		// Row 2, column 2: −4.95 + 2 × 0.66 = −3.63 and 3.63 − 2 × 0.66 = 2.31.
		Assert.Equal(-3.63f, ball.x, 4);
		Assert.Equal(2.31f, ball.y, 4);
		Vector2 cell = defines.GetGridPositionForObjectOnScreenAt(ball.y, ball.x);
		Assert.Equal((2f, 2f), (cell.x, cell.y));
		Vector3 square = GameObject.Find("Square").transform.position;
		cell = defines.GetGridPositionForObjectOnScreenAt(square.y, square.x);
		// cell.x is the column: 13 is past the last of the 12 rows.
		Assert.Equal((13f, 9f), (cell.x, cell.y));
		Assert.Equal(811, defines.GetBoardWidth());
	}

	[Fact]
	public void PlayScreenLoadsTheCurrentLevel()
	{
		Start(2);
		Level level = Get<Globals>("Globals").level;
		Assert.Equal(3, Defines.numberOfLevels);
		// numberOfLevels is 3; level 2 is blevel002 with 12 moves, also shown as the total "/12".
		Assert.Equal(("blevel002", 12, 1), (level.id, level.max_moves, level.grid[3][4]));
		Assert.Equal("/12", Get<GUIText>("CounterTotal").text);
	}

	[Fact]
	public void MissingLevelFileKeepsTheDefaultLevel()
	{
		// Level 9 has no file: an error is logged, and the default EMPTY level, with the square at
		// (15, 11), stays.
		Start(9);
		Level level = Get<Globals>("Globals").level;
		Assert.Contains("Level File not found : blevel009", log.ToString());
		Assert.Equal(("EMPTY", 15, 11), (level.id, level.square_x, level.square_y));
	}

	[Fact]
	public void ClickOnSaveMovesWritesTheHintFile()
	{
		Start(2);
		Soluce recorded = Get<Globals>("Globals").soluce;
		recorded.LogMove("RIGHT");
		recorded.LogMove("UP");
		// The click writes the recorded moves to a hint file under dataPath; finally deletes it so
		// no later load of blevel002 finds it.
		GameObject.Find("SaveMoves").SendMessage("OnMouseDown");
		try
		{
			Soluce saved = new Defines().LoadSoluceFromFile("MAIN", "blevel002");
			Assert.Equal(("blevel002", 2, "UP"), (saved.id, saved.GetCount(), saved.GetMoveAt(1)));
		}
		finally
		{
			File.Delete(Path.Combine(Application.dataPath, "Resources", "Soluces", "MAIN-blevel002-soluce.txt"));
		}
	}

	[Fact]
	public void CounterCountsUnderReloadBesideTheBoard()
	{
		// With RetryShown1 set, the total is shown (alpha 1) beside the counter; the next test
		// starts without it.
		PlayerPrefs.SetInt("RetryShown1", 1);
		Start();
		GameObject.Find("Counter").SendMessage("AddOne");
		GUIText counter = Get<GUIText>("Counter"), total = Get<GUIText>("CounterTotal");
		Assert.Equal(("1", 76, "/8", 38, 1f), (counter.text, counter.fontSize, total.text, total.fontSize, total.color.a));
		// Centred in the 106.5 px left of the 811 px board, shifted left by half the total's width,
		// its top 1.1 times as far down as Reload's bottom (89.94 px).
		Rect rect = counter.GetScreenRect();
		Assert.Equal(15.25f, rect.x, 2);
		// 669.07 = 768 − 1.1 × 89.94.
		Assert.Equal(669.07f, rect.y + rect.height, 2);
	}

	[Fact]
	public void CounterCapsAt99AndWarnsOnlyOnceRetryIsShown()
	{
		Start();
		CounterScript counter = Get<CounterScript>("Counter");
		GUIText text = Get<GUIText>("Counter");
		for (int i = 0; i < 9; i++) counter.AddOne();
		// Without RetryShown1 the counter stays black and the total hidden through nine moves.
		Assert.Equal(("9", Color.black, 0f), (text.text, text.color, Get<GUIText>("CounterTotal").color.a));
		Assert.Equal(34.25f, text.GetScreenRect().x, 2);
		PlayerPrefs.SetInt("RetryShown1", 1);
		counter.Reset();
		Assert.Equal(1f, Get<GUIText>("CounterTotal").color.a);
		// With 8 moves at most: black up to 2, yellow from 3, orange from 6, red past 8.
		Color yellow = new Color(0.85f, 0.85f, 0f), orange = new Color(1f, 0.6f, 0f);
		foreach (Color expected in new[] { Color.black, Color.black, yellow, yellow, yellow, orange, orange, orange, Color.red })
		{
			counter.AddOne();
			Assert.Equal(expected, text.color);
		}
		// Writing "98" into the text sets where the count goes on from: 99 after one add, still 99
		// after two.
		text.text = "98";
		counter.AddOne();
		counter.AddOne();
		Assert.Equal("99", text.text);
	}

	[Fact]
	public void ReloadTapRestartsTheLevelWithSoundAndFlash()
	{
		Start();
		Globals globals = Get<Globals>("Globals");
		GameObject.Find("Counter").SendMessage("AddOne");
		globals.soluce.LogMove("UP");
		GameObject.Find("Ball").transform.position = new Vector3(0f, 0f, 0f);
		Rect rect = Get<GUITexture>("Reload").GetScreenRect();
		// Reload sits 13.25 px from the left and 9.94 px from the top of the 768 px screen.
		Assert.Equal(13.25f, rect.x, 2);
		Assert.Equal(768f - 9.94f, rect.y + rect.height, 2);
		Tap(GameObject.Find("Reload"));
		Assert.Equal(("0", 0), (Get<GUIText>("Counter").text, globals.soluce.GetCount()));
		Assert.Equal(-3.63f, GameObject.Find("Ball").transform.position.x, 4);
		Assert.True(Get<AudioSource>("Reload").isPlaying);
		GUITexture white = Get<GUITexture>("WhiteScreen");
		Assert.True(white.enabled);
		// The flash lasts through 13 frames and is gone after the 14th, its colour back to white.
		Frames(13);
		Assert.True(white.enabled);
		Frames(1);
		Assert.Equal((false, Color.white), (white.enabled, white.color));
	}

	[Fact]
	public void ReloadDoesNothingWhileAnimating()
	{
		Start();
		Get<Globals>("Globals").animating = true;
		GameObject.Find("Counter").SendMessage("AddOne");
		Tap(GameObject.Find("Reload"));
		Assert.Equal(("1", false, false), (Get<GUIText>("Counter").text, Get<AudioSource>("Reload").isPlaying, Get<GUITexture>("WhiteScreen").enabled));
	}

	[Fact]
	public void ForwardTapGoesToTheNextUnlockedLevel()
	{
		PlayerPrefs.SetInt("MaxLevel", 3);
		Start();
		Rect rect = Get<GUITexture>("Forward").GetScreenRect();
		// Forward mirrors Reload: 13.25 px from the right edge and 9.94 px from the bottom.
		Assert.Equal(1024f - 13.25f, rect.x + rect.width, 2);
		Assert.Equal(9.94f, rect.y, 2);
		Tap(GameObject.Find("Forward"));
		Assert.Equal(("menu_root", 2), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel", 0)));
	}

	[Fact]
	public void ForwardStaysOnTheLastUnlockedLevelAndSharesInShareMode()
	{
		PlayerPrefs.SetInt("MaxLevel", 3);
		Application.platform = RuntimePlatform.Android;
		Start(3);
		GameObject forward = GameObject.Find("Forward");
		Tap(forward);
		Assert.Equal(("play_screen", 3), (Application.loadedLevelName, PlayerPrefs.GetInt("CurrentLevel", 0)));
		forward.SendMessage("DisplayShare");
		// On Android the share art is share_android, 96 px wide, and the next tap shares through
		// MSO.
		Assert.Equal(("share_android", 96f), (Get<GUITexture>("Forward").texture.name, Get<GUITexture>("Forward").pixelInset.width));
		Tap(forward);
		Assert.Contains("simple share from MSO", log.ToString());
	}

	[Fact]
	public void BonusTileClearsHidesAndComesBack()
	{
		Start();
		GameObject tile = GameObject.Find("Bonus");
		BonusBehavior bonus = tile.GetComponent<BonusBehavior>();
		GUIText label = bonus.label.GetComponent<GUIText>();
		Assert.Equal(("bonus", "bonus", "2", 60, false), (Get<SpriteRenderer>("Bonus").sprite.name, bonus.anim.runtimeAnimatorController.name, label.text, label.fontSize, label.enabled));
		tile.SendMessage("Clear");
		Frames(60);
		// After Clear and 60 frames the tile is at z −11, hidden, with its label off; the next
		// lines show the label cannot be turned on while hidden.
		Assert.Equal((-11f, false, false), (tile.transform.position.z, bonus.shown, label.enabled));
		bonus.setLabelEnabled(true);
		Assert.False(label.enabled);
		tile.SendMessage("Clear");
		// Reset straight after a Clear: 60 frames later the tile is back at z −1, shown, with its
		// label on.
		tile.SendMessage("Reset");
		Assert.False(bonus.shown);
		Frames(60);
		Assert.Equal((-1f, true, true), (tile.transform.position.z, bonus.shown, label.enabled));
		Assert.Equal(new[] { "Clear", "Clear", "Animate" }, bonus.anim.triggers);
		bonus.Move(1f, 2.5f);
		Assert.Equal((1f, 2.5f), (tile.transform.position.x, tile.transform.position.y));
		Assert.Equal(0.575f, bonus.label.transform.position.x, 4);
		Assert.Equal(0.75f, bonus.label.transform.position.y, 4);
	}

	[Fact]
	public void SelectorMarksTheBallOrTheSquare()
	{
		Start();
		GameObject selector = GameObject.Find("Selector");
		selector.SendMessage("selectBall");
		Assert.Equal(3f, selector.transform.position.y);
		selector.SendMessage("selectSquare");
		Assert.Equal(1.5f, selector.transform.position.y);
	}

	[Fact]
	public void DialogDrawsAGreyBandWithTheMessageWhileShown()
	{
		Start();
		// Nothing is drawn while the dialog is hidden. Shown, it draws a grey box over the middle
		// third of the 768 px height, 256 to 512, and its message at size 38.
		Assert.Empty(GUI.drawn);
		RetryDialogScript dialog = Get<RetryDialogScript>("Dialog");
		dialog.message = "Try again!";
		dialog.showDialog = true;
		Frames(1);
		Assert.Equal(new[] { "Box (x:0, y:256, width:1024, height:256) RGBA(0.5, 0.5, 0.5, 1)", "Label (x:0, y:256, width:1024, height:256) \"Try again!\" size 38 RGBA(1, 1, 1, 1) MiddleCenter" }, GUI.drawn);
	}
}
