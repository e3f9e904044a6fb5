/*
 * Shows the end-of-level result screen. Start saves the level's star count under "LevelStars" plus
 * the level number. It loads the background, title, star board and a review image picked by star
 * count, and builds three buttons whose ids 1 to 3 select next, replay and rate us. Each frame,
 * Update advances the star reveal and sends input either to the buttons or to the rate-us popup,
 * and OnGUI draws whichever of the two is active. While the full-frame ad reports it is showing,
 * both stay idle except for Escape, which stops fetching that ad.
 */
using UnityEngine;
using System;

public class LevelComplete : MonoBehaviour {

	private Texture2D _mTextureBg;
	private Texture2D _mTextureStar;
	private Texture2D _mTextureReview;
	private Texture2D _mTextureTitle;
	private Texture2D _mTextureStarBoard;
	private Rect _mRectReview;
	private Rect _mRectTitle;
	private Rect _mRectStarBoard;
	private Rect _mRectBg;
	
	private const int NEXT = 1;
	private const int REPLAY = 2;
	private const int RATEUS = 3;
	
	private Rect[] _mRectStar = new Rect[3];
	private GuiButton[] mButton = new GuiButton[3];
	private RateusPopup _mRateUsPopUp;
	private AddFullFrame _AddFrame;
	private BannerAddImp _BannerAddImp;
	
	float mScale1 = 4;
	float mScale2 = 4;
	float mScale3 = 4;

	int showStar = 1;

	void Start (){
		// The value replaces whatever was saved for this level before; the level screen reads it
		// back as the star count shown under that level's button.
		PlayerPrefs.SetInt ("LevelStars"+GameModel.mLevel, GamePlay.howMuchStarsShow);
		_mTextureBg = Resources.Load("Complete/background") as Texture2D;
		_mRectBg = new Rect(0,0,Screen.width,Screen.height);

		_mTextureStar = Resources.Load("Complete/star") as Texture2D;
		
		_mTextureTitle = Resources.Load("Complete/Level-complete") as Texture2D;
		_mRectTitle = new Rect(	ScaleX(273),ScaleY(0),
		                       	ScaleX(_mTextureTitle.width),ScaleY(_mTextureTitle.height));
		_mTextureStarBoard = Resources.Load("Complete/star-board") as Texture2D;
		_mRectStarBoard = new Rect(	ScaleX(567),ScaleY(0),
		                           	ScaleX(_mTextureStarBoard.width),ScaleY(_mTextureStarBoard.height));
		// Star counts 1, 2 and 3 map to the three review images; the loaded image's size then sets
		// _mRectReview below.
		if(GamePlay.howMuchStarsShow == 1){
			_mTextureReview = Resources.Load("Complete/Could-be-better") as Texture2D;
		}
		else if(GamePlay.howMuchStarsShow == 2){
			_mTextureReview = Resources.Load("Complete/Good") as Texture2D;
		}
		else if(GamePlay.howMuchStarsShow == 3){
			_mTextureReview = Resources.Load("Complete/Perfect") as Texture2D;
		}
		_mRectReview = new Rect(	ScaleX(36),ScaleY(0),
		                       	ScaleX(_mTextureReview.width),ScaleY(_mTextureReview.height));
		//Load Button
		LoadButton();
		
		_mRateUsPopUp = new RateusPopup();
		_AddFrame = GetComponent<AddFullFrame>();
		_BannerAddImp = GetComponent<BannerAddImp>();
		
		//Rected OpenGoole Ad
		InitializeAddHandler._GoogleBannerBottomAd.ShowGoogleBannerAdd();
			
	}
	
	private void LoadStar () {

		int[] mStarX = new int[]{577,636,694};
		int[] mStarY = new int[]{42,42,42};
		_mTextureStar = Resources.Load("Complete/star") as Texture2D;
		
		for (int aI = 0; aI < _mRectStar.Length; aI++) {
			_mRectStar[aI] = new Rect(	ScaleX(mStarX[aI]),ScaleY(mStarY[aI]),
			                          	ScaleX(_mTextureStar.width),ScaleY(_mTextureStar.height));
		}
	}
	
	private void LoadButton () {
		int[] mButtonX = new int[]{72,319,575};
		int[] mButtonY = new int[]{223,225,226};
		
		for (int aI = 0; aI < mButton.Length; aI++) {
			// Button aI gets texture "Complete/1" to "Complete/3" and id aI+1, which is how the
			// ids line up with NEXT, REPLAY and RATEUS.
			mButton[aI] = new GuiButton("Complete/"+(aI+1),mButtonX[aI]
											,mButtonY[aI],(aI+1));
			mButton[aI].ButtonPressedEvent += new GuiButton.ButtonPressed(ButtonPressedEvent);
		}
	}
	
