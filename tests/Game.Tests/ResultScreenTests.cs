/*
 * Checks the LevelComplete and LevelFailed screens: the full-screen ad that blocks input until
 * Escape stops it, the saved and shown stars, and the Next, Replay, Rate, Share and Escape
 * buttons. Open sets the level and stars GamePlay would leave behind, loads the scene and sends
 * the Escape that ends its ad, so later taps reach the buttons.
 */
using UnityEngine;
using Xunit;

public class ResultScreenTests
{
	private const float BUTTON_Y = 265, RATE_X = 305, RATE_Y = 330;

	/// <summary>Opens a result screen after a level, its full-screen ad stopped by Escape.</summary>
	private static void Open(string aScene, int aLevel, int aStars)
	{
		GameDriver.Start();
		GameModel.mLevel = aLevel;
		GameModel.mGameLevel = aLevel;
		GamePlay.howMuchStarsShow = aStars;
		GameDriver.Load(aScene);
		GameDriver.Escape();
	}

	[Fact]
	public void CompleteScreenWaitsForItsFullScreenAdUntilEscapeStopsIt()
	{
		GameDriver.Start();
		GameModel.mLevel = 5;
		GameModel.mGameLevel = 5;
		GamePlay.howMuchStarsShow = 2;
		GameDriver.Load("LevelComplete");
		GameDriver.Frames(1);
		Assert.Contains("Interstitial ad: show", GameDriver.Output);
		// While the ad is up nothing is drawn and the Next tap below is ignored.
		Assert.Empty(Engine.DrawList);
		GameDriver.Tap(147, BUTTON_Y);
		Assert.Equal("LevelComplete", Engine.Scene);

		GameDriver.Escape();
		Assert.Contains("Interstitial ad: destroy", GameDriver.Output);
		Assert.Equal("LevelComplete", Engine.Scene);
		GameDriver.Tap(147, BUTTON_Y);
		Assert.Equal("GamePlay", Engine.Scene);
	}

	[Fact]
	public void CompleteScreenSavesTheStarsAndShowsThemOneAfterAnother()
	{
		Open("LevelComplete", 5, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars5"));
		Assert.True(GameDriver.Drawn("Complete/Perfect"));
		// Stars appear one at a time, a new one within each 12 frames.
		Assert.Equal(1, GameDriver.CountDrawn("Complete/star"));
		GameDriver.Frames(12);
		Assert.Equal(2, GameDriver.CountDrawn("Complete/star"));
		GameDriver.Frames(12);
		Assert.Equal(3, GameDriver.CountDrawn("Complete/star"));
	}

	[Fact]
	public void NextPlaysTheNextLevelAndPastFortyARandomOneFromElevenOn()
	{
		Open("LevelComplete", 5, 2);
		GameDriver.Tap(147, BUTTON_Y);
		Assert.Equal("GamePlay", Engine.Scene);
		Assert.Equal(6, GameModel.mLevel);
		Assert.Equal(6, PlayerPrefs.GetInt("LevelPlayed"));
		Assert.Contains("Banner ad: hide", GameDriver.Output);

		// Past level 40 Next replays a random level from 11 to 40, while mGameLevel and
		// LevelPlayed count on to 41.
		Open("LevelComplete", 40, 2);
		GameDriver.Tap(147, BUTTON_Y);
		Assert.Equal("GamePlay", Engine.Scene);
		Assert.InRange(GameModel.mLevel, 11, 40);
		Assert.Equal(41, GameModel.mGameLevel);
		Assert.Equal(41, PlayerPrefs.GetInt("LevelPlayed"));
	}

	[Fact]
	public void CompleteScreenReplaysAndRatesAndEscapeGoesToTheLevels()
	{
		Open("LevelComplete", 7, 1);
		// On the complete screen Rate is at 650, Replay at 394 and Next at 147; on the failed
		// screen Share is at 636, Rate at 380 and Replay at 136.
		GameDriver.Tap(650, BUTTON_Y);
		Assert.True(GameDriver.Drawn("RateUs/background"));
		GameDriver.Tap(RATE_X, RATE_Y);
		Assert.Contains("OpenURL: market://details?id=" + Scenes.APP_IDENTIFIER, GameDriver.Output);
		Assert.True(GameDriver.Drawn("Complete/Could-be-better"));

		GameDriver.Tap(394, BUTTON_Y);
		Assert.Equal("GamePlay", Engine.Scene);
		Assert.Equal(7, GameModel.mLevel);

		Open("LevelComplete", 7, 1);
		GameDriver.Escape();
		Assert.Equal("LevelScreen", Engine.Scene);
	}

	[Fact]
	public void FailedScreenReplaysRatesSharesAndEscapeGoesToTheLevels()
	{
		Open("LevelFailed", 9, 1);
		GameDriver.Tap(636, BUTTON_Y);
		Assert.Contains("android.intent.extra.TEXT=Hi! sharing you awesome game " + Scenes.PRODUCT_NAME + ". market://details?id=" + Scenes.APP_IDENTIFIER + "}", GameDriver.Output);
		GameDriver.Tap(380, BUTTON_Y);
		GameDriver.Tap(RATE_X, RATE_Y);
		Assert.Contains("OpenURL: market://details?id=" + Scenes.APP_IDENTIFIER, GameDriver.Output);
		Assert.True(GameDriver.Drawn("Failed/1"));

		GameDriver.Tap(136, BUTTON_Y);
		Assert.Equal("GamePlay", Engine.Scene);
		Assert.Equal(9, GameModel.mLevel);

		Open("LevelFailed", 9, 1);
		GameDriver.Escape();
		Assert.Equal("LevelScreen", Engine.Scene);
	}

	[Fact]
	public void FailedScreenShowsItsBannerAgainAfterEscapeClosesRateUs()
	{
		Open("LevelFailed", 9, 1);
		GameDriver.Tap(380, BUTTON_Y);
		GameDriver.Escape();
		Assert.False(GameDriver.Drawn("RateUs/background"));
		// Escape closes RateUs and the banner is shown again afterwards.
		Assert.True(GameDriver.BannerShown());
	}
}
