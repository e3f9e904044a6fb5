// Stand-in of the Google Mobile Ads SDK (not the SDK): AdSize and AdRequest, which the client
// interfaces in src/GoogleMobileAds/Common name, and one stand-in client for the banner and one for
// the interstitial. The clients print what they are asked and report loaded after LoadAd.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize(int aWidth, int aHeight)
		{
			Width = aWidth;
			Height = aHeight;
		}

		public override string ToString()
		{
			return Width + "x" + Height;
		}
	}

	public class AdRequest
	{
	}
}

namespace GoogleMobileAds.Android
{
	using GoogleMobileAds.Api;

	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			Console.WriteLine("Banner ad: create " + adUnitId + " " + adSize + " at " + position);
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("Banner ad: load, loaded");
		}

		public void ShowBannerView()
		{
			Console.WriteLine("Banner ad: show");
		}

		public void HideBannerView()
		{
			Console.WriteLine("Banner ad: hide");
		}

		public void DestroyBannerView()
		{
			Console.WriteLine("Banner ad: destroy");
		}
	}

	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		private bool mLoaded;

		public void CreateInterstitialAd(string adUnitId)
		{
			Console.WriteLine("Interstitial ad: create " + adUnitId);
		}

		public void LoadAd(AdRequest request)
		{
			mLoaded = true;
			Console.WriteLine("Interstitial ad: load, loaded");
		}

		public bool IsLoaded()
		{
			return mLoaded;
		}

		public void ShowInterstitial()
		{
			Console.WriteLine("Interstitial ad: show");
		}

		public void DestroyInterstitial()
		{
			mLoaded = false;
			Console.WriteLine("Interstitial ad: destroy");
		}
	}
}
