using UnityEngine;

/// <summary>
/// Keeps the banner's visibility as the screen gives it each frame and applies it in its own next
/// Update, so a frame that hides the banner and loads another scene does not show it again. The
/// SDK places a banner only at a screen edge, so the place given is not used.
/// </summary>
public class BannerAddImp : MonoBehaviour {

	// The screens that hold this show their banner from Start.
	private bool mIsVisible = true;

	public void SetXAndY(bool aIsTop, int aX, int aY, bool aIsVisible){
		mIsVisible = aIsVisible;
	}

	void Update(){
		if(mIsVisible){
			InitializeAddHandler._GoogleBannerBottomAd.ShowGoogleBannerAdd();
		} else {
			InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner();
		}
	}
}
