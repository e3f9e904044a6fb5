/*
 * Runs the main menu with immediate-mode GUI, but only while GameModel's scene is Menu. Update
 * reads input and OnGUI draws, and both branch the same way on the current page and on whether the
 * rate-us popup is showing. Seven GuiButtons call Button_Clicked with an id, which starts levels,
 * opens pages or the popup, opens links, or starts an Android share. Background music from the
 * tagged AudioPlayer object stops when the menu leaves for another scene or page. It resumes
 * through soundPopupExit, which the SoundPopup on the same object also triggers.
 */
using UnityEngine;
using System.Collections;

public class Mainmenu : MonoBehaviour {
	/// <summary>
	/// The full-screen page that Update and OnGUI currently handle; Help and About only show a
	/// picture and wait for Escape.
	/// </summary>
	private enum PageIndex{
			Menu=0,
			HelpIndex=1,
			About=2
		}

	
	 /// <summary>
	 /// Button ids handed to each GuiButton and matched in Button_Clicked; LoadButton lists them in
	 /// texture order, so PLAY uses Menu/1 and SHARE uses Menu/7.
	 /// </summary>
	 const int PLAY=1;
	 const int STORE=2;
	 const int RATEUS=3;
	 const int LIKE=4;
	 const int HELP = 5;
	 const int ABOUT=6;
	 const int SHARE=7;

	private Texture2D _mBackgroundTexture;
	private Texture2D _mTextureAbout;
	private Texture2D _mTextureHelp;
	private Rect _mBackgroundRect;
		
	/// <summary>
	/// Its length of seven drives every button loop and must match the three arrays in LoadButton.
	/// </summary>
	private GuiButton[] _mMenuButton = new GuiButton[7];
	/// <summary>
	/// Static, and replaced with a new popup on each Start.
	/// </summary>
	public static RateusPopup _mRateUsPopUp;
	
	private BannerAddImp _BannerAddImp;
	/// <summary>
	/// Set while ShareScreenshot runs, so a second Share press does not start another share.
	/// </summary>
	private bool mIsProcessing;
	
	private PageIndex _mPageIndex;
	private AudioPlayer1 _mBgSoundPlayer;
	private string mAdsId;
	private bool msoundPlaying;
	
	
	// Use this for initialization
	void Start () {
		// Needs a GameObject tagged AudioPlayer that carries AudioPlayer1; if there is none, go is
		// null and GetComponent throws.
		GameObject go = GameObject.FindGameObjectWithTag ("AudioPlayer");
		_mBgSoundPlayer = go.GetComponent<AudioPlayer1> ();
		_mBackgroundTexture = Resources.Load("Menu/menu") as Texture2D;
		_mTextureAbout = Resources.Load ("Menu/About") as Texture2D;
		_mTextureHelp = Resources.Load ("Menu/help") as Texture2D;
		_mBackgroundRect = new Rect(0,0,Screen.width,Screen.height);
		_mPageIndex = PageIndex.Menu;
		LoadButton ();
		_mRateUsPopUp = new RateusPopup ();
		// The SoundPopup must sit on this same GameObject; its exit event resumes music through
		// soundPopupExit.
		SoundPopup mySoundPopup = gameObject.GetComponent<SoundPopup> ();
		mySoundPopup.mSoundPopupExit += soundPopupExit;
	}
	
