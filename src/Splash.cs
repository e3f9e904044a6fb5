/*
 * Fills the screen with a splash image. After three seconds it calls InitializeAddHandler with the
 * Start position and "MainMenu", and sets GameModel's scene to SoundPopup.
 */
using UnityEngine;

public class Splash : MonoBehaviour {

	private Texture2D _mTextureBg = null;
	private Rect _mRectBg;
		
	// Use this for initialization
	void Start () {	
		_mTextureBg = Resources.Load("splashscreenImage/splash") as Texture2D;
		_mRectBg = new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
		

		// Time.time counts from application start, not from this scene; once it passes 3, the test
		// holds on every later frame in which this object updates.
		if(Time.time>3)
		{
			InitializeAddHandler.StartSkipFullAdd (InitializeAddHandler.AddPosition.Start, "MainMenu");
			GameModel._GameScene = GameModel.GameScene.SoundPopup;
		}
	}
	
		void OnGUI(){
		GUI.DrawTexture(_mRectBg,_mTextureBg);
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
