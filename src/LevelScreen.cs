/*
 * Runs the level-select screen: 40 level buttons on four pages, each page a screen wide, with ten
 * buttons per page in two rows of five. Start reads the unlocked count from "LevelPlayed", lays
 * out the pages once, and builds the buttons with each level's saved stars. Update turns a
 * horizontal swipe into the MoveButtons coroutine, which slides pages and buttons by one screen
 * width; when the slide ends, ReUpdateButton rebuilds the buttons from the new page positions. The
 * page rectangles and isDefineView are static, so the current page survives leaving and reopening
 * the screen. OnGUI draws the pages, the buttons, digit images for unlocked levels and locks for
 * the rest.
 */
using UnityEngine;
using System.Collections;

public class LevelScreen : MonoBehaviour {


	private Texture2D[] mBackground = new Texture2D[1];
	private Texture2D[] mLevelNumber = new Texture2D[10];
	private Texture2D mLockTexture;
	private Texture2D mLevelTitle;
	private Texture2D mTextureTitle;
	private Texture2D _mTextureBleckStar;

	private Rect mRectTitle;
	
	/// <summary>
	/// Static so the page offsets persist across scene loads; only entries 0 to 3 are used as
	/// pages.
	/// </summary>
	private static Rect[] mBackgroundRect = new Rect[9];
	private static Rect[] mLevelTitleRect = new Rect[9];
	private Rect mRectStar1;
	private Rect mRectStar2;
	private Rect mRectStar3;
	private Rect mNumberRect;
	
	private GuiButton[] mLevelButton = new GuiButton[40];
	private int[] mStarLevelCount = new int[40];

	
	public static int mLevelSelected = 1;
	public static int mBackgroundCounter = 1;
	public static int mGameScore = 0;
	
	private float mNumberWidth;
	private float mNumberHeight;
	private float mLevelTitleWidth;
	private float mLevelTitleHeight;
	private float mLockTextureWidth;
	private float mLockTextureHeight;
	private int mScreenNumber;
	/// <summary>
	/// Set after the first Start, so later Starts keep the existing page offsets instead of
	/// resetting to page one.
	/// </summary>
	private static bool isDefineView = false;
	
	bool IsTracking = true;
	string mText = "1";
	private BannerAddImp _BannerAddImp;
	int WIDTH_SCALE = Screen.width;
	int HEIGHT_SCALE = Screen.height;
	private float _width;
	private float _height;
	private float _margin;
	public int Gap;
	private float _mWidth;
	private float TempPos;
	private bool isTouch;
	private bool mLeftMove;
	private float _mFlickDistance;
	private float _TouchX;
	private float _TouchY;
	private bool isLeftFromRight;
	private bool isRightFromLeft;
	private bool mMove;
	private float dist;
	private LevelStar[] mLevelStar = new LevelStar[40];
	public int XCord;
	private bool isRectUpdated = false;

	// Use this for initialization
	void Start () {

		GameModel.mUnLockedLevel = PlayerPrefs.GetInt("LevelPlayed",1);

		for (int i=0; i<1; i++) {

			mBackground[i] = Resources.Load("LevelSelectionImage/background") as Texture2D;
		}
	

		
		mLockTexture = Resources.Load("LevelSelectionImage/Lock-icon") as Texture2D;
		mLockTextureWidth = ScaleX(mLockTexture.width);
		mLockTextureHeight = ScaleY(mLockTexture.height);
		
		for (int i = 0; i < 10; i++) {
			mLevelNumber[i] = Resources.Load("New_Number/"+i) as Texture2D;
		}
		
		mNumberWidth = ScaleX(39);
		mNumberHeight = ScaleY(37);
		
		int _Width = 0;
		// Pages are laid out side by side: at width 800 their x values are 0, 800, 1600 and 2400.
		if (!isDefineView) {
			for (int i=0; i<4; i++) {
				mBackgroundRect[i] = new Rect (_Width, 0, 
				                               Screen.width * 100 / 100, Screen.height);
				mLevelTitleRect[i] = new Rect (_Width + (Screen.width - mLevelTitleWidth) / 2.0f,
				                               ScaleY (20.83333f), ScaleX (mLevelTitleWidth), 
				                               ScaleY (mLevelTitleHeight));
				_Width = _Width + Screen.width * 100 / 100;
			}
		}
		LoadButton();
		isDefineView = true;
	}
	
