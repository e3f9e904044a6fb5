using UnityEngine;

/// <summary>
/// Keeps the banner's place and visibility as the screen gives them each frame.
/// </summary>
public class BannerAddImp : MonoBehaviour {

	private bool mIsTop;
	private int mX;
	private int mY;
	private bool mIsVisible;

	public void SetXAndY(bool aIsTop, int aX, int aY, bool aIsVisible){
		mIsTop = aIsTop;
		mX = aX;
		mY = aY;
		mIsVisible = aIsVisible;
	}
}