	private void ButtonPressedEvent (int aId) {
		switch (aId) {
		case NEXT:
			

			// Up to level 40 the game moves to the next level and keeps both counters equal. From
			// there on, mLevel is drawn at random from 11 to 40, since Random.Range with ints
			// excludes its upper bound, while mGameLevel keeps counting: at mGameLevel 40 the next
			// press plays a random level and sets mGameLevel to 41.
			if (GameModel.mGameLevel < 40) {
					GameModel.mLevel++;
					GameModel.mGameLevel = GameModel.mLevel;
				} else if(GameModel.mGameLevel >=40){
					GameModel.mLevel = UnityEngine.Random.Range(11,41);
					GameModel.mGameLevel++;
				}
			// "LevelPlayed" is what LevelScreen reads as the unlocked count, so this save unlocks
			// the next level, unless a higher one is unlocked already.
			PlayerPrefs.SetInt ("LevelPlayed", Mathf.Max (PlayerPrefs.GetInt ("LevelPlayed", 1), GameModel.mGameLevel));
			InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner();
			
				
			Application.LoadLevel("GamePlay");


			break;
		case REPLAY:
			InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner();		
			
			Application.LoadLevel("GamePlay");

			break;
		case RATEUS:
			_mRateUsPopUp.IsRateUsShow = true;
			break;
		}

	}
	
	void Update () {
		// Star() advances the reveal first. Input then goes to the popup alone while it is open;
		// otherwise it goes to the buttons and to Escape, which hides the banner and returns to
		// the level screen.
		if(!_AddFrame.isSHowingFrameAdd){
			Star ();

			if (!_mRateUsPopUp.IsRateUsShow) {
				for (int aI = 0; aI < mButton.Length; aI++) {
					mButton[aI].HandleInput();
					
				}
				if (Input.GetKeyDown (KeyCode.Escape)) {

					InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner();
					Application.LoadLevel ("LevelScreen");

				}
			} else {
				_mRateUsPopUp.HandleInput();
			}
		}else {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				_AddFrame.StopFetchingAdd();
			}
		}
	}
	
	/// <summary>
	/// Each call lowers the current scale by 0.25 from 4, so the first reaches 1 on the 12th call
	/// and unlocks the second star. The second starts on that same call and reaches 1 on the 23rd,
	/// unlocking the third. The scales act as countdowns; only showStar reaches OnGUI.
	/// </summary>
	private void Star () {
		mScale1 -= 0.25f;
		
		if (mScale1 <= 1) {
			mScale1 = 1;
			showStar = 2;
		}
		
		if (showStar >= 2) {
			mScale2 -= 0.25f;
			
			if (mScale2 <= 1) {
				mScale2 = 1;
				showStar = 3;
			}
		}
		
		if (showStar >= 3) {
			mScale3 -= 0.25f;
			
			if (mScale3 <= 1) {
				mScale3 = 1;
			}
		}
	}
	
	void OnGUI () {
		if(!_AddFrame.isSHowingFrameAdd)
		{
			if (!_mRateUsPopUp.IsRateUsShow) {
				GUI.DrawTexture(_mRectBg,_mTextureBg);
				GUI.DrawTexture(_mRectReview,_mTextureReview);
				GUI.DrawTexture(_mRectTitle,_mTextureTitle);
				GUI.DrawTexture(_mRectStarBoard,_mTextureStarBoard);
			
				for (int aI = 0; aI < mButton.Length; aI++) {
					mButton[aI].OnGui();
				}
				// Star positions are in the 800x480 design space. The first star appears at once;
				// the others appear once the reveal has reached them, and only if that many stars
				// were earned.
				if (GamePlay.howMuchStarsShow >= 1) {
					GUI.DrawTexture(new Rect(ScaleX(579),ScaleY(46),
				 		                         ScaleX(_mTextureStar.width),ScaleY(_mTextureStar.height)),_mTextureStar);
				}
				if (showStar >= 2 && GamePlay.howMuchStarsShow >= 2) {
					GUI.DrawTexture(new Rect(ScaleX(638),ScaleY(46),
				 		                         ScaleX(_mTextureStar.width),ScaleY(_mTextureStar.height)),_mTextureStar);
				}
				if (showStar >= 3 && GamePlay.howMuchStarsShow >= 3) {
					GUI.DrawTexture(new Rect(ScaleX(696),ScaleY(46),
				 		                         ScaleX(_mTextureStar.width),ScaleY(_mTextureStar.height)),_mTextureStar);
				}
				
				_BannerAddImp.SetXAndY(false,300,100,true);
			} else {
				// Escape is checked here while the popup is open, because Update hands the popup
				// its input but handles Escape only for the main screen.
				if (Input.GetKeyDown (KeyCode.Escape)) {
					_mRateUsPopUp.IsRateUsShow = false;
				}
				_mRateUsPopUp.OnGui();
			}
		}else {
			
		}
	}
	
	/// <summary>
	/// Maps a coordinate from the 800-wide design to the screen, in effect x * Screen.width / 800:
	/// at width 1600, x=273 gives wScale 100, gap 273 and a result of 546. ScaleY does the same
	/// against 480, so y=130 at height 720 gives 195.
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