	private void LoadButton () {
		
		// Column width is 19% and the left margin 4% of the screen, and column c sits at c*_width
		// + _margin + ScaleX(10). At 800x480 that gives x 42, 194, 346, 498 and 650, with rows at
		// y 130 and 300.
		_width = (Screen.width*19/100);
		_height = (Screen.height*19/100);
		_margin = (Screen.width*4/100);
		_mWidth = (mBackgroundRect[0].width*20.0f/100);
		
		float[] mButtonX = new float[]{0 + _margin + ScaleX(10),_width + _margin + ScaleX(10),
			2*_width + _margin + ScaleX(10),3*_width + _margin + ScaleX(10),4*_width + _margin + ScaleX(10),
			0 + _margin + ScaleX(10),_width + _margin + ScaleX(10),2*_width + _margin + ScaleX(10),
			3*_width + _margin + ScaleX(10),4*_width + _margin + ScaleX(10)};
		float[] mButtonY = new float[]{ScaleY(130), ScaleY(130), ScaleY(130), ScaleY(130), ScaleY(130),
			ScaleY(300), ScaleY(300), ScaleY(300), ScaleY(300), ScaleY(300)};
		int k = 0;
		for (int i = 0; i < mLevelButton.Length; i++) {
			
			mLevelButton[i] = new GuiButton("LevelSelectionImage/Button-1",0,0,(i+1));
			
			// k runs 0 to 9 and restarts on each page, so k equals i % 10 and i/10 picks the page.
			// Level 14 (i=13) takes column slot 3 on page 1: x = 498 plus that page's x, which is
			// 1298 while the first page sits at x 0.
			if (k % 10 == 0) {
				k = 0;
			}
			
			mLevelButton[i].X = mButtonX[k] + mBackgroundRect[i/10].x;
			mLevelButton[i].Y = mButtonY[k];
			
			
			mLevelButton[i].ButtonPressedEvent += new GuiButton.ButtonPressed(LevelScreen_ButtonPressedEvent);
			k++;
			
			Vector2 aPosition = new Vector2(mLevelButton[i].X,mLevelButton[i].Y);
			_mTextureBleckStar = Resources.Load("LevelSelectionImage/star-black") as Texture2D;
			mRectStar1 = new Rect(	aPosition.x + ScaleX(5),aPosition.y + ScaleY(105),
			                      	ScaleX(_mTextureBleckStar.width),ScaleY(_mTextureBleckStar.height));

			// Saved stars default to 0 for levels never completed. Each button's LevelStar is
			// built once here and keeps its count for the life of the screen.
			mStarLevelCount[i] = PlayerPrefs.GetInt("LevelStars"+(i+1),0);
			Debug.Log (mStarLevelCount[k]);
			mLevelStar[i] = new LevelStar(mStarLevelCount[i]);
		}
		
		
		

	}
	
	/// <summary>
	/// Rebuilds all 40 buttons from the current page offsets, replacing the positions moved by
	/// MoveButtons, so the buttons follow the overshoot correction applied to the pages. It reuses
	/// _width and _margin from LoadButton, which must have run first, and leaves mLevelStar
	/// untouched.
	/// </summary>
	private void ReUpdateButton () {
		
		float[] mButtonX = new float[]{0 + _margin + ScaleX(10),_width + _margin + ScaleX(10),
			2*_width + _margin + ScaleX(10),3*_width + _margin + ScaleX(10),4*_width + _margin + ScaleX(10),
			0 + _margin + ScaleX(10),_width + _margin + ScaleX(10),2*_width + _margin + ScaleX(10),
			3*_width + _margin + ScaleX(10),4*_width + _margin + ScaleX(10)};
		float[] mButtonY = new float[]{ScaleY(130), ScaleY(130), ScaleY(130), ScaleY(130), ScaleY(130),
			ScaleY(300), ScaleY(300), ScaleY(300), ScaleY(300), ScaleY(300)};
		int k = 0;
		
		for (int i = 0; i < mLevelButton.Length; i++) {
			mLevelButton[i] = new GuiButton("LevelSelectionImage/Button-1",0,0,(i+1));
			
			if (k % 10 == 0) {
				k = 0;
			}
			
			mLevelButton[i].X = mButtonX[k] + mBackgroundRect[i/10].x;
			mLevelButton[i].Y = mButtonY[k];
			
			
			mLevelButton[i].ButtonPressedEvent += new GuiButton.ButtonPressed(LevelScreen_ButtonPressedEvent);
			Vector2 aPosition = new Vector2(mLevelButton[i].X,mLevelButton[i].Y);
			_mTextureBleckStar = Resources.Load("LevelSelectionImage/star-black") as Texture2D;
			mRectStar1 = new Rect(	aPosition.x + ScaleX(5),aPosition.y + ScaleY(105),
			                      	ScaleX(_mTextureBleckStar.width),ScaleY(_mTextureBleckStar.height));
			k++;
		}
		
	}

