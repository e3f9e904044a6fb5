/*
 * Shows the level-failed screen with a background, a title and three buttons whose ids 1 to 3
 * select replay, rate us and share. Update sends input either to the buttons or, while it is open,
 * to the rate-us popup, and OnGUI draws the matching view and positions the banner ad. Share
 * starts a coroutine that hands a text message to an Android send intent. While the full-frame ad
 * is showing, only Escape is handled, to stop fetching it.
 */
using UnityEngine;
using System.Collections;

public class LevelFailed : MonoBehaviour {

	private Texture2D _mTextureBg;
	
	private Texture2D _mTextureTitle;
	private Rect _mRectTitle;

	private Rect _mRectBg;
	
	private const int REPLAY = 1;
	private const int RATEUS = 2;
	private const int SHARE = 3;
	
	private GuiButton[] mButton = new GuiButton[3];
	private RateusPopup _mRateUsPopUp;
	private bool mIsProcessing = false;
	private AddFullFrame _AddFrame;
	private BannerAddImp _BannerAddImp;


	void Start () {
		_mTextureBg = Resources.Load("Failed/backgroud 1") as Texture2D;
		_mTextureTitle = Resources.Load("Failed/Level-complete") as Texture2D;
		_mRectTitle = new Rect(	ScaleX(270),ScaleY(0),
		                       ScaleX(_mTextureTitle.width),ScaleY(_mTextureTitle.height));
		_mRectBg = new Rect(0,0,Screen.width,Screen.height);
		
		LoadButtonAndroid();
		_AddFrame = GetComponent<AddFullFrame>();
		_BannerAddImp = GetComponent<BannerAddImp>();

		//Rected OpenGoole Ad
		InitializeAddHandler._GoogleBannerBottomAd.ShowGoogleBannerAdd();
		
		_mRateUsPopUp = new RateusPopup();
	}
	
	private void LoadButtonAndroid () {
		int[] mButtonX = new int[]{61,305,561};
		int[] mButtonY = new int[]{224,225,226};
		
		for (int aI = 0; aI < mButton.Length; aI++) {
			mButton[aI] = new GuiButton("Failed/"+(aI+1),mButtonX[aI]
			                            ,mButtonY[aI],(aI+1));
			mButton[aI].ButtonPressedEvent += new GuiButton.ButtonPressed(ButtonPressedEvent);
		}
	}
	
	private void LoadButtonWindows () {
		int[] mButtonX = new int[]{189,433};
		int[] mButtonY = new int[]{224,225};
		
		for (int aI = 0; aI < mButton.Length-1; aI++) {
			mButton[aI] = new GuiButton("Failed/"+(aI+1),mButtonX[aI]
			                            ,mButtonY[aI],(aI+1));
			mButton[aI].ButtonPressedEvent += new GuiButton.ButtonPressed(ButtonPressedEvent);
		}
	}
	
	private void ButtonPressedEvent (int aId) {
		switch (aId) {
		case REPLAY:
			InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner();
			
			Application.LoadLevel ("GamePlay");
			break;
		case RATEUS:
			_mRateUsPopUp.IsRateUsShow = true;
			break;
		case SHARE:
			// mIsProcessing blocks a second share coroutine while one is still between its start
			// and its end.
			if (!mIsProcessing) {
				StartCoroutine("ShareScreenshot");
			}
			break;
		}

	}
	
	void Update () {
		if(!_AddFrame.isSHowingFrameAdd){
			if (!_mRateUsPopUp.IsRateUsShow) {
				for (int aI = 0; aI < mButton.Length; aI++) {
					mButton[aI].HandleInput();
				}
				if (Input.GetKeyDown (KeyCode.Escape)) {
					InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner();
				
					Application.LoadLevel ("LevelScreen");
				}
			} else {
				// Escape here both hides the banner and closes the popup, leaving the player on
				// this screen.
				if (Input.GetKeyDown (KeyCode.Escape)) {
					InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner();
					_mRateUsPopUp.IsRateUsShow = false;
				}
				_mRateUsPopUp.HandleInput();
			}
		}else{
			if (Input.GetKeyDown (KeyCode.Escape)) {
				_AddFrame.StopFetchingAdd();
			}
		}
	}
	
	void OnGUI () {
		if(!_AddFrame.isSHowingFrameAdd)
		{
			if (!_mRateUsPopUp.IsRateUsShow) {
				GUI.DrawTexture(_mRectBg,_mTextureBg);
				GUI.DrawTexture(_mRectTitle,_mTextureTitle);
				for (int aI = 0; aI < mButton.Length; aI++) {
					mButton[aI].OnGui();
				}
			} else {
				_mRateUsPopUp.OnGui();
			}
			// This runs on every GUI pass while the ad frame is not showing, whether the popup or
			// the main view is drawn.
			_BannerAddImp.SetXAndY(false,300,100,true);

		}
	}
	
	
	/// <summary>
	/// Builds a plain-text ACTION_SEND intent carrying a subject and a body with the game name and
	/// its store link, and starts it from Unity's current activity. It waits for the end of the
	/// frame first. In the editor no intent is sent, and the coroutine just clears mIsProcessing.
	/// Only text is shared; no screenshot is attached.
	/// </summary>
	public IEnumerator ShareScreenshot () {
		string mSubject = "Game for You";
		string mBody = "Hi! sharing you awesome game "+
			ElnonorUtilityAndroid.GetGameName()+". market://details?id="+ElnonorUtilityAndroid.GetPackageName();
		mIsProcessing = true;
		
		yield return new WaitForEndOfFrame();
		
		if(!Application.isEditor){
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Share Via");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), mSubject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), mBody);
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}
		mIsProcessing = false;
		
	}

	/// <summary>
	/// Same design-to-screen mapping as on the complete screen: 800x480 coordinates are scaled by
	/// the screen size, so x=270 at width 1200 becomes 405.
	/// </summary>
	private float ScaleX (float x) {
		float wScale = (Screen.width - 800) / 800.0f * 100;
		float gap = x * wScale / 100;
		return x + gap;
	}
	
	private float ScaleY (float y) {
		float hScale = (Screen.height - 480) / 480.0f * 100;
		float gap = y * hScale / 100;
		return y + gap;
	}
}
