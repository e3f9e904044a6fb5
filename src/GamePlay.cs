/*
 * Runs one level of a water-pouring puzzle: Start asks GameModel for the current level, builds the
 * pots from its capacity and water-level arrays, and sets up textures, buttons and the settings
 * overlay. Each Update syncs background sound, reads touches to drag a pot, then checks the held
 * pot against the Toty band, the other pots and the scale, and finally tests win, move-out and
 * time-out. OnGUI draws the scene in immediate mode from the same state. Most of that state is
 * shared: mPotSelectedIndex, mRectCollision, mCollisionState, mMovesCount and the static mTimer. A
 * level-intro panel slides in first, and the game timer only starts once its target button has
 * slid it away.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class GamePlay : MonoBehaviour
{

		/// <summary>
		/// Ids handed to the gameplay GuiButtons and switched on in ButtonPressedEvent;
		/// BUTTON_ID_UNDO has no button built for it here.
		/// </summary>
		private const int BUTTON_ID_PLAY_AGAIN = 1;
		private const int BUTTON_ID_UNDO = 2;
		private const int BUTTON_ID_TARGET = 3;
		/// <summary>
		/// Ids 10 to 16 belong to the settings buttons, and all of them are routed through
		/// HandleButtonPressedEvent1.
		/// </summary>
		public const int mSOUND1_ID = 10;
		public const int mSOUND2_ID = 11;
		public const int mSOUND_ON_ID = 12;
		public const int mSOUND_OFF_ID = 13;
		public const int mSHARE_TEXT_ID = 14;
		public const int mSOUND1_DISABLED_ID = 15;
		public const int mSOUND2_DISABLED_ID = 16;
		private PageIndex _mPageIndex;
		/// <summary>
		/// showStars rewrites this every gameplay frame. Because the field is static, it keeps its
		/// last value after the scene changes.
		/// </summary>
		public static int howMuchStarsShow = 1;
		/// <summary>
		/// Holds the last string built by GetTimeInSecond.
		/// </summary>
		private static string mTimeCounter = "00:00:00";

		[SerializeField]
		private AudioClip[] _SoundClip;
		/// <summary>
		/// Records what the held pot has already touched during the current drag. This makes the
		/// fill at the Toty band and the halving at the scale fire only once per drag. It goes back
		/// to None when the touch ends.
		/// </summary>
		private enum ColllisionState
		{
				Pot,
				WaterTank,
				Thrash,
				Scale,
				None
		}
	
		private ColllisionState mCollisionState = ColllisionState.None;

		/// <summary>
		/// Chooses which screen Update and OnGUI serve: the level itself, or the dimmed settings
		/// panel drawn over it.
		/// </summary>
		private enum PageIndex
		{
				GamePlay,
				Settings
		}
	
		private Texture2D mTextureBackground;
		private Texture2D mTextureToty;
		private Texture2D mTextureTotyg;
		private Texture2D mTextureTrash;
		private Texture2D mTextureTrashg;
		private Texture2D mTextureDothis;
		private Texture2D mBlackBackground;
		private Rect mBackgroundRect;
		private Texture2D mTextureTimerrDisable;
		private Texture2D mTextureTimer;
		private Texture2D mTextureScaler;
		private Texture2D mTextureTabToPlay;
		private Texture2D mTextureTabToPlay1;
		/// <summary>
		/// Rebuilt in OnGUI every frame while isArrow is set, so the value from LoadArrow is only a
		/// starting size.
		/// </summary>
		private Rect mRectArrow;
	
		/// <summary>
		/// Four animation frames, loaded from "Arrow/1" to "Arrow/4". UpdateArrow cycles through
		/// them.
		/// </summary>
		private Texture2D[] mTextureArrow = new Texture2D[4];
		/// <summary>
		/// The level-intro panel. It starts one width off the left edge, TargetPopup slides it to
		/// the centre, and after the target button is pressed it slides out to the right.
		/// </summary>
		private Rect mRectTabToPlay;
		private Rect mRectBackground;
		private Rect mRectToty;
		private Rect mRectTotyg;
		private Rect mRectTrash;
		private Rect mRectTrashg;
		private Rect mRectDothis;
		private Rect mRectTarget;
		private Rect mRectTime;
		private Rect mRectScaler;
		/// <summary>
		/// A band under the Toty texture that runs to the bottom of the screen. A held pot that
		/// overlaps it is filled to capacity.
		/// </summary>
		private Rect mRectTotyCollision;
		/// <summary>
		/// A copy of the held pot's rect, used for every overlap test. When nothing is held it is
		/// parked at the bottom-right corner with zero size, outside the visible area.
		/// </summary>
		private Rect mRectCollision;
		private GuiButton mplayagainButton;
		private GuiButton mundo;
		private GuiButton mTargetButton;
		private bool totyColorChange = false;

		private bool trashColorChange = false;
	
		/// <summary>
		/// Set once moves or time run out. From then on Update skips the fill, empty, arrow and
		/// scale checks.
		/// </summary>
		private bool levelHandle = false;
		/// <summary>
		/// Holds -1 until the first pick. After a release it keeps the last picked pot. Checks that
		/// use mRectCollision then find nothing, because that rect has been parked off screen.
		/// </summary>
		private int mPotSelectedIndex = -1;
		/// <summary>
		/// The pot that received the last pour, set in collisionPotWithPot and read by
		/// FilloneWhileEmptyOtherPot.
		/// </summary>
		private int mCollisionPotIndex = -1;
		private int mPrevoisPotIndex = -1;
		private List<Pot> mlistPot = new List<Pot> ();

		/// <summary>
		/// Counts down from TARGET_MOVES_COUNT. Each fill, empty, pour or halving costs one.
		/// </summary>
		private int mMovesCount = 0;
		/// <summary>
		/// Seconds left, starting at MAX_TIME. StartGameTimer lowers it by one per second. It is
		/// static so that the static GetTimeInSecond can read it.
		/// </summary>
		private static int mTimer;
		private Texture2D mTextureGameOver;
		private Rect mRectGameOver;
		private Texture2D mTextureGameFailed;
		private Rect mRectGameFailed;
		/// <summary>
		/// xPos and yPos give 8 and 4.8 units across the full screen width and height. Together
		/// with these constants, Start turns a screen point into xPart and yPart. For example, on
		/// an 800-wide screen a Toty width of 100 gives -(4 - 100 * 0.01) = -3.
		/// </summary>
		private float kVerticalConst = 2.4f;
		private float kHorizonticalConst = 4.0f;
		private float xPos = 8.0f / Screen.width;
		private float yPos = 4.8f / Screen.height;
		/// <summary>
		/// Length of one timer tick, in seconds.
		/// </summary>
		private float countDuration1 = 1f;

		private GUIStyle font;
		private ParticleEmitter _Particle1;
		/// <summary>
		/// True while the intro panel is in play. The game timer only advances once TargetPopup
		/// clears it.
		/// </summary>
		private bool isMoveing = true;
		private Vector2 _mTouch = Vector2.zero;
		/// <summary>
		/// Set by a double-tap empty. While it is set, Rotation spins the selected pot, and OnGUI's
		/// normal loop skips that pot so it is drawn only once, rotated.
		/// </summary>
		public bool isWaterDrop = false;
		private BannerAddImp _BannerAddImp;
		private float xPart;
		private float yPart;
		private Texture2D mHelpTexture;
		private Rect mHelpRect;
		private AudioPlayer1 _mBgSoundPlayer;

		/// <summary>
		/// counter1, counter2 and counter3 time the highlight of the Toty, the trash and the first
		/// pot. Update clears each highlight when its counter passes its limit.
		/// </summary>
		private int counter1;
		private int counter2;
		private int counter3;
		private int counter4;
		private int mCurrent;
		/// <summary>
		/// Seconds the help box has rested at its stop point. MoveHelpBox waits for 2 before moving
		/// it again.
		/// </summary>
		private float mHelpDeltaTime;
		private float angle;
		private float currentTime1;
		private bool isMid;
		private string State;
		private bool isPotPressed;
		private bool isPotMoveing;
		private bool isPotFill;
		/// <summary>
		/// Y, mPosX and mPosY hold the top-left of the pot under the held pot. ShowArrow sets them
		/// and OnGUI uses them to place the arrow.
		/// </summary>
		private float Y;
		private float mPosX;
		private float mPosY;
		private bool isArrow;
		private bool isShowHelpBox;
		private string GameOver;
		private int mdelayCounter;
		/// <summary>
		/// UpdateCounter counts frames between arrow frames, and ArrowCounter indexes
		/// mTextureArrow.
		/// </summary>
		private int UpdateCounter;
		private int ArrowCounter;

		/*******For Settings Variables****/
		private Texture2D _mBgSetting_Texture;
		private Rect _mSettingRect;
		/// <summary>
		/// Lets the level-1 help box appear only on the first intro dismissal in this scene
		/// instance. Reloading the scene creates a new instance, which resets this field.
		/// </summary>
		private bool isFirstTime = true;
		private GuiButton _mSound_ON;
		private GuiButton _mSound_OFF;
		private GuiButton _mSOUND1;
		private GuiButton _mSOUND2;
		private GuiButton _mShareText;
		private GuiButton _mSETTING;
		private GuiButton mSOUND1_Disabled;
		private GuiButton mSOUND2_Disabled;
		/// <summary>
		/// Subject and body text placed in the share intent by ShareScreenshot.
		/// </summary>
		private string subject = "Puzzle Game for You";
		private string body = "Check out puzzle 'Water Mistry' for Android. https://share.example/water-puzzle";
		
		/// <summary>
		/// While IsRateUsShow is set, OnGUI draws only this popup, and input goes to it only on the
		/// settings page.
		/// </summary>
		private RateusPopup _mRateusPopup;

		#region Iphone Changes

		/// <summary>
		/// A 1x1 black pixel. OnGUI stretches it over the screen at half alpha to dim the game
		/// behind the settings panel.
		/// </summary>
		private Texture2D blackTexture;

		#endregion

		void Start ()
		{
				// Apply uploads the pixel set by SetPixel; before that call the texture does not
				// show the new colour.
				blackTexture = new Texture2D (1, 1);
				blackTexture.SetPixel (0, 0, Color.black);
				blackTexture.Apply ();

				_mRateusPopup = new RateusPopup ();
				// Builds the settings button and panel first. The rest of Start does not depend on
				// it.
				LoadSettingData ();
				_mPageIndex = PageIndex.GamePlay;
				mHelpTexture = Resources.Load<Texture2D> ("playingGame/help");
				// The scene needs an object tagged "AudioPlayer" carrying AudioPlayer1.
				// FindGameObjectWithTag returns null when there is none, and the next line would
				// then throw.
				GameObject _SoundObject = GameObject.FindGameObjectWithTag ("AudioPlayer");
				_mBgSoundPlayer = _SoundObject.GetComponent<AudioPlayer1> ();
				_Particle1 = GetComponentInChildren<ParticleEmitter> ();
				font = new GUIStyle ();
				// The font scales with screen width: 14 px at 480 wide, 28 px at 960.
				font.fontSize = 14 * Screen.width / 480;
				mTextureGameOver = Resources.Load ("playingGame/lc") as Texture2D;
				mTextureGameFailed = Resources.Load ("playingGame/over") as Texture2D;

				mTextureBackground = Resources.Load<Texture2D> ("playingGame/background");
				mTextureToty = Resources.Load<Texture2D> ("playingGame/Toty");
				mTextureScaler = Resources.Load<Texture2D> ("playingGame/Scale");
				mTextureTimerrDisable = Resources.Load<Texture2D> ("playingGame/clockp");
				mTextureTimer = Resources.Load<Texture2D> ("playingGame/clock");
				mTextureTabToPlay = Resources.Load<Texture2D> ("playingGame/win1");
				mTextureTabToPlay1 = Resources.Load<Texture2D> ("playingGame/win");

				// Both end panels start one scaled texture height above the screen. stageOver
				// drops them 10 px per frame.
				mRectGameFailed = new Rect ((Screen.width - ScaleX (mTextureGameFailed.width)) / 2f, ScaleY (-mTextureGameFailed.height), ScaleX (476), ScaleY (98));
				mRectGameOver = new Rect ((Screen.width - ScaleX (mTextureGameOver.width)) / 2f, ScaleY (-mTextureGameOver.height), ScaleX (476), ScaleY (98));
				mRectBackground = new Rect (0, 0, Screen.width, Screen.height);
				mRectToty = new Rect (0, ScaleY (mTextureToty.height), ScaleX (mTextureToty.width), ScaleY (mTextureToty.height));
				mRectScaler = new Rect (Screen.width - (mTextureScaler.width + 5f), Screen.height - (mTextureScaler.height + ScaleY (60f)), mTextureScaler.width, mTextureScaler.height);
				mRectTotyCollision = new Rect (0, mTextureToty.height, mTextureToty.width, Screen.height);
				mRectTarget = new Rect (ScaleX (7), ScaleY (0), mTextureTimerrDisable.width, mTextureTimerrDisable.height);
				mRectTime = new Rect (ScaleX (114), ScaleY (6), ScaleX (mTextureTimer.width), ScaleY (mTextureTimer.height));

				// Parks the collision rect off screen until a pot is picked up.
				mRectCollision = new Rect (Screen.width, Screen.height, 0, 0);

				// Places the intro panel just off the left edge and centres it vertically.
				mRectTabToPlay = new Rect (-ScaleX (mTextureTabToPlay.width), (Screen.height - ScaleY (mTextureTabToPlay.height)) / 2f, ScaleX (mTextureTabToPlay.width), ScaleY (mTextureTabToPlay.height));

				LoadButton ();
				LoadArrow ();

				// This must run before the reads below, because it fills TARGET_MOVES_COUNT,
				// MAX_TIME, MAX_POT_COUNT and the per-pot arrays for the current level.
				GameModel.GetGameModel (GameModel.mLevel);

				mMovesCount = GameModel.TARGET_MOVES_COUNT;
				mTimer = GameModel.MAX_TIME;

				// Pots are laid out left to right from 150 scaled px left of centre, with a 30
				// scaled px gap. On an 800x480 landscape screen the first pot starts at x = 250,
				// and each next pot starts at the previous x plus its width plus 30. HandleInput
				// uses the same layout when it sends pots home.
				int x = Screen.width / 2 - (int)ScaleX (150);
				int y = Screen.height / 2;

				for (int i = 0; i < GameModel.MAX_POT_COUNT; ++i) {
						mlistPot.Add (new Pot (x, y));
						x += (int)mlistPot [i].RectPot.width + (int)ScaleX (30);
						// CAPACITY and WATER_LEVEL are indexed per pot, so each needs at least
						// MAX_POT_COUNT entries.
						mlistPot [i].capacity = GameModel.CAPACITY [i];
						mlistPot [i].waterLevel = GameModel.WATER_LEVEL [i];
				}

				/*For Help image*/
				mHelpRect = new Rect (ScaleX (372), mlistPot [0].RectPot.yMax - ScaleY (85), ScaleX (mHelpTexture.width), ScaleY (mHelpTexture.height));

				isMoveing = true;

				// The particle point sits 10 scaled px left of the Toty's bottom-right corner.
				float toty_particle_x = mRectToty.width - ScaleX (10);
				float toty_particle_y = mRectToty.y + mRectToty.height;
		
				xPart = mRectToty.width;
				yPart = mRectToty.y + mRectToty.height;
				xPart = -(kHorizonticalConst - xPart * xPos);
				yPart = kVerticalConst - yPart * yPos;

				// GUI rects measure y from the top. The world y returned here is negated, and z is
				// fixed at -2.98 for the emitter.
				Vector3 pos = Camera.main.ScreenToWorldPoint (new Vector3 (toty_particle_x, toty_particle_y, 0.0f));
				_Particle1.transform.position = new Vector3 (pos.x, -pos.y, -2.98f);
		
				// These five levels have no Toty. The same list hides its texture in OnGUI and
				// disables collisionTotyWithPot, so no particles are emitted either.
				if (GameModel.mLevel == 30 || GameModel.mLevel == 27 || GameModel.mLevel == 26 || GameModel.mLevel == 23 || GameModel.mLevel == 22) {
						_Particle1.emit = false;
				} else {
						_Particle1.emit = true;
				}
				_BannerAddImp = GetComponent<BannerAddImp> ();
				InitializeAddHandler._GoogleBannerBottomAd.ShowGoogleBannerAdd ();
		}

		/// <summary>
		/// The constructor positions are provisional. The code then lines up Sound1, Sound2, the
		/// on/off pair and share left to right along the panel's top edge. Each disabled sprite is
		/// stacked exactly on its enabled partner, and on/off share one spot. Update and OnGUI
		/// handle only one button of each pair at a time, so stacked buttons never compete for a
		/// touch. The on/off and share widths are trimmed by 5 scaled px.
		/// </summary>
		void LoadSettingData ()
		{
				_mSETTING = new GuiButton ("playingGame/settings", 683, 7, 1);
				// HandleButtonPressedEvent opens the settings page.
				_mSETTING.ButtonPressedEvent += new GuiButton.ButtonPressed (HandleButtonPressedEvent);
				_mBgSetting_Texture = Resources.Load<Texture2D> ("playingGame/Settings/bg");
				float _width = ScaleX (_mBgSetting_Texture.width);
				float _height = ScaleY (_mBgSetting_Texture.height);
				// Centres the settings panel on screen at its scaled texture size.
				_mSettingRect = new Rect ((Screen.width - _width) / 2f, (Screen.height - _height) / 2f, _width, _height);

				_mSOUND1 = new GuiButton ("playingGame/Settings/Sound1", 0, 0, GamePlay.mSOUND1_ID);
				mSOUND1_Disabled = new GuiButton ("playingGame/Settings/Sound1p", 0, 0, mSOUND1_DISABLED_ID);
				_mSOUND2 = new GuiButton ("playingGame/Settings/Sound2", 0, 0, GamePlay.mSOUND2_ID);
				mSOUND2_Disabled = new GuiButton ("playingGame/Settings/Sound2p", 0, 0, mSOUND2_DISABLED_ID);
				_mSound_ON = new GuiButton ("playingGame/Settings/on", _mSOUND2.X + _mSOUND2.Width, _mSOUND2.Y + _mSOUND2.Height, GamePlay.mSOUND_ON_ID);
				_mSound_OFF = new GuiButton ("playingGame/Settings/off", _mSOUND2.X + _mSOUND2.Width, _mSOUND2.Y + _mSOUND2.Height, GamePlay.mSOUND_OFF_ID);
				_mShareText = new GuiButton ("playingGame/Settings/share", _mSound_OFF.X + _mSound_OFF.Width, _mSound_OFF.Y + _mSound_OFF.Height, GamePlay.mSHARE_TEXT_ID);

				_mSOUND1.X = _mSettingRect.x;
				mSOUND1_Disabled.X = _mSOUND1.X;
				_mSOUND2.X = _mSOUND1.Right;
				mSOUND2_Disabled.X = _mSOUND2.X;
				_mSound_ON.X = _mSOUND2.Right;
				_mSound_OFF.X = _mSound_ON.X;
				_mSound_ON.Width -= ScaleX (5);
				_mSound_OFF.Width -= ScaleX (5);

				_mShareText.X = _mSound_ON.Right;

				_mSOUND1.Y = _mSettingRect.y;
				mSOUND1_Disabled.Y = _mSettingRect.y;
				_mSOUND2.Y = _mSettingRect.y;
				mSOUND2_Disabled.Y = _mSettingRect.y;
				_mSound_ON.Y = _mSettingRect.y;
				_mSound_OFF.Y = _mSettingRect.y;
				_mShareText.Y = _mSettingRect.y;
				_mShareText.Width -= ScaleX (5);

				_mSOUND1.ButtonPressedEvent += new GuiButton.ButtonPressed (HandleButtonPressedEvent1);
				mSOUND1_Disabled.ButtonPressedEvent += new GuiButton.ButtonPressed (HandleButtonPressedEvent1);
				_mSOUND2.ButtonPressedEvent += new GuiButton.ButtonPressed (HandleButtonPressedEvent1);
				mSOUND2_Disabled.ButtonPressedEvent += new GuiButton.ButtonPressed (HandleButtonPressedEvent1);
				_mSound_ON.ButtonPressedEvent += new GuiButton.ButtonPressed (HandleButtonPressedEvent1);
				_mSound_OFF.ButtonPressedEvent += new GuiButton.ButtonPressed (HandleButtonPressedEvent1);
				_mShareText.ButtonPressedEvent += new GuiButton.ButtonPressed (HandleButtonPressedEvent1);
		}

		/// <summary>
		/// The disabled ids do nothing. OnGUI shows the disabled sprite for the track already
		/// chosen in GameModel.mEnableSound, so tapping it has no effect. Choosing a track or
		/// switching sound on or off also closes settings. Sound off stops both the background
		/// player and this object's effect AudioSource, and clearing _isSoundEnabled keeps Update
		/// from restarting the music.
		/// </summary>
		void HandleButtonPressedEvent1 (int id)
		{
				switch (id) {
				case mSOUND1_DISABLED_ID:
						break;
				case mSOUND2_DISABLED_ID:
						break;
				case mSOUND1_ID:
						_mBgSoundPlayer.ChangeSound (1);
						_mPageIndex = PageIndex.GamePlay;
						break;
				case mSOUND2_ID:
						_mBgSoundPlayer.ChangeSound (2);
						_mPageIndex = PageIndex.GamePlay;
						break;
				case mSOUND_ON_ID:
						GameModel._isSoundEnabled = true;
						_mPageIndex = PageIndex.GamePlay;
						break;
				case mSOUND_OFF_ID:
						if (_mBgSoundPlayer.IsAudioPlaying) {
								_mBgSoundPlayer.StopSound ();
						}
						GetComponent<AudioSource> ().Stop ();
						GameModel._isSoundEnabled = false;
						_mPageIndex = PageIndex.GamePlay;
						break;
				case mSHARE_TEXT_ID:
						// mIsProcessing blocks a second share while the coroutine is still
						// running. StartCoroutine by name depends on the method being called
						// ShareScreenshot.
						if (!mIsProcessing) {
								StartCoroutine ("ShareScreenshot");
						}
						break;
				}
		}

		/// <summary>
		/// Only _mSETTING is wired here, so the id is not checked.
		/// </summary>
		void HandleButtonPressedEvent (int id)
		{
				_mPageIndex = PageIndex.Settings;
		}

		void LoadArrow ()
		{
				for (int i = 0; i < mTextureArrow.Length; ++i) {
						// Frames load as "Arrow/1" to "Arrow/4". The rect takes its size from
						// frame 0.
						mTextureArrow [i] = Resources.Load ("Arrow/" + (i + 1)) as Texture2D;
						mRectArrow = new Rect (ScaleX (mPosX), ScaleY (mPosY), ScaleX (mTextureArrow [0].width), ScaleY (mTextureArrow [0].height));
				}
		}


		void LoadButton ()
		{
				mplayagainButton = new GuiButton ("playingGame/Replay", "playingGame/Replayp", 0, 0, BUTTON_ID_PLAY_AGAIN);
				// The replay button sits at 93.5% of the screen width. TargetPopup positions the
				// target button every frame.
				mplayagainButton.X = Screen.width * 93.5f / 100f;
				mplayagainButton.Y = ScaleY (6);
				mplayagainButton.ButtonPressedEvent += new GuiButton.ButtonPressed (ButtonPressedEvent);

				mTargetButton = new GuiButton ("playingGame/winbutton", "playingGame/winbuttonp", 0, 0, BUTTON_ID_TARGET);
				mTargetButton.ButtonPressedEvent += new GuiButton.ButtonPressed (ButtonPressedEvent);
		}

		private void ButtonPressedEvent (int aId)
		{
				switch (aId) {
				case BUTTON_ID_PLAY_AGAIN:
						// Reloading the scene rebuilds every instance field. Start resets the
						// static mTimer from MAX_TIME.
						Application.LoadLevel ("GamePlay");
						break;
				case BUTTON_ID_TARGET:
						// TargetPopup consumes this flag and clears it once the panel has left the
						// screen.
						TargetButtonpressed = true;
						break;
				}
		}

		bool TargetButtonpressed = false;

		/// <summary>
		/// Background music is kept in step with _isSoundEnabled before anything else. On the
		/// gameplay page, HandleInput runs first so the checks below see this frame's drag position
		/// in mRectCollision. The win and loss tests follow the pour checks. Rate-us input is
		/// handled only on the settings page; on the gameplay page, with the popup up, only the
		/// sound sync runs.
		/// </summary>
		void Update ()
		{
				if (GameModel._isSoundEnabled) {
						if (!_mBgSoundPlayer.IsAudioPlaying) {
								_mBgSoundPlayer.PlaySound ();
						}
				}
				if (!GameModel._isSoundEnabled) {
						if (_mBgSoundPlayer.IsAudioPlaying) {
								_mBgSoundPlayer.StopSound ();
						}
				}
				if (_mPageIndex == PageIndex.GamePlay && !_mRateusPopup.IsRateUsShow) {
                    
                    #region Android
                    // The Android back key leaves the level for the level screen and hides the
                    // banner first.
                    if (Input.GetKeyDown (KeyCode.Escape)) {
                        InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner ();
                        Application.LoadLevel ("LevelScreen");
                    }
                    

                    #endregion

                    HandleInput();
                    if (isShowHelpBox) {
							MoveHelpBox ();
					}
					mplayagainButton.HandleInput ();
					mTargetButton.HandleInput ();
					_mSETTING.HandleInput ();
					// Once the level is lost, no more water can change, so a win cannot follow.
					if (!levelHandle) {
							collisionTotyWithPot ();
							EmptyPotWater ();
							ShowArrow ();
							collisionPotWithScaler ();
					}
					stageOver ();
					showStars ();
					TargetPopup ();
					StartGameTimer ();
					UpdateArrow ();
					// The Toty highlight lasts 21 frames: counter1 climbs while the flag is set
					// and resets once it passes 20. The trash and pot-0 highlights below last 17
					// frames.
					if (totyColorChange) {
							counter1++;
					}
					if (counter1 > 20) {
							totyColorChange = false;
							counter1 = 0;
					}
					if (trashColorChange) {
							counter2++;
					}
					if (counter2 > 16) {
							trashColorChange = false;
							counter2 = 0;
					}

					// Only pot 0's highlight is timed out here. The held pot's highlight is
					// cleared when the touch ends.
					if (mlistPot [0].potColorChange) {
							counter3++;
					}
					if (counter3 > 16) {
							mlistPot [0].potColorChange = false;
							counter3 = 0;
					}
                    
            } else if (_mPageIndex == PageIndex.Settings) {
					if (!_mRateusPopup.IsRateUsShow) {
						#region Android
						SettingHandleInput ();
                        #endregion
						// With track 1 chosen, its disabled sprite takes input and Sound2 is live;
						// track 2 mirrors this. Any other value leaves both tracks live.
						if (GameModel.mEnableSound == 1) {
								_mSOUND2.HandleInput ();
								mSOUND1_Disabled.HandleInput ();
						} else if (GameModel.mEnableSound == 2) {
								mSOUND2_Disabled.HandleInput ();
								_mSOUND1.HandleInput ();
						} else {
								_mSOUND1.HandleInput ();
								_mSOUND2.HandleInput ();
						}
						// Offers "on" while sound is off and "off" while it is on.
						if (!GameModel._isSoundEnabled) {
								_mSound_ON.HandleInput ();
						} else {
								_mSound_OFF.HandleInput ();
						}
						_mShareText.HandleInput ();

						 #region Android
						if (Input.GetKeyDown (KeyCode.Escape)) {
								_mPageIndex = PageIndex.GamePlay;
						}
						#endregion
				} else {
						_mRateusPopup.HandleInput ();
						if (!_mRateusPopup.IsRateUsShow) {
								// Restores the banner once the popup has closed.
								_BannerAddImp.SetXAndY (false, 300, 100, true);
						}
						 #region Android
						if (Input.GetKeyDown (KeyCode.Escape)) {
								_BannerAddImp.SetXAndY (false, 300, 100, true);
								_mRateusPopup.IsRateUsShow = false;
						}
						#endregion
				}
		}       
	}

	/// <summary>
	/// Slides the help box down 15 scaled px per frame until its top passes centre plus
	/// ScaleX(100). It then rests for 2 seconds and keeps sliding until it is below the screen,
	/// where it is hidden. A touch in HandleInput jumps it below the screen at once; the flag then
	/// clears after the 2-second wait.
	/// </summary>
	void MoveHelpBox ()
	{
			if (mHelpRect.y < (Screen.height - mHelpRect.height) / 2f + ScaleX (100)) {
					mHelpRect.y += AlertHandlerPlugin.ScaleX (15);
			} else {
					mHelpDeltaTime += Time.deltaTime;
					if (mHelpDeltaTime >= 2.0f) {
							mHelpRect.y += AlertHandlerPlugin.ScaleX (15);
							if (mHelpRect.y > Screen.height) {
									isShowHelpBox = false;
							}
					}
			}
	}


	/// <summary>
	/// Adds 5.5 degrees per call. Because it is called from OnGUI, which runs several times per
	/// frame, the spin speed depends on the GUI event count. After 66 calls the angle reaches 363,
	/// so it returns to 0 and the spin ends.
	/// </summary>
	void Rotation ()
	{
			if (isWaterDrop) {
					angle += 5.5f;
					if (angle > 360) {
							angle = 0;
							isWaterDrop = false;
					}
			}
	}

	/// <summary>
	/// Draws back to front: the Toty, the spinning pot, the other pots, the scale, the arrow, the
	/// HUD, the buttons, the end panels, the intro panel and the help box. The settings overlay
	/// goes last.
	/// </summary>
	void OnGUI ()
	{
			if (!_mRateusPopup.IsRateUsShow) {
					Matrix4x4 matrixBackup = GUI.matrix;
					if (GameModel.mLevel != 30 && GameModel.mLevel != 27 && GameModel.mLevel != 26 && GameModel.mLevel != 23 && GameModel.mLevel != 22) {
							if (totyColorChange == false) {
									GUI.DrawTexture (mRectToty, mTextureToty);
							} else {
									GUI.DrawTexture (mRectToty, mTextureToty);
							}
					}
					/*Rotating Pot*/
					try {
							// When no spin is running the angle is 0, so this rotated draw lines
							// up with the normal draw in the loop below.
							if (isWaterDrop) {
									Rotation ();
							}
							// No pot is selected (-1) until the first one is picked up.
							if (mPotSelectedIndex >= 0) {
									float pivot_x = mlistPot [mPotSelectedIndex].RectPot.x + mlistPot [mPotSelectedIndex].RectPot.width / 2.0f;
									float pivot_y = mlistPot [mPotSelectedIndex].RectPot.y + mlistPot [mPotSelectedIndex].RectPot.height / 2.0f;
									Vector2 pivot = new Vector2 (pivot_x, pivot_y);
									GUIUtility.RotateAroundPivot (angle, pivot);
									mlistPot [mPotSelectedIndex].draw ();
									// Restores the matrix so later draws are not rotated.
									GUI.matrix = matrixBackup;
							}
					} catch (Exception) {

					}

					for (int i = 0; i < mlistPot.Count; ++i) {
							if (isWaterDrop) {
									if (i != mPotSelectedIndex) {
											mlistPot [i].draw ();
									}
							} else {
									mlistPot [i].draw ();
							}
					}

					// The scale appears only on levels 11 to 29, the same range
					// collisionPotWithScaler checks.
					if (GameModel.mLevel > 10 && GameModel.mLevel < 30) {
							GUI.DrawTexture (mRectScaler, mTextureScaler);
					}

					if (isArrow) {
							// Centres the arrow horizontally over the pot found by ShowArrow.
							// ArrowCounter picks the animation frame.
							var delta = (mlistPot [0].RectPot.width - mTextureArrow [0].width) / 2f;
							mRectArrow = new Rect (mPosX + ScaleX (delta), mPosY - ScaleY (100) + mTextureArrow [0].height, ScaleX (mTextureArrow [0].width), ScaleY (mTextureArrow [0].height));
							GUI.DrawTexture (mRectArrow, mTextureArrow [ArrowCounter]);
					}
					// The HUD has three modes. With no time limit it shows moves and a grey timer.
					// With no move limit it shows a grey move count and a live timer. With both
					// limits it shows both live. Counts below 10 get a leading 0, so 7 shows as "M
					// : 07".
					if (GameModel.MAX_TIME == 0) {
							if (mMovesCount / 10 <= 0) {
									GUI.Label (new Rect (ScaleX (12), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=White>M : 0" + mMovesCount + "</color>", font);
							} else {
									GUI.Label (new Rect (ScaleX (12), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=White>M : " + mMovesCount + "</color>", font);
							}
							GUI.DrawTexture (mRectTime, mTextureTimerrDisable);
							GUI.Label (new Rect (ScaleX (153), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=Grey> - 00:00:00</color>", font);
					} else if (GameModel.TARGET_MOVES_COUNT == 0) {
							GUI.Label (new Rect (ScaleX (12), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=Grey>M : 00</color>", font);
							GUI.DrawTexture (mRectTime, mTextureTimer);
							GUI.Label (new Rect (ScaleX (153), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=White> - " + GetTimeInSecond () + "</color>", font);
					} else if (GameModel.MAX_TIME != 0 && GameModel.TARGET_MOVES_COUNT != 0) {
							GUI.DrawTexture (mRectTime, mTextureTimer);
							if (mMovesCount / 10 <= 0) {
									GUI.Label (new Rect (ScaleX (12), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=White>M : 0" + mMovesCount + "</color>", font);
							} else {
									GUI.Label (new Rect (ScaleX (12), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=White>M : " + mMovesCount + "</color>", font);
							}
							GUI.Label (new Rect (ScaleX (153), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=White> - " + GetTimeInSecond () + "</color>", font);
					}
					_mSETTING.OnGui ();
					GUI.Label (new Rect (ScaleX (356), ScaleY (12), ScaleX (100), ScaleY (100)), "<color=White>" + getTitle (GameModel.mLevel) + "</color>", font);

					mplayagainButton.OnGui ();
					// Both end panels are always drawn. They stay above the screen until stageOver
					// lowers them.
					GUI.DrawTexture (mRectGameOver, mTextureGameOver);
					GUI.DrawTexture (mRectGameFailed, mTextureGameFailed);

					// Levels with a time limit use the "win" intro texture. Levels without one use
					// "win1".
					if (GameModel.MAX_TIME != 0 && GameModel.TARGET_MOVES_COUNT != 0) {
							GUI.DrawTexture (mRectTabToPlay, mTextureTabToPlay1);
					} else if (GameModel.MAX_TIME != 0 && GameModel.TARGET_MOVES_COUNT == 0) {
							GUI.DrawTexture (mRectTabToPlay, mTextureTabToPlay1);
					} else {
							GUI.DrawTexture (mRectTabToPlay, mTextureTabToPlay);
					}
					// Zero-pads level numbers below 10, so 5 shows as "LEVEL : 05".
					if (GameModel.mGameLevel < 10) {
							GUI.Label (new Rect (mRectTabToPlay.x + mRectTabToPlay.width * 36f / 100f, mRectTabToPlay.y + mRectTabToPlay.height * 26f / 100f, 100, 100), "<color=white>LEVEL : 0" + GameModel.mGameLevel + "</color>", font);
					} else {
							GUI.Label (new Rect (mRectTabToPlay.x + mRectTabToPlay.width * 36 / 100f, mRectTabToPlay.y + mRectTabToPlay.height * 26 / 100, 100, 100), "<color=white>LEVEL : " + GameModel.mGameLevel + "</color>", font);
					}
					GUI.Label (new Rect (mRectTabToPlay.x + mRectTabToPlay.width * 23.69f / 100f, mRectTabToPlay.y + mRectTabToPlay.height * 45f / 100f, 100, 100), "<color=white>" + getTitle (GameModel.mLevel) + "</color>", font);
					if (GameModel.MAX_TIME != 0) {
							GUI.Label (new Rect (mRectTabToPlay.x + mRectTabToPlay.width * 31 / 100f, mRectTabToPlay.y + mRectTabToPlay.height * 59 / 100f, 100, 100), "<color=white>TIME : " + GetTimeInSecond () + "</color>", font);
					}
					mTargetButton.OnGui ();
					_BannerAddImp.SetXAndY (false, 300, 100, true);
					if (isShowHelpBox) {
							GUI.DrawTexture (mHelpRect, mHelpTexture);
					}
            }
            // Dims the whole screen with blackTexture at half alpha. GUI.color is then restored so
            // the panel and buttons are drawn untinted.
            if (_mPageIndex == PageIndex.Settings) {
                if (!_mRateusPopup.IsRateUsShow)
                {
                    Color _color = GUI.color;
                    GUI.color = new Color(_color.r, _color.g, _color.b, 0.5f);
                    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
                    GUI.color = _color;
                    GUI.DrawTexture(_mSettingRect, _mBgSetting_Texture);
                    if (GameModel.mEnableSound == 1) {
                        _mSOUND2.OnGui();
                        mSOUND1_Disabled.OnGui();
                    }
                    else if (GameModel.mEnableSound == 2) {
                        mSOUND2_Disabled.OnGui();
                        _mSOUND1.OnGui();
                    }
                    else {
                        _mSOUND1.OnGui();
                        _mSOUND2.OnGui();
                    }
                    if (!GameModel._isSoundEnabled) {
                        _mSound_ON.OnGui();
                    }
                    else {
                        _mSound_OFF.OnGui();
                    }
                    _mShareText.OnGui();
                }
                else
                {
                    _mRateusPopup.OnGui();
                }
            }
	}

	/// <summary>
	/// Elapsed time builds up, and each tick subtracts one duration so the remainder carries over.
	/// For example, 0.98 + 0.05 = 1.03 gives a tick and leaves 0.03. A frame gives at most one
	/// tick.
	/// </summary>
	void StartGameTimer ()
	{
			if (!isMoveing) {
					currentTime1 += Time.deltaTime;
					if (currentTime1 >= countDuration1) {
							mTimer--;
							currentTime1 -= countDuration1;
					}
			}
	}

	/// <summary>
	/// The panel moves right 25 scaled px per frame until it is past centre, so it may stop up to
	/// one step beyond centre. After the target press it keeps moving right. Once it is fully off
	/// screen, the timer is released and, on game level 1, the help box is shown once. The button X
	/// is set before and after the move so the button follows the panel in the same frame.
	/// </summary>
	void TargetPopup ()
	{
			mTargetButton.X = mRectTabToPlay.x + (mRectTabToPlay.width - mTargetButton.Width) / 2f;
			mTargetButton.Y = mRectTabToPlay.y + mRectTabToPlay.height * 81.77f / 100f;

			if (mRectTabToPlay.x <= (Screen.width - mRectTabToPlay.width) / 2f) {
					mRectTabToPlay.x += AlertHandlerPlugin.ScaleX (25);
			}
			if (TargetButtonpressed) {
					mRectTabToPlay.x += AlertHandlerPlugin.ScaleX (25);
					if (mRectTabToPlay.x >= Screen.width) {
							if (GameModel.mGameLevel == 1 && isFirstTime) {
									isFirstTime = false;
									isShowHelpBox = true;
							}
							isMoveing = false;
							TargetButtonpressed = false;
					}
			}
			mTargetButton.X = mRectTabToPlay.x + (mRectTabToPlay.width - mTargetButton.Width) / 2f;
	}

	void SettingHandleInput ()
	{
			#region Android
			// Flips the touch y into GUI coordinates. Any touch outside the panel closes the
			// settings.
			if (Input.touchCount > 0) {
					Touch touch = Input.GetTouch (0);
					_mTouch.x = touch.position.x;
					_mTouch.y = Screen.height - touch.position.y;
					if (!_mSettingRect.Contains (_mTouch)) {
							_mPageIndex = PageIndex.GamePlay;
					}
			}
			#endregion
	}

	/// <summary>
	/// On Began, the first pot in index order under the touch is picked, and mRectCollision copies
	/// its rect. On Moved, the pot follows the touch and the collision rect is re-centred on it. On
	/// Ended, a pour is tried, the held pot's highlight and the drag state are cleared, every pot
	/// is sent back to the layout from Start, and the collision rect is parked.
	/// </summary>
	void HandleInput ()
	{
			foreach (Touch touch in Input.touches) {
					float x = touch.position.x;
					float y = Screen.height - touch.position.y;

					// Any touch sends the help box below the screen.
					if (isShowHelpBox) {
							mHelpRect.y = Screen.height + 10;
					}

					if (Input.GetTouch (0).phase == TouchPhase.Began) {
							if (!isPotPressed) {
									for (int i = 0; i < mlistPot.Count; ++i) {
											if (mlistPot [i].RectPot.Contains (new Vector2 (x, y))) {
													mPrevoisPotIndex = mPotSelectedIndex;
													isPotPressed = true;
													mPotSelectedIndex = i;

													float width = mlistPot [i].RectPot.width;
													float height = mlistPot [i].RectPot.height;
													// With width and height taken from the pot itself,
													// _x and _y equal the pot's corner. The centring
													// form still holds if a smaller collision box is
													// used.
													float _x = mlistPot [i].RectPot.x + (mlistPot [i].RectPot.width - width) / 2;
													float _y = mlistPot [i].RectPot.y + (mlistPot [i].RectPot.height - height) / 2;

													mRectCollision = new Rect (_x, _y, width, height);
													break;
											}
									}
							}
					} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
							if (isPotPressed) {
									// The pour must run before the collision rect is parked below,
									// because it tests that rect.
									collisionPotWithPot ();
									mlistPot [mPotSelectedIndex].potColorChange = false;
									mCollisionState = ColllisionState.None;
									isPotPressed = false;
									float _x = Screen.width / 2 - ScaleX (150);
									float _y = Screen.height / 2;
									for (int i = 0; i < GameModel.MAX_POT_COUNT; ++i) {
											mlistPot [i].Realease (_x, _y);
											_x += mlistPot [i].RectPot.width + ScaleX (30);
									}
									mRectCollision = new Rect (Screen.width, Screen.height, 0, 0);
							}
					} else if (Input.GetTouch (0).phase == TouchPhase.Moved) {
							if (isPotPressed) {
									mlistPot [mPotSelectedIndex].MovePot (x, y);
									mRectCollision.x = mlistPot [mPotSelectedIndex].RectPot.x + (mlistPot [mPotSelectedIndex].RectPot.width - mRectCollision.width) / 2f;
									mRectCollision.y = mlistPot [mPotSelectedIndex].RectPot.y + (mlistPot [mPotSelectedIndex].RectPot.height - mRectCollision.height) / 2f;
							}
					}
			}
	}

	/// <summary>
	/// Fills the held pot to capacity when it reaches the Toty band, once per drag, because the
	/// state stays WaterTank until release. A pot that is already full costs no move. For example,
	/// capacity 7 with 3 in it becomes 7, and moves drop by one.
	/// </summary>
	public void collisionTotyWithPot ()
	{	
			if (GameModel.mLevel != 30 && GameModel.mLevel != 27 && GameModel.mLevel != 26 && GameModel.mLevel != 23 && GameModel.mLevel != 22) {
					if (mCollisionState == ColllisionState.WaterTank)
							return;
					if (mPotSelectedIndex == -1) {
							return;
					}
					if (mRectTotyCollision.Overlaps (mRectCollision)) {
							mCollisionState = ColllisionState.WaterTank;
							if (mlistPot [mPotSelectedIndex].waterLevel != mlistPot [mPotSelectedIndex].capacity) {
									totyColorChange = true;
									mlistPot [mPotSelectedIndex].potColorChange = true;
									mMovesCount--;

									if (GameModel._isSoundEnabled) {
											GetComponent<AudioSource> ().clip = _SoundClip [1];
											GetComponent<AudioSource> ().Play ();
									}

									mPrevoisPotIndex = mPotSelectedIndex;
									mlistPot [mPotSelectedIndex].waterLevel = mlistPot [mPotSelectedIndex].capacity;
							}
					}
			}
	}

	/// <summary>
	/// A double tap (tapCount of 2 or more) on the held pot while it has water empties it, costs
	/// one move and starts the spin. Since waterLevel becomes 0, a tap count that stays high on
	/// later frames does not charge again.
	/// </summary>
	public void EmptyPotWater ()
	{
			if (mPotSelectedIndex == -1) {
					return;
			}
			foreach (Touch touch in Input.touches) {
					int x = (int)touch.position.x;
					int y = (int)(Screen.height - touch.position.y);
					if (mlistPot [mPotSelectedIndex].RectPot.Contains (new Vector2 (x, y)) && mlistPot [mPotSelectedIndex].waterLevel > 0 && touch.tapCount >= 2) {
							mMovesCount--;
							isWaterDrop = true;
							mlistPot [mPotSelectedIndex].waterLevel = 0;
					}
			}
	}

	/// <summary>
	/// Returns true when the pot that last received a pour is not the one now selected.
	/// </summary>
	private bool CheckForCollisionPotIndex ()
	{
			if (mCollisionPotIndex == mPotSelectedIndex) {
					return false;
			}
			return true;
	}

	/// <summary>
	/// isArrow follows the first pot in index order that overlaps the held pot; the search stops
	/// there, so a later pot with no overlap does not clear it.
	/// </summary>
	void ShowArrow ()
	{
			if (mPotSelectedIndex == -1) {
					return;
			} 
			for (int i = 0; i < mlistPot.Count; ++i) {
					if (i != mPotSelectedIndex) {
							if (mlistPot [i].RectPot.Overlaps (mlistPot [mPotSelectedIndex].RectPot)) {

									Y = mlistPot [i].RectPot.y;
									mPosX = mlistPot [i].RectPot.x;
									mPosY = mlistPot [i].RectPot.y;
									// The arrow shows only when the held pot has water to pour.
									// The highlight applies either way.
									if (mlistPot [mPotSelectedIndex].waterLevel != 0) {
											isArrow = true;
									}
									mlistPot [mPotSelectedIndex].potColorChange = true;
									break;
							} else {
									isArrow = false;
							}
					}
			}
	}

	/// <summary>
	/// Runs on release. The first other pot, in index order, that overlaps the held pot's collision
	/// rect receives the pour and triggers clip 2. Any later overlaps are ignored.
	/// </summary>
	private void collisionPotWithPot ()
	{
			if (mPotSelectedIndex == -1) {
					return;
			}
			for (int i = 0; i < mlistPot.Count; ++i) {
					if (i != mPotSelectedIndex) {
							if (mlistPot [i].RectPot.Overlaps (mRectCollision)) {

									if (GameModel._isSoundEnabled) {
											GetComponent<AudioSource> ().clip = _SoundClip [2];
											if (!GetComponent<AudioSource> ().isPlaying) {
													GetComponent<AudioSource> ().Play ();
											}
									}
									mCollisionPotIndex = i;
									mCollisionState = ColllisionState.Pot;
									FilloneWhileEmptyOtherPot ();
									break;
							}
					}
			}
	}

	/// <summary>
	/// Nothing happens and no move is charged if the target is full or the held pot is empty.
	/// Otherwise the held pot pours what fits. With target capacity 7 holding 5 and a source of 4,
	/// the room is 2, so the target becomes 7 and the source 2. With a source of 1, the target
	/// becomes 6 and the source 0.
	/// </summary>
	void FilloneWhileEmptyOtherPot ()
	{
			if (mlistPot [mCollisionPotIndex].capacity == mlistPot [mCollisionPotIndex].waterLevel || mlistPot [mPotSelectedIndex].waterLevel == 0) {
					return;
			}
			mMovesCount--;
			if (mlistPot [mCollisionPotIndex].capacity - mlistPot [mCollisionPotIndex].waterLevel >= mlistPot [mPotSelectedIndex].waterLevel) {
					mlistPot [mCollisionPotIndex].waterLevel += mlistPot [mPotSelectedIndex].waterLevel;
					mlistPot [mPotSelectedIndex].waterLevel = 0;
			} else {
					int diff = mlistPot [mCollisionPotIndex].capacity - mlistPot [mCollisionPotIndex].waterLevel;
					mlistPot [mCollisionPotIndex].waterLevel = mlistPot [mCollisionPotIndex].capacity;
					mlistPot [mPotSelectedIndex].waterLevel -= diff;
			}
	}

	/// <summary>
	/// On levels 11 to 29, touching the scale halves an even, positive amount once per drag and
	/// costs a move. For example, 6 becomes 3. Odd amounts and empty pots are left alone.
	/// </summary>
	void collisionPotWithScaler ()
	{
			if (GameModel.mLevel > 10 && GameModel.mLevel < 30) {
					if (mCollisionState == ColllisionState.Scale)
							return;
					if (mPotSelectedIndex == -1) {
							return;
					}
					if (mRectScaler.Overlaps (mRectCollision) && mlistPot [mPotSelectedIndex].waterLevel > 0 && mlistPot [mPotSelectedIndex].waterLevel % 2 == 0) {
							mCollisionState = ColllisionState.Scale;
							mMovesCount--;
							mlistPot [mPotSelectedIndex].waterLevel = mlistPot [mPotSelectedIndex].waterLevel / 2;

					} 
			}
	}

	/// <summary>
	/// A win is checked first: the target pot must hold exactly TARGET_POT_WATER_LEVEL. The win
	/// panel then drops 10 px per frame, and when it reaches centre, clip 3 plays, progress is
	/// saved and the completion scene loads. Running out of moves counts only when the level has a
	/// move limit. Time-out is tested separately, so both loss paths can advance in the same frame.
	/// </summary>
	public void stageOver ()
	{
			if (mlistPot [GameModel.TARGET_POT_INDEX].waterLevel == GameModel.TARGET_POT_WATER_LEVEL) {
					mdelayCounter++;
					mdelayCounter = 0;
					mRectGameOver.y = mRectGameOver.y + 10;
					if (mRectGameOver.y >= (Screen.height - mRectGameOver.height) / 2f) {
							if (GameModel._isSoundEnabled) {
									GetComponent<AudioSource> ().clip = _SoundClip [3];
									if (!GetComponent<AudioSource> ().isPlaying) {
											GetComponent<AudioSource> ().Play ();
									}
							}
							InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner ();
							// Stores the next level number as the one reached before the
							// completion scene loads, unless a higher one is reached already.
							PlayerPrefs.SetInt ("LevelPlayed", Mathf.Max (PlayerPrefs.GetInt ("LevelPlayed", 1), GameModel.mLevel + 1));
							Application.LoadLevel ("LevelComplete");
					}
			} else if (GameModel.TARGET_MOVES_COUNT != 0 && mMovesCount <= 0) {
					levelHandle = true;
					mdelayCounter++;
					mdelayCounter = 0;
					mRectGameFailed.y = mRectGameFailed.y + 10;
					if (GameModel._isSoundEnabled) {
							GetComponent<AudioSource> ().clip = _SoundClip [0];
							if (!GetComponent<AudioSource> ().isPlaying) {
									GetComponent<AudioSource> ().Play ();
							}
					}
					if (mRectGameFailed.y >= (Screen.height - mRectGameFailed.height) / 2f) {
							InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner ();
							Application.LoadLevel ("LevelFailed");
					}
			} 
			// Time-out counts only on levels that have a time limit.
			if (GameModel.MAX_TIME != 0 && mTimer <= 0) {
					levelHandle = true;
					mdelayCounter++;
					GameOver = "GGGGGGGGGGGGG";

					mdelayCounter = 0;
					mRectGameFailed.y = mRectGameFailed.y + 10;
					if (GameModel._isSoundEnabled) {
							GetComponent<AudioSource> ().clip = _SoundClip [0];
							if (!GetComponent<AudioSource> ().isPlaying) {
									GetComponent<AudioSource> ().Play ();
							}
					}
					GameOver = "HHHHHHHHHHHHHHHHHHHHHH";
					if (mRectGameFailed.y >= (Screen.height - mRectGameFailed.height) / 2f) {
							GameOver = "IIIIIIIIIIIIIIIIII";
							Application.LoadLevel ("LevelFailed");
							InitializeAddHandler._GoogleBannerBottomAd.HideGoogleBanner ();
					}
			}
	}

	/// <summary>
	/// Advances the arrow frame on every sixth call. UpdateCounter climbs to 5 over five calls and
	/// resets on the sixth, so one full four-frame cycle takes 24 frames.
	/// </summary>
	void UpdateArrow ()
	{
			if (UpdateCounter < 5) {
					UpdateCounter++;
			} else {
					UpdateCounter = 0;
					if (ArrowCounter < mTextureArrow.Length - 1) {
							ArrowCounter++;
					} else {
							ArrowCounter = 0;
					}
			}
	}

	/// <summary>
	/// Returns the goal text for levels 1 to 40 and an empty string for any other number.
	/// </summary>
	public string getTitle (int mLevel)
	{
			string title = string.Empty;
			switch (mLevel) { 
			case 1:
					title = "Pour 1 ltr in 4 ltr glass";
					break;
			case 2:
					title = "Pour 5 ltr in 7 ltr glass";
					break;
			case 3:
					title = "Pour 6 ltr in 7 ltr glass";
					break;
			case 4:
					title = "Pour 2 ltr in 4 ltr glass";
					break;
			case 5:
					title = "Pour 1 ltr in 7 ltr glass";
					break;
			case 6:
					title = "Pour 3 ltr in 9 ltr glass";
					break;
			case 7:
					title = "Pour 8 ltr in 9 ltr glass";
					break;
			case 8:
					title = "Pour 5 ltr in 9 ltr glass";
					break;
			case 9:
					title = "Pour 2 ltr in 7 ltr glass";
					break;
			case 10:
					title = "Pour 6 ltr in 9 ltr glass";
					break;
			case 11:
					title = "Pour 3 ltr in 10 ltr glass";
					break;
			case 12:
					title = "Pour 6 ltr in 8 ltr glass";
					break;
			case 13:
					title = "Pour 8 ltr in 11 ltr glass";
					break;
			case 14:
					title = "Pour 3 ltr in 5 ltr glass";
					break;
			case 15:
					title = "Pour 2 ltr in 11 ltr glass";
					break;
			case 16:
					title = "Pour 1 ltr in 11 ltr glass";
					break;
			case 17:
					title = "Pour 10 ltr in 12 ltr glass";
					break;
			case 18:
					title = "Pour 6 ltr in 7 ltr glass";
					break;
			case 19:
					title = "Pour 2 ltr in 7 ltr glass";
					break;
			case 20:
					title = "Pour 1 ltr in 7 ltr glass";
					break;
			case 21:
					title = "Pour 1 ltr in 5 ltr glass";
					break;
			case 22:
					title = "Pour 4 ltr in 9 ltr glass";
					break;
			case 23:
					title = "Pour 1 ltr in 12 ltr glass";
					break;
			case 24:
					title = "Pour 2 ltr in 5 ltr glass";
					break;
			case 25:
					title = "Pour 1 ltr in 7 ltr glass";
					break;
			case 26:
					title = "Pour 1 ltr in 8 ltr glass";
					break;
			case 27:
					title = "Pour 2 ltr in 9 ltr glass";
					break;
			case 28:
					title = "Pour 1 ltr in 7 ltr glass";
					break;
			case 29:
					title = "Pour 2 ltr in 7 ltr glass";
					break;
			case 30:
					title = "Pour 1 ltr in 7 ltr glass";
					break;
			case 31:
					title = "Pour 8 ltr in 11 ltr glass";
					break;
			case 32:
					title = "Pour 10 ltr in 12 ltr glass";
					break;
			case 33:
					title = "Pour 3 ltr in 10 ltr glass";
					break;
			case 34:
					title = "Pour 2 ltr in 11 ltr glass";
					break;
			case 35:
					title = "Pour 1 ltr in 7 ltr glass";
					break;
			case 36:
					title = "Pour 6 ltr in 7 ltr glass";
					break;
			case 37:
					title = "Pour 3 ltr in 5 ltr glass";
					break;
			case 38:
					title = "Pour 1 ltr in 5 ltr glass";
					break;
			case 39:
					title = "Pour 2 ltr in 5 ltr glass";
					break;
			case 40:
					title = "Pour 1 ltr in 11 ltr glass";
					break;
			}
			return title;
	}

	/// <summary>
	/// With a target of 10 moves and 5 left, 50% has been used and 50% is left, giving three stars.
	/// With 3 left, 30% is left, giving two stars. Integer division truncates: a target of 3 with 1
	/// left gives 66% used and 34% left. Timer mode applies the same bands to seconds left. Any
	/// other mode leaves the value unchanged.
	/// </summary>
	public void showStars ()
	{
			if (GameModel.mshowStars == GameModel.showStars.Moves || GameModel.mshowStars == GameModel.showStars.MovesAndTimer) {
					int MovesUsedPercent = (((GameModel.TARGET_MOVES_COUNT - mMovesCount) * 100) / GameModel.TARGET_MOVES_COUNT);

					// Percentage of moves still unused; above 40 gives three stars, above 20 gives
					// two, anything else gives one.
					int MovesLeftPercent = 100 - MovesUsedPercent;
					if (MovesLeftPercent > 40) {
							howMuchStarsShow = 3;
					} else if (MovesLeftPercent > 20) {
							howMuchStarsShow = 2;
					} else {
							howMuchStarsShow = 1;
					}
			} else if (GameModel.mshowStars == GameModel.showStars.Timer) {

					int TimeUsedPercent = (((GameModel.MAX_TIME - mTimer) * 100) / GameModel.MAX_TIME);

					int TimeLeftPercent = 100 - TimeUsedPercent;

					if (TimeLeftPercent > 40) {
							howMuchStarsShow = 3;
					} else if (TimeLeftPercent > 20) {
							howMuchStarsShow = 2;
					} else {
							howMuchStarsShow = 1;
					}
			}
	}

	/// <summary>
	/// mTimer is whole seconds, so the division already truncates. For example, 3725 gives hours 1,
	/// remainder 125, minutes 2 and seconds 5, which prints as "01:02:05". Each part below 10 gets
	/// a leading 0.
	/// </summary>
	public static string GetTimeInSecond ()
	{
			double hours = Mathf.Floor (mTimer / (60 * 60));
			double remainSeconds = mTimer % (60 * 60);
			double minutes = Mathf.Floor ((float)(remainSeconds / 60.0));
			double _seconds = Mathf.Ceil ((float)(remainSeconds % 60.0));

			mTimeCounter = (hours < 10f ? "0" + hours.ToString () : hours.ToString ()) + ":" + (minutes < 10 ? "0" + minutes.ToString () : minutes.ToString ()) + ":" + (_seconds < 10f ? "0" + _seconds.ToString () : _seconds.ToString ());
			return mTimeCounter;
	}

	/// <summary>
	/// Turns a percentage of the screen width into pixels, so 25 on an 800-wide screen gives 200.
	/// </summary>
	private double GetXValueFromPercentage (double value)
	{
			return ((value * Screen.width) / 100.0f);
	}

	private double GetYValueFromPercentage (double value)
	{
			return ((value * Screen.height) / 100.0f);
	}

	/// <summary>
	/// Scales a length from the 800x480 landscape design (480x800 in portrait) to the real width.
	/// In landscape, ScaleX(30) on a 1600-wide screen gives 60.
	/// </summary>
	private float ScaleX (float x)
	{
			float _Factor;
			if (Screen.width > Screen.height) {
					_Factor = ((x * 100) / 800f);
			} else {
					_Factor = ((x * 100) / 480f);
			}
			float _width = (Screen.width * _Factor) / 100f;
			return _width;
	}

	/// <summary>
	/// The vertical counterpart of ScaleX: 480 is the reference height in landscape and 800 in
	/// portrait.
	/// </summary>
	private float ScaleY (float y)
	{
			float _Factor;
			if (Screen.width > Screen.height) {
					_Factor = ((y * 100) / 480f);
			} else {
					_Factor = ((y * 100) / 800f);
			}
			float _height = (Screen.height * _Factor) / 100f;
			return _height;
	}

	/// <summary>
	/// Set for the lifetime of ShareScreenshot so that HandleButtonPressedEvent1 will not start a
	/// second one.
	/// </summary>
	private bool mIsProcessing = false;

	public IEnumerator ShareScreenshot ()
	{
			mIsProcessing = true;
			// Yield execution until the frame buffer has been rendered (this isn't strictly necessary)
			yield return new WaitForEndOfFrame ();
			// Outside the editor, builds an Android ACTION_SEND intent with plain text, a chooser
			// title, the subject and the body. It then starts it from Unity's current activity.
			// Each Intent setter returns the intent, which is why Call<AndroidJavaObject> is used.
			if (!Application.isEditor) {
					AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
					AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
					intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
					intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TITLE"), "Share Via");
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);
					AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
					AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
					currentActivity.Call ("startActivity", intentObject);
			}
			// Cleared after startActivity returns, which allows the next share.
			mIsProcessing = false;
	}
}