	private void mRightButton_ButtonPressedEvent (int id) {
		IsTracking = false;
		isRightFromLeft = true;
		isLeftFromRight = false;
	}
	
	private void mLeftButton_ButtonPressedEvent (int id) {
		IsTracking = false;
		isRightFromLeft = false;
		isLeftFromRight = true;
	}
	
	/// <summary>
	/// id is the level number, 1 to 40, given at construction. Setting mLevel and mGameLevel to the
	/// same value puts the complete screen's next button on its sequential path.
	/// </summary>
	private void LevelScreen_ButtonPressedEvent (int id){
		mLevelSelected = id;
		GameModel.mLevel = id;
		GameModel.mGameLevel = id;
		GameModel._GameState = GameModel.GameState.GameStatePlaying;
		
		Application.LoadLevel ("GamePlay");
	}
	
	private void HandleInput () {
		if (Input.touchCount > 0) {
			Touch aTouch = Input.GetTouch(0);
			Vector2 aTouchPosition = aTouch.position;
			
			switch (aTouch.phase) {
				
			case TouchPhase.Began:
				_TouchX = aTouchPosition.x;
				isTouch = true;
				break;
				
				
			case TouchPhase.Ended:
				isTouch = false;
				// Positive when the finger moved left, which asks for the next page. Because
				// ScaleX only multiplies by Screen.width/800, comparing ScaleX(_mFlickDistance)
				// with ScaleX(10) is the same as comparing the raw distance with 10 pixels.
				_mFlickDistance = _TouchX - aTouchPosition.x;
				if (ScaleX (_mFlickDistance) < -ScaleX (10)) {
					mLeftMove = false;
				}
				if (ScaleX (_mFlickDistance) < ScaleX (10)) {
					mLeftMove = true;
				}
				
				mMove = true;
				break;
			}
		}
		
		// A slide starts only if no other slide is running. The next page is allowed while page 3
		// starts more than ScaleX(10) from the left edge, and the previous page while page 0 lies
		// left of the screen.
		if (mMove && IsTracking) {
			mMove = false;
			
			if (ScaleX (_mFlickDistance) > ScaleX(10)) {
				if (mBackgroundRect [3].x > ScaleX (10)) {
					TempPos = mBackgroundRect [2].x;
					_mFlickDistance = 0;
					IsTracking = false;
					isRightFromLeft = true;
					isLeftFromRight = false;
					StartCoroutine (MoveButtons ());
				}
			}
			
			else if (ScaleX (_mFlickDistance) < -ScaleX (10)) {
				if (mBackgroundRect [0].x < 0) {
					_mFlickDistance = 0;
					IsTracking = false;
					isRightFromLeft = false;
					isLeftFromRight = true;
					StartCoroutine (MoveButtons ());
				}
			}
		}
		
		
		
		if (IsTracking) {
			// Only unlocked buttons get input while no slide is running, so locked levels cannot
			// be started; past level 40 all of them are unlocked.
			for (int i=0; i<GameModel.mUnLockedLevel && i<mLevelButton.Length; i++) {
				mLevelButton[i].HandleInput ();
			}
		}
	}
	/// <summary>
	/// Slides all pages and buttons in steps of 40 scaled pixels, one step a frame on the main
	/// thread, until a full screen width has been covered.
	/// </summary>
	private IEnumerator MoveButtons () {
			// Speed is subtracted from every x, so isRightFromLeft (positive speed) moves content
			// left toward later pages. ScaleX(40) equals Screen.width/20, so a slide takes about
			// 20 frames. dist adds up the distance moved, and extra is the amount beyond one
			// screen width.
			while (!IsTracking) {
				
				float Speed = 0;
				if (isLeftFromRight) {
					Speed = -ScaleX(40);
				} else if (isRightFromLeft) {
					Speed = ScaleX(40);
				} else {
					Speed = 0;
				}
				
				for (int i = 0; i < mLevelButton.Length; i++) {
					Vector2 aPosition = new Vector2(mLevelButton[i].X,mLevelButton[i].Y);
					
					aPosition.x -= Speed;
					mLevelButton[i].X = aPosition.x;
					mLevelButton[i].Y = aPosition.y;
				}
				
				for (int i=0; i<4; i++) {
					float px = mBackgroundRect [i].x;
					px -= Speed;
					XCord = (int)px;
					mBackgroundRect[i].x = px;
				}
				dist = dist + Mathf.Abs(Speed);
				XCord = (int)dist;
				if (dist >= Screen.width) {
					
					float extra = dist - Screen.width;
					Gap = (int)extra;
					// The overshoot is taken back from the pages only; isRectUpdated makes Update
					// rebuild the buttons from the corrected pages.
					if (isRightFromLeft) {
						for (int i = 0; i < 4; i++) {
							mBackgroundRect [i].x += extra;
							isRectUpdated = true;
						}

						
					}
					
					if (isLeftFromRight) {
						for (int i = 0; i < 4; i++) {
							mBackgroundRect [i].x -= extra;
							isRectUpdated = true;
						}

						
					}
					isLeftFromRight = false;
					isRightFromLeft = false;
					IsTracking = true;
					dist = 0;
				}
				
				yield return null;
			}
	}
	
