using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Popup buttons for sound on and off, both at y 330.
	/// </summary>
	private const float SOUND_ON_X = 305, SOUND_OFF_X = 495, POPUP_BUTTON_Y = 330;

	/// <summary>From the splash to the menu with the sound popup answered.</summary>
	private static void OpenMenu(float aSoundButtonX)
	{
		GameDriver.Start();
		// The splash ends between 85 and 95 frames, so 100 frames reach the sound popup.
		GameDriver.Frames(100);
		GameDriver.Tap(aSoundButtonX, POPUP_BUTTON_Y);
	}

	[Fact]
	public void SplashAsksForTheStartAdAndOpensTheMenuInTheSoundPopupAfterThreeSeconds()
	{
		GameDriver.Start();
		GameDriver.Frames(85);
		Assert.Equal("Splash", Engine.Scene);
		Assert.True(GameDriver.Drawn("splashscreenImage/splash"));

		GameDriver.Frames(10);
		Assert.Equal("MainMenu", Engine.Scene);
		Assert.Equal(GameModel.GameScene.SoundPopup, GameModel._GameScene);
		Assert.Contains("Interstitial ad: show", GameDriver.Output);
		// The popup images are drawn only from the frame after MainMenu loads.
		GameDriver.Frames(1);
		Assert.True(GameDriver.Drawn("SoundPopup/on"));
		Assert.False(GameDriver.Drawn("Menu/menu"));
	}

	[Fact]
	public void SoundPopupOnPlaysTheMusicAndOffLeavesItSilent()
	{
		OpenMenu(SOUND_ON_X);
		Assert.Equal(GameModel.GameScene.Menu, GameModel._GameScene);
		Assert.True(GameModel._isSoundEnabled);
		Assert.True(GameDriver.Music().IsAudioPlaying);
		Assert.True(GameDriver.Drawn("Menu/menu"));

		// OpenMenu boots fresh, so this starts over rather than returning to the menu.
		OpenMenu(SOUND_OFF_X);
		Assert.Equal(GameModel.GameScene.Menu, GameModel._GameScene);
		Assert.False(GameModel._isSoundEnabled);
		Assert.False(GameDriver.Music().IsAudioPlaying);
		Assert.True(GameDriver.Drawn("Menu/menu"));
	}

	[Fact]
	public void PlayOpensTheLevelScreenWithTheMusicStopped()
	{
		OpenMenu(SOUND_ON_X);
		// Play sits in the middle of the 800 by 480 screen.
		GameDriver.Tap(400, 240);
		Assert.Equal("LevelScreen", Engine.Scene);
		Assert.False(GameDriver.Music().IsAudioPlaying);
	}

	[Fact]
	public void HelpAndAboutPagesOpenAndEscapeGoesBackToTheMenu()
	{
		OpenMenu(SOUND_ON_X);
		// Help sits at the bottom-left corner and About at the bottom-right.
		GameDriver.Tap(32, 448);
		Assert.True(GameDriver.Drawn("Menu/help"));
		Assert.False(GameDriver.Music().IsAudioPlaying);
		GameDriver.Escape();
		Assert.True(GameDriver.Drawn("Menu/menu"));

		GameDriver.Tap(768, 448);
		Assert.True(GameDriver.Drawn("Menu/About"));
		GameDriver.Escape();
		Assert.True(GameDriver.Drawn("Menu/menu"));
		Assert.Equal("MainMenu", Engine.Scene);
	}

	[Fact]
	public void StoreAndLikeOpenTheirUrls()
	{
		OpenMenu(SOUND_ON_X);
		// The store button is at 599, 252 and the like button at the top-left corner.
		GameDriver.Tap(599, 252);
		Assert.Contains("OpenURL: http://apps.example/UC.ASPX?type=2", GameDriver.Output);
		GameDriver.Tap(32, 32);
		Assert.Contains("OpenURL: https://social.example/pages/sample-studio", GameDriver.Output);
	}

	[Fact]
	public void ShareStartsTheShareIntentWithTheProductName()
	{
		OpenMenu(SOUND_ON_X);
		GameDriver.Tap(768, 32);
		Assert.Contains("startActivity: android.content.Intent {action=android.intent.action.SEND, type=text/plain", GameDriver.Output);
		Assert.Contains("android.intent.extra.TEXT=Hi! sharing you awesome game " + Scenes.PRODUCT_NAME + ". market://details?id=" + Scenes.APP_IDENTIFIER, GameDriver.Output);
	}

	[Fact]
	public void EscapeOnTheMenuStopsTheMusicAndOpensPromotion()
	{
		OpenMenu(SOUND_ON_X);
		GameDriver.Escape();
		Assert.Equal("Promotion", Engine.Scene);
		Assert.False(GameDriver.Music().IsAudioPlaying);
	}

	[Fact]
	public void RateUsOpensTheStorePageOrClosesAndEscapeClosesIt()
	{
		OpenMenu(SOUND_ON_X);
		GameDriver.Tap(185, 244);
		Assert.True(GameDriver.Drawn("RateUs/background"));
		GameDriver.Tap(305, 330);
		Assert.Contains("OpenURL: market://details?id=" + Scenes.APP_IDENTIFIER, GameDriver.Output);
		Assert.True(GameDriver.Drawn("Menu/menu"));

		GameDriver.Tap(185, 244);
		GameDriver.Tap(495, 330);
		Assert.True(GameDriver.Drawn("Menu/menu"));
		// Exactly one market link was opened, by the first Rate, so the No button at 495 opens
		// nothing.
		Assert.Equal(2, GameDriver.Output.Split("OpenURL: market://").Length);

		GameDriver.Tap(185, 244);
		GameDriver.Escape();
		Assert.True(GameDriver.Drawn("Menu/menu"));
		Assert.Equal("MainMenu", Engine.Scene);
	}
}
