/*
 * Checks the Android helper against the faked device: the game's own package counts as installed
 * and gives the package and game names, and a share only starts its intent after a frame.
 */
using UnityEngine;
using Xunit;

public class AndroidUtilityTests
{
	[Fact]
	public void PackageAndGameNameComeFromTheDevice()
	{
		GameDriver.Start();
		Assert.True(ElnonorUtilityAndroid.IsPackageInstalled(Scenes.APP_IDENTIFIER));
		Assert.False(ElnonorUtilityAndroid.IsPackageInstalled("com.example.other"));
		Assert.Equal(Scenes.APP_IDENTIFIER, ElnonorUtilityAndroid.GetPackageName());
		Assert.Equal(Scenes.PRODUCT_NAME, ElnonorUtilityAndroid.GetGameName());
	}

	[Fact]
	public void ShareApUrlStartsTheShareIntentAtTheEndOfTheFrame()
	{
		GameDriver.Start();
		ElnonorUtilityAndroid.ShareApUrl(new GameObject("Sharer").AddComponent<BannerAddImp>());
		Assert.DoesNotContain("startActivity", GameDriver.Output);
		// Before this frame the output holds no startActivity, so ShareApUrl only schedules the
		// intent and the frame sends it.
		Engine.Frame();
		Assert.Contains("startActivity: android.content.Intent {action=android.intent.action.SEND, type=text/plain, android.intent.extra.TITLE=Share Via, android.intent.extra.SUBJECT=Game for You, android.intent.extra.TEXT=Hi! sharing you awesome game " + Scenes.PRODUCT_NAME + ". market://details?id=" + Scenes.APP_IDENTIFIER + "}", GameDriver.Output);
	}
}