	/// <summary>
	/// A slide cut short by leaving the screen is run to its end, so the static page positions
	/// are a whole page apart from where it started when the screen opens again. The slide's
	/// state is in the fields, so a fresh MoveButtons goes on from where it stopped.
	/// </summary>
	void OnDestroy () {
		IEnumerator aSlide = MoveButtons ();
		while (aSlide.MoveNext ()) {
		}
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GameModel._GameScene = GameModel.GameScene.Menu;
			Application.LoadLevel ("MainMenu");
		}
		
		HandleInput ();
		// After a slide the buttons are rebuilt before the star positions below are synced, so the
		// stars follow the new button positions in the same frame.
		if (isRectUpdated) {
			
			ReUpdateButton();
			Gap = 0;
			isRectUpdated = false;
		}
		for(int i=0; i<mLevelButton.Length; i++){
			Vector2 aPosition = new Vector2(mLevelButton[i].X,mLevelButton[i].Y);
			
			mLevelStar[i].SetStarPosition(aPosition,mLevelButton[i].Height);
		}
	}
	
	void OnGUI () {
		
		for (int i = 0; i < 4; i++) {
			
			GUI.DrawTexture(mBackgroundRect[i],mBackground[0]);
			
			
		}
		
		for (int i=0; i<mLevelButton.Length; i++) {
			mLevelButton[i].OnGui();
			// Levels at or above the unlocked count get a lock centered on the button and raised
			// by ScaleY(15), plus the black star strip along the button's bottom edge.
			if (i>GameModel.mUnLockedLevel-1) {
				float x = mLevelButton[i].X + (mLevelButton[i].Width - mLockTextureWidth)/2;
				float y = mLevelButton[i].Y + (mLevelButton[i].Height - mLockTextureHeight)/2;
				GUI.DrawTexture (new Rect((int)x,
				                          (int)y - ScaleY(15)
					                          ,mLockTextureWidth,mLockTextureHeight),mLockTexture);
				GUI.DrawTexture(new Rect(mLevelButton[i].X,
				                         mLevelButton[i].Y + mLevelButton[i].Height - ScaleY(_mTextureBleckStar.height),
				                         ScaleX(_mTextureBleckStar.width),ScaleY(_mTextureBleckStar.height)),_mTextureBleckStar);
			}
			else {
				SetText(i+1);
				// The number is centered as if every digit were mNumberWidth wide, but each next
				// digit is placed only mNumberWidth - ScaleX(10) further right, so digits overlap
				// a little. At width 800, level 12 is centered as 78 pixels and its second digit
				// starts 29 pixels after the first.
				mNumberRect = new Rect (mLevelButton[i].X + (mLevelButton[i].Width - mNumberWidth*mText.Length)/2,
				                        mLevelButton[i].Y + mLevelButton[i].Height*0.2125f,
				                        mNumberWidth,mNumberHeight);
				
				
				float px = mNumberRect.x;
				float py = mNumberRect.y;
				for (int j=0; j<mText.Length; j++) {
					// Subtracting 48, the character code of '0', turns a digit character into the
					// index of its texture, New_Number/0 to 9.
					int a = mText[j];
					
					mNumberRect = new Rect(px,py,mNumberWidth,mNumberHeight);
					GUI.DrawTexture(mNumberRect,mLevelNumber[a-48]);
					px = px + mNumberWidth - ScaleX(10);
				}
				mLevelStar[i].DrawStar(mLevelButton[i].X,mLevelButton[i].Y + mLevelButton[i].Height - ScaleY(_mTextureBleckStar.height));
				
			}
		}
		
	}

	public void SetText(int aNumber) {
		mText = ConvertIntToString(aNumber);
	}
	
	public string ConvertIntToString(int aNumber)
	{
		return aNumber.ToString();
	}

	/// <summary>
	/// Scales an 800x480 design coordinate to the screen, in effect x * Screen.width / 800;
	/// likewise ScaleY(300) at height 720 gives 450.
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
