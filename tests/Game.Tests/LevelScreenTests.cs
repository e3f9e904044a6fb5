/*
 * Checks the level grid: which levels LevelPlayed unlocks, saved stars, tapping an open level,
 * flicking between pages of ten levels 800 pixels wide, and Escape back to the menu. Each test
 * boots fresh and sets PlayerPrefs before LevelScreen loads.
 */
using UnityEngine;
using Xunit;

public class LevelScreenTests
{
	private static void OpenLevelScreen()
	{
		GameDriver.Start();
		PlayerPrefs.SetInt("LevelPlayed", 2);
		PlayerPrefs.SetInt("LevelStars1", 3);
		GameDriver.Load("LevelScreen");
	}

	/// <summary>A flick across an empty strip of the screen, then the frames of its slide, one step a frame.</summary>
	private static void Flick(float aFromX, float aToX)
	{
		// At y 460 the drag touches no button; 21 frames are enough for the slide to finish.
		Program.Drag(aFromX, 460, aToX, 460);
		GameDriver.Frames(21);
	}

	[Fact]
	public void LevelsPastLevelPlayedAreLockedAndSavedStarsShow()
	{
		OpenLevelScreen();
		// With LevelPlayed 2, levels 1 and 2 are open, so 38 of the 40 draw a lock, and level 1's
		// 3 saved stars draw Star/3.
		Assert.Equal(38, GameDriver.CountDrawn("LevelSelectionImage/Lock-icon"));
		Assert.True(GameDriver.Drawn("LevelSelectionImage/Star/3"));

		GameDriver.Tap(406, 190);
		Assert.Equal("LevelScreen", Engine.Scene);
	}

	[Fact]
	public void TappingAnOpenLevelPlaysIt()
	{
		OpenLevelScreen();
		GameDriver.Tap(254, 190);
		Assert.Equal("GamePlay", Engine.Scene);
		Assert.Equal(2, GameModel.mLevel);
		Assert.Equal(2, GameModel.mGameLevel);
		Assert.Contains("label \"<color=White>Pour 5 ltr in 7 ltr glass</color>\"", string.Join("\n", Engine.DrawList));
	}

	[Fact]
	public void PastFortyLevelsTheLastLevelStaysOpenAndPlays()
	{
		GameDriver.Start();
		// LevelPlayed past 40 still opens every level, and three flicks bring the fourth page with
		// levels 31 to 40 on screen; button index 39 is level 40.
		PlayerPrefs.SetInt("LevelPlayed", 42);
		GameDriver.Load("LevelScreen");
		Assert.Equal(0, GameDriver.CountDrawn("LevelSelectionImage/Lock-icon"));
		for (int i = 0; i < 3; i++)
			Flick(700, 100);
		Rect aLevel40 = GameDriver.DrawnStartingWith("LevelSelectionImage/Button-1")[39].Rect;
		GameDriver.Tap(aLevel40.x + aLevel40.width / 2, aLevel40.y + aLevel40.height / 2);
		Assert.Equal("GamePlay", Engine.Scene);
		Assert.Equal(40, GameModel.mLevel);
	}

	[Fact]
	public void FlickMovesToTheNextPageAndBack()
	{
		OpenLevelScreen();
		Flick(700, 100);
		Drawn aFirstButton = GameDriver.DrawnStartingWith("LevelSelectionImage/Button-1")[10];
		// After one flick the second page's first button, level 11, sits where level 1 sat, at x
		// 42, and its background at 0.
		Assert.Equal(42f, aFirstButton.Rect.x);
		Assert.Equal(0f, GameDriver.DrawnStartingWith("LevelSelectionImage/background")[1].Rect.x);

		Flick(100, 700);
		Assert.Equal(42f, GameDriver.DrawnStartingWith("LevelSelectionImage/Button-1")[0].Rect.x);
		Assert.Equal(0f, GameDriver.DrawnStartingWith("LevelSelectionImage/background")[0].Rect.x);
	}

	[Fact]
	public void LeavingDuringASlideOpensTheLevelsAgainAtAWholePage()
	{
		OpenLevelScreen();
		Program.Drag(700, 460, 100, 460);
		GameDriver.Frames(3);
		GameDriver.Escape();
		GameDriver.Load("LevelScreen");
		// Leaving mid-slide and coming back shows the grid snapped to the second page, one
		// 800-pixel page to the left, not at the slide's midpoint.
		Assert.Equal(-800f, GameDriver.DrawnStartingWith("LevelSelectionImage/background")[0].Rect.x);
		Assert.Equal(42f, GameDriver.DrawnStartingWith("LevelSelectionImage/Button-1")[10].Rect.x);
	}

	[Fact]
	public void EscapeGoesBackToTheMenu()
	{
		OpenLevelScreen();
		GameDriver.Escape();
		Assert.Equal("MainMenu", Engine.Scene);
		Assert.Equal(GameModel.GameScene.Menu, GameModel._GameScene);
		Assert.True(GameDriver.Drawn("Menu/menu"));
	}
}
