/*
 * Checks the settings panel opened from the gear in GamePlay: choosing the second music track,
 * sound off and on, share, closing by a touch outside, and the replay button. Each test starts
 * level 3 with sound enabled, so music is already playing.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	private const float GEAR_X = 713, GEAR_Y = 37, PANEL_BUTTON_Y = 170;
	/// <summary>
	/// Panel buttons all at y 170: second track, sound toggle and share.
	/// </summary>
	private const float SOUND2_X = 350, SOUND_ON_OFF_X = 447, SHARE_X = 542;

	private static void PlayWithMusic()
	{
		GameDriver.Start();
		GameModel._isSoundEnabled = true;
		GameDriver.Play(3);
	}

	[Fact]
	public void MusicTwoIsSelectedAndPlaysAndTheSettingsClose()
	{
		PlayWithMusic();
		Assert.True(GameDriver.Music().IsAudioPlaying);
		GameDriver.Tap(GEAR_X, GEAR_Y);
		Assert.True(GameDriver.Drawn("playingGame/Settings/bg"));
		Assert.True(GameDriver.Drawn("playingGame/Settings/Sound1p"));

		GameDriver.Tap(SOUND2_X, PANEL_BUTTON_Y);
		Assert.Equal(2, GameModel.mEnableSound);
		// Picking track 2 ends by playing music2 in a loop and closes the panel.
		Assert.EndsWith("Audio: play music2 (loop)", GameDriver.Output.Trim());
		Assert.False(GameDriver.Drawn("playingGame/Settings/bg"));
		GameDriver.Tap(GEAR_X, GEAR_Y);
		Assert.True(GameDriver.Drawn("playingGame/Settings/Sound2p"));
	}

	[Fact]
	public void SoundOffStopsTheMusicAndSoundOnBringsItBack()
	{
		PlayWithMusic();
		GameDriver.Tap(GEAR_X, GEAR_Y);
		GameDriver.Tap(SOUND_ON_OFF_X, PANEL_BUTTON_Y);
		Assert.False(GameModel._isSoundEnabled);
		Assert.False(GameDriver.Music().IsAudioPlaying);
		GameDriver.Frames(5);
		// Five more frames must not restart the music while sound is off.
		Assert.False(GameDriver.Music().IsAudioPlaying);

		GameDriver.Tap(GEAR_X, GEAR_Y);
		Assert.True(GameDriver.Drawn("playingGame/Settings/on"));
		GameDriver.Tap(SOUND_ON_OFF_X, PANEL_BUTTON_Y);
		Assert.True(GameModel._isSoundEnabled);
		Assert.True(GameDriver.Music().IsAudioPlaying);
	}

	[Fact]
	public void ShareKeepsThePanelAndATouchOutsideClosesIt()
	{
		PlayWithMusic();
		GameDriver.Tap(GEAR_X, GEAR_Y);
		GameDriver.Tap(SHARE_X, PANEL_BUTTON_Y);
		Assert.Contains("android.intent.extra.TEXT=Check out puzzle", GameDriver.Output);
		Assert.True(GameDriver.Drawn("playingGame/Settings/bg"));

		// This touch lies outside the panel, so it only closes it and leaves the scene.
		GameDriver.Tap(100, 450);
		Assert.False(GameDriver.Drawn("playingGame/Settings/bg"));
		Assert.Equal("GamePlay", Engine.Scene);
	}

	[Fact]
	public void ReplayStartsTheLevelAgain()
	{
		PlayWithMusic();
		GameDriver.Tap(773, 31);
		// Replay loads GamePlay again, so the scene line appears twice in the output.
		Assert.Equal(2, GameDriver.Output.Split("Scene: GamePlay").Length - 1);
		Assert.Equal(3, GameModel.mLevel);
	}
}
