using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start does: the same scene table, the same taps and drags, with what the
/// stand-ins print captured.
/// </summary>
public static class GameDriver
{
	private static StringWriter sOutput;

	public static string Output { get { return sOutput.ToString(); } }

	/// <summary>
	/// Boots at Splash with the game's settings as a fresh install has them, the level pages at
	/// their start and the banner not yet shown.
	/// </summary>
	public static void Start()
	{
		sOutput = new StringWriter();
		Console.SetOut(sOutput);
		GameModel._isSoundEnabled = false;
		GameModel.mEnableSound = 1;
		GameModel.mLevel = 1;
		GameModel.mGameLevel = 1;
		GameModel._GameScene = GameModel.GameScene.Menu;
		SetField(typeof(LevelScreen), null, "isDefineView", false);
		InitializeAddHandler._GoogleBannerBottomAd = new InitializeAddHandler.GoogleBannerAdd(GoogleMobileAds.Api.AdPosition.Bottom);
		Scenes.Register();
		Engine.Boot("Splash");
	}

	/// <summary>Loads a scene as Application.LoadLevel does and runs its first frame.</summary>
	public static void Load(string aScene)
	{
		Application.LoadLevel(aScene);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>Starts GamePlay at a level, as the level screen does.</summary>
	public static void Play(int aLevel)
	{
		GameModel.mLevel = aLevel;
		GameModel.mGameLevel = aLevel;
		Load("GamePlay");
	}

	public static void Frames(int aCount)
	{
		for (int i = 0; i < aCount; i++)
			Engine.Frame();
	}

	public static void Tap(float aX, float aY)
	{
		Program.Tap(aX, aY, 1);
		Engine.Frame();
	}

	public static void Escape()
	{
		Engine.Frame(null, KeyCode.Escape);
		Engine.Frame();
	}

	/// <summary>Runs frames until the scene changes, at most aMaxFrames.</summary>
	public static void FramesUntilSceneChanges(int aMaxFrames)
	{
		string aScene = Engine.Scene;
		for (int i = 0; i < aMaxFrames && Engine.Scene == aScene; i++)
			Engine.Frame();
	}

	public static bool Drawn(string aName)
	{
		return Engine.DrawList.Any(aDrawn => aDrawn.Name == aName);
	}

	public static int CountDrawn(string aName)
	{
		return Engine.DrawList.Count(aDrawn => aDrawn.Name == aName);
	}

	public static Drawn[] DrawnStartingWith(string aPrefix)
	{
		return Engine.DrawList.Where(aDrawn => aDrawn.Name.StartsWith(aPrefix)).ToArray();
	}

	/// <summary>Whether the last thing the ad SDK was asked of the banner is to show it.</summary>
	public static bool BannerShown()
	{
		return Output.LastIndexOf("Banner ad: show") > Output.LastIndexOf("Banner ad: hide");
	}

	public static AudioPlayer1 Music()
	{
		return GameObject.FindGameObjectWithTag("AudioPlayer").GetComponent<AudioPlayer1>();
	}

	public static void SetField(Type aType, object aTarget, string aName, object aValue)
	{
		aType.GetField(aName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).SetValue(aTarget, aValue);
	}
}
