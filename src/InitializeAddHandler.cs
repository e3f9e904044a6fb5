using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The game's ads: the full-screen ad at start and the banner at the bottom of the play and result
/// screens, through the ad SDK's clients.
/// </summary>
public class InitializeAddHandler {

	public enum AddPosition{
		Start
	}

	// Ad-unit ids of the game's ads.
	public const string BANNER_ADD_ID = "ca-app-pub-0000000000000000/1000000000";
	public const string FULL_FRAME_ADD_ID = "ca-app-pub-0000000000000000/2000000000";

	public static GoogleBannerAdd _GoogleBannerBottomAd = new GoogleBannerAdd(AdPosition.Bottom);

	/// <summary>
	/// Shows the full-screen ad for aPosition when it has loaded, skips it otherwise, and loads
	/// aSceneName either way.
	/// </summary>
	public static void StartSkipFullAdd(AddPosition aPosition, string aSceneName){
		IGoogleMobileAdsInterstitialClient aClient = new GoogleMobileAds.Android.InterstitialClient();
		aClient.CreateInterstitialAd(FULL_FRAME_ADD_ID);
		aClient.LoadAd(new AdRequest());
		if(aClient.IsLoaded()){
			aClient.ShowInterstitial();
		}
		Application.LoadLevel(aSceneName);
	}

	/// <summary>
	/// A banner created once at its position, then shown and hidden as the screens ask; the SDK's
	/// client is asked only when that changes.
	/// </summary>
	public class GoogleBannerAdd {
		private AdPosition mPosition;
		private IGoogleMobileAdsBannerClient mBannerClient;
		private bool mIsShown;

		public GoogleBannerAdd(AdPosition aPosition){
			mPosition = aPosition;
		}

		private IGoogleMobileAdsBannerClient BannerClient(){
			if(mBannerClient == null){
				mBannerClient = new GoogleMobileAds.Android.BannerClient();
				mBannerClient.CreateBannerView(BANNER_ADD_ID, AdSize.Banner, mPosition);
				mBannerClient.LoadAd(new AdRequest());
			}
			return mBannerClient;
		}

		public void ShowGoogleBannerAdd(){
			if(!mIsShown){
				BannerClient().ShowBannerView();
				mIsShown = true;
			}
		}

		public void HideGoogleBanner(){
			if(mIsShown){
				BannerClient().HideBannerView();
				mIsShown = false;
			}
		}
	}
}