	public void soundPopupExit(){
		// Checking IsAudioPlaying keeps repeated calls from restarting music that is already
		// playing.
		if (GameModel._isSoundEnabled && !_mBgSoundPlayer.IsAudioPlaying) {
			_mBgSoundPlayer.PlaySound();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameModel._GameScene == GameModel.GameScene.Menu)
		{
		switch(_mPageIndex){
			case PageIndex.Menu:
				// While the popup shows, only the popup gets input, and Escape hides it instead of
				// leaving the scene.
				if(!_mRateUsPopUp.IsRateUsShow){
					for(int i=0;i<_mMenuButton.Length;i++)
					{
						_mMenuButton[i].HandleInput();
					}
					if(Input.GetKeyDown(KeyCode.Escape))
					{	_mBgSoundPlayer.StopSound ();
						// Music is stopped first because the scene load leaves this menu; PLAY
						// does the same before LevelScreen.
						Application.LoadLevel("Promotion");
		
					}
				}else{
				_mRateUsPopUp.HandleInput();
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					_mRateUsPopUp.IsRateUsShow=false;
				}
					
				}
			break;
			
			case PageIndex.HelpIndex:
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				_mPageIndex = PageIndex.Menu;
				soundPopupExit ();
			}
			break;
			
			case PageIndex.About:
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				_mPageIndex = PageIndex.Menu;
				soundPopupExit ();
			}
			break;
			
		}
		}
	}
	
	/// <summary>
	/// The three arrays are indexed alike: for i = 2 the button uses texture Menu/3 at (110, 214)
	/// with id RATEUS.
	/// </summary>
	void LoadButton(){
		 int[] id = new int[]{PLAY,STORE,RATEUS,LIKE,HELP,ABOUT,SHARE};
		 int[] x = new int[]{317,524,110,0,0,736,736};
		 int[] y = new int[]{200,222,214,0,416,416,0};
		
		for(int i=0;i<_mMenuButton.Length;i++)
		{
			_mMenuButton[i] = new GuiButton("Menu/"+(i+1),x[i],y[i],id[i]);
			_mMenuButton[i].ButtonPressedEvent+= Button_Clicked;
		}
		
	}
	
	void Button_Clicked(int aId){
		switch(aId ){
		case PLAY:
			_mBgSoundPlayer.StopSound ();
			Application.LoadLevel("LevelScreen");
		
		break;
		
		case HELP:
		// Music is stopped for the help and about pages; Escape back to the menu restarts it
		// through soundPopupExit, which plays only when sound is enabled and nothing is playing.
		if(_mBgSoundPlayer.IsAudioPlaying){
			_mBgSoundPlayer.StopSound();
		}
		_mPageIndex = PageIndex.HelpIndex;
		
		break;
		
		case ABOUT:
		if(_mBgSoundPlayer.IsAudioPlaying){
			_mBgSoundPlayer.StopSound();
		}
		_mPageIndex = PageIndex.About;

		break;
		case RATEUS:
		// Setting this flag makes Update and OnGUI route to the popup from the next frame.
		_mRateUsPopUp.IsRateUsShow = true;
		break;
		
		case SHARE:
		// Starts the coroutine by name only when no share is already in progress.
		if(!mIsProcessing)
			StartCoroutine("ShareScreenshot");

		break;
		
		case LIKE:
		Application.OpenURL("https://social.example/pages/sample-studio");
		break;
		
		case STORE:
		string url = "http://apps.example/UC.ASPX?type=2";
		Application.OpenURL (url);

		
		break;
		// Ids without a case are ignored.
		default:
		
		break;
		}
	
	}
	
	void OnGUI(){
		if(GameModel._GameScene == GameModel.GameScene.Menu)
		{
		switch(_mPageIndex){
			case PageIndex.Menu:
				// Draws the popup in place of the background and buttons, matching how Update
				// routes input.
				if(!_mRateUsPopUp.IsRateUsShow)
				{
				GUI.DrawTexture(_mBackgroundRect,_mBackgroundTexture);
				for(int i=0;i<_mMenuButton.Length;i++)
				{
					_mMenuButton[i].OnGui();
				}
				}else{
					_mRateUsPopUp.OnGui();
				}
			break;
			case PageIndex.HelpIndex:
			GUI.DrawTexture(_mBackgroundRect,_mTextureHelp);
			
			break;
			
			case PageIndex.About:
			GUI.DrawTexture(_mBackgroundRect,_mTextureAbout);
			break;
			
		}
		}
	}
	
	
	/// <summary>
	/// Waits for the end of the frame. Outside the editor it then builds an Android ACTION_SEND
	/// intent of type text/plain, with a title, a subject and a body holding the game name and its
	/// market link. It starts that intent from Unity's current activity and disposes the Java
	/// proxies. In the editor only the flag toggles.
	/// </summary>
	public IEnumerator ShareScreenshot()
	{
		string subject = "Game for You";
		string body = "Hi! sharing you awesome game "+ElnonorUtilityAndroid.GetGameName() +". market://details?id="+ElnonorUtilityAndroid.GetPackageName();
		mIsProcessing = true;
		yield return new WaitForEndOfFrame();
	
		if (!Application.isEditor) {
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"),"Share Via");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),subject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),body);
		

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity",intentObject);
			currentActivity.Dispose();
			unity.Dispose();
			intentObject.Dispose();
			intentClass.Dispose();
		}
		// Cleared once the intent has been started, so Share works again.
		mIsProcessing = false;
	}
		
		
	private float ScaleX(float x){
		float factor = ((Screen.width - 800.0f) / 800.0f)*100;
		float scaleValue = (x * factor) / 100;
		return x + scaleValue;
	}
	
	private float ScaleY(float y){
		float factor = ((Screen.height - 480.0f) / 480.0f) * 100;
		float  scaleValue = (y * factor) / 100;
		return y + scaleValue;
	}
	
	
	
}
