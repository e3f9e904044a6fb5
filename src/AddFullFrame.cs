using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Full-screen ad of a result screen: fetched from Start and shown once loaded. The screen pauses
/// while isSHowingFrameAdd, until StopFetchingAdd destroys the ad.
/// </summary>
public class AddFullFrame : MonoBehaviour {

	public bool isSHowingFrameAdd = false;
	private IGoogleMobileAdsInterstitialClient mInterstitialClient;

	void Start () {
		mInterstitialClient = new GoogleMobileAds.Android.InterstitialClient();
		mInterstitialClient.CreateInterstitialAd(InitializeAddHandler.FULL_FRAME_ADD_ID);
		mInterstitialClient.LoadAd(new AdRequest());
	}

	void Update () {
		if(mInterstitialClient != null && !isSHowingFrameAdd && mInterstitialClient.IsLoaded()){
			mInterstitialClient.ShowInterstitial();
			isSHowingFrameAdd = true;
		}
	}

	public void StopFetchingAdd(){
		mInterstitialClient.DestroyInterstitial();
		mInterstitialClient = null;
		isSHowingFrameAdd = false;
	}
}
