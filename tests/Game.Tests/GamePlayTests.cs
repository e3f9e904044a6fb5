/*
 * Drives the jug puzzle through GameDriver and Program at screen pixels with a top-left origin,
 * then reads results back from the frame's draw list, PlayerPrefs and GameModel. Scene tests boot
 * fresh with GameDriver.Start and play a level; the others build GamePlay or Pot directly and set
 * private fields by reflection to check stars, the clock text and water drawing on their own. Jug
 * labels read amount/capacity, so 1/4 is one litre in a four-litre jug.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	// Pot centres of the row, the tank, the scale, and the intro panel's button, in screen pixels.
	private const float POT_Y = 330, POT0_X = 310, POT1_X = 460, TANK_X = 80;
	private const float TARGET_BUTTON_X = 425, TARGET_BUTTON_Y = 339;
	/// <summary>
	/// The level-complete screen's Next button, the same spot ResultScreenTests taps at 147, 265.
	/// </summary>
	private const float NEXT_X = 147, NEXT_Y = 265;

	private static string PotLabel(int aIndex)
	{
		// Jug 0's label must start strictly between x 250 and 370, jug 1's between 400 and 520;
		// Last picks the latest match in the draw list and throws if none is drawn.
		float aPotX = 250 + 150 * aIndex;
		return GameDriver.DrawnStartingWith("<color=white>").Last(aDrawn => System.Text.RegularExpressions.Regex.IsMatch(aDrawn.Name, @"^<color=white>\d+/\d+</color>$") && aDrawn.Rect.x > aPotX && aDrawn.Rect.x < aPotX + 120).Name;
	}

	/// <summary>Taps the intro panel's button once it has slid in, and waits until it has slid out.</summary>
	private static void StartTimer()
	{
		GameDriver.Frames(30);
		GameDriver.Tap(TARGET_BUTTON_X, TARGET_BUTTON_Y);
		GameDriver.Frames(30);
	}

	/// <summary>Plays level 1 to its target, 1 of 4 ltr in the left jug.</summary>
	private static void SolveLevel1()
	{
		GameDriver.Play(1);
		Program.Drag(POT1_X, POT_Y, TANK_X, POT_Y);
		Program.Drag(POT1_X, POT_Y, POT0_X, POT_Y);
		// Tap counts 1 then 2 make a double tap on the left jug before the last pour.
		Program.Tap(POT0_X, POT_Y, 1);
		Program.Tap(POT0_X, POT_Y, 2);
		Program.Drag(POT1_X, POT_Y, POT0_X, POT_Y);
		GameDriver.Frames(1);
	}

	[Fact]
	public void Level1SolvedCompletesWithLevelPlayedAndThreeStarsSaved()
	{
		GameDriver.Start();
		SolveLevel1();
		Assert.Contains("Banner ad: show", GameDriver.Output);
		Assert.Equal("<color=white>1/4</color>", PotLabel(0));

		GameDriver.FramesUntilSceneChanges(60);
		Assert.Equal("LevelComplete", Engine.Scene);
		// Winning level 1 raises LevelPlayed to the next level, 2.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelPlayed"));
		// The stars for level 1 are saved only once LevelComplete has run a frame, hence this
		// frame before reading LevelStars1.
		GameDriver.Frames(1);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelStars1"));
	}

	[Fact]
	public void ReplayingAWonLevelAndGoingOnKeepsTheHigherLevelsOpen()
	{
		GameDriver.Start();
		// With LevelPlayed already 4, winning level 1 must not lower it to 2, and going on to
		// level 2 must not either.
		PlayerPrefs.SetInt("LevelPlayed", 4);
		SolveLevel1();
		GameDriver.FramesUntilSceneChanges(60);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelPlayed"));

		GameDriver.Frames(2);
		// This Escape stops the complete screen's full-screen ad, as ResultScreenTests shows;
		// before it a tap on Next is not acted on.
		GameDriver.Escape();
		GameDriver.Tap(NEXT_X, NEXT_Y);
		Assert.Equal("GamePlay", Engine.Scene);
		Assert.Equal(2, GameModel.mLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelPlayed"));
	}

	[Fact]
	public void RunningOutOfMovesFailsTheLevel()
	{
		GameDriver.Start();
		GameDriver.Play(1);
		// Each round fills the right jug from the tank and double-taps it, spending moves without
		// reaching the target; four rounds are enough to use up level 1's moves.
		for (int i = 0; i < 4; i++) {
			Program.Drag(POT1_X, POT_Y, TANK_X, POT_Y);
			Program.Tap(POT1_X, POT_Y, 1);
			Program.Tap(POT1_X, POT_Y, 2);
		}
		GameDriver.FramesUntilSceneChanges(60);
		Assert.Equal("LevelFailed", Engine.Scene);
		// A failed level saves no progress, so LevelPlayed stays at its fresh value of 0.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelPlayed"));
	}

	[Fact]
	public void TimeCountsOnlyAfterTheIntroAndRunningOutFailsTheLevel()
	{
		GameDriver.Start();
		GameDriver.Play(10);
		// Level 10 is timed at 45 seconds, and 300 frames before the intro button is tapped leave
		// the clock untouched, so it only runs once StartTimer has closed the panel.
		GameDriver.Frames(300);
		Assert.Equal("00:00:45", GamePlay.GetTimeInSecond());

		StartTimer();
		GameDriver.Frames(30 * 44);
		Assert.Equal("GamePlay", Engine.Scene);
		GameDriver.FramesUntilSceneChanges(90);
		Assert.Equal("LevelFailed", Engine.Scene);
	}

	[Fact]
	public void ScaleHalvesAnEvenAmountAndLeavesAnOddOne()
	{
		GameDriver.Start();
		GameDriver.Play(11);
		Assert.True(GameDriver.Drawn("playingGame/Scale"));
		Program.Drag(POT0_X, POT_Y, TANK_X, POT_Y);
		// Dropping the jug at 735, 390, on the scale, halves the 6 litres to 3; dropping the 3
		// again leaves 3, since an odd amount is not split.
		Program.Drag(POT0_X, POT_Y, 735, 390);
		GameDriver.Frames(1);
		Assert.Equal("<color=white>3/6</color>", PotLabel(0));

		Program.Drag(POT0_X, POT_Y, 735, 390);
		GameDriver.Frames(1);
		Assert.Equal("<color=white>3/6</color>", PotLabel(0));
	}

	[Fact]
	public void ArrowShowsOverTheMiddleJugOfThree()
	{
		GameDriver.Start();
		GameDriver.Play(15);
		Program.Drag(POT0_X, POT_Y, TANK_X, POT_Y);
		// Touch positions use Unity's bottom-left origin, so the top-left pixel y is flipped
		// against the 480-pixel screen height.
		Engine.Frame(new[] { new Touch { position = new Vector2(POT0_X, 480 - POT_Y), phase = TouchPhase.Began, tapCount = 1 } });
		Engine.Frame(new[] { new Touch { position = new Vector2(POT1_X, 480 - POT_Y), phase = TouchPhase.Moved, tapCount = 1 } });
		Engine.Frame();
		Drawn[] aArrow = GameDriver.DrawnStartingWith("Arrow/");
		Assert.Single(aArrow);
		// Jugs sit at x 250, 400 and 550, so the middle one's left edge is 400 and the arrow is
		// drawn 40 pixels in from it.
		Assert.Equal(400f + 40f, aArrow[0].Rect.x);
	}

	[Fact]
	public void StarsFollowTheShareOfMovesOrTimeLeft()
	{
		// Level 12 is scored by moves left and level 6 by seconds left; each neighbouring pair
		// straddles a star boundary, so 5 moves give 3 stars but 4 give 2, and 19 seconds give 2
		// but 18 give 1.
		GameModel.GetGameModel(12);
		GamePlay aGame = new GamePlay();
		int[] aMovesLeft = { 5, 4, 3, 2 };
		int[] aStars = { 3, 2, 2, 1 };
		for (int i = 0; i < aMovesLeft.Length; i++) {
			GameDriver.SetField(typeof(GamePlay), aGame, "mMovesCount", aMovesLeft[i]);
			aGame.showStars();
			Assert.Equal(aStars[i], GamePlay.howMuchStarsShow);
		}

		GameModel.GetGameModel(6);
		int[] aSecondsLeft = { 37, 36, 19, 18 };
		for (int i = 0; i < aSecondsLeft.Length; i++) {
			// mTimer is static, so it is set with a null target and also drives GetTimeInSecond,
			// while mMovesCount belongs to the instance.
			GameDriver.SetField(typeof(GamePlay), null, "mTimer", aSecondsLeft[i]);
			aGame.showStars();
			Assert.Equal(aStars[i], GamePlay.howMuchStarsShow);
		}
	}

	[Fact]
	public void TimeIsShownInHoursMinutesAndSeconds()
	{
		// 3725 seconds is 1 hour (3600) plus 2 minutes (120) plus 5 seconds, hence 01:02:05.
		GameDriver.SetField(typeof(GamePlay), null, "mTimer", 3725);
		Assert.Equal("01:02:05", GamePlay.GetTimeInSecond());
	}

	[Fact]
	public void WaterStaysInPlaceWhenAFilledJugIsPickedUpAndReleased()
	{
		Pot aPot = new Pot(250, 240);
		aPot.capacity = 4;
		aPot.waterLevel = 4;
		aPot.draw();
		Rect aFilled = GameDriver.DrawnStartingWith("playingGame/low-water1").Last().Rect;
		// Picking the full jug up at its own centre must not shift the water's drawn rectangle.
		aPot.MovePot(aPot.RectPot.x + aPot.RectPot.width / 2, aPot.RectPot.y + aPot.RectPot.height / 2);
		aPot.draw();
		Assert.Equal(aFilled.y, GameDriver.DrawnStartingWith("playingGame/low-water1").Last().Rect.y);
	}

	[Fact]
	public void EscapeHidesTheBannerAndGoesBackToTheLevels()
	{
		GameDriver.Start();
		GameDriver.Play(1);
		GameDriver.Escape();
		Assert.Equal("LevelScreen", Engine.Scene);
		// Only output before the LevelScreen scene starts is checked, and its last line must hide
		// the banner.
		Assert.EndsWith("Banner ad: hide", GameDriver.Output.Split("Scene: LevelScreen")[0].Trim());
	}
}
