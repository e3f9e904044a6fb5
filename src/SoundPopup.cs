using UnityEngine;

/// <summary>
/// Asks whether to play with sound, beside Mainmenu while GameModel._GameScene is SoundPopup.
/// Either answer sets the sound flag, moves the game to the menu and raises mSoundPopupExit.
/// </summary>
public class SoundPopup : MonoBehaviour {

	private const int SOUND_ON = 1;
	private const int SOUND_OFF = 2;

	public delegate void SoundPopupExit();
	public event SoundPopupExit mSoundPopupExit;

	private Texture2D _mTextureBg;
	private Rect _mRectBg;
	private GuiButton[] _mButton = new GuiButton[2];

	void Start () {
		_mTextureBg = Resources.Load("SoundPopup/background") as Texture2D;
		_mRectBg = new Rect(0,0,Screen.width,Screen.height);
		// Positions are in the 800x480 reference layout.
		_mButton[0] = new GuiButton("SoundPopup/on",230,300,SOUND_ON);
		_mButton[1] = new GuiButton("SoundPopup/off",420,300,SOUND_OFF);
		for(int i=0;i<_mButton.Length;i++){
			_mButton[i].ButtonPressedEvent += new GuiButton.ButtonPressed(ButtonPressedEvent);
		}
	}

	private void ButtonPressedEvent(int aId){
		GameModel._isSoundEnabled = (aId == SOUND_ON);
		GameModel._GameScene = GameModel.GameScene.Menu;
		if(mSoundPopupExit != null){
			mSoundPopupExit();
		}
	}

	void Update () {
		if(GameModel._GameScene == GameModel.GameScene.SoundPopup){
			for(int i=0;i<_mButton.Length;i++){
				_mButton[i].HandleInput();
			}
		}
	}

	void OnGUI(){
		if(GameModel._GameScene == GameModel.GameScene.SoundPopup){
			GUI.DrawTexture(_mRectBg,_mTextureBg);
			for(int i=0;i<_mButton.Length;i++){
				_mButton[i].OnGui();
			}
		}
	}
}
