using UnityEngine;

/// <summary>
/// Full-screen rate-us popup: rate opens the app's store page, later just closes it. The screen
/// that owns it draws and handles it only while IsRateUsShow.
/// </summary>
public class RateusPopup {

	private const int RATE = 1;
	private const int LATER = 2;

	private Texture2D mTextureBg;
	private Rect mRectBg;
	private GuiButton[] mButton = new GuiButton[2];
	private bool mIsRateUsShow = false;

	public bool IsRateUsShow{
		get{
			return mIsRateUsShow;
		}
		set{
			mIsRateUsShow = value;
		}
	}

	public RateusPopup(){
		mTextureBg = Resources.Load("RateUs/background") as Texture2D;
		mRectBg = new Rect(0,0,Screen.width,Screen.height);
		// Positions are in the 800x480 reference layout.
		mButton[0] = new GuiButton("RateUs/rate",230,300,RATE);
		mButton[1] = new GuiButton("RateUs/later",420,300,LATER);
		for(int i=0;i<mButton.Length;i++){
			mButton[i].ButtonPressedEvent += new GuiButton.ButtonPressed(ButtonPressedEvent);
		}
	}

	private void ButtonPressedEvent(int aId){
		if(aId == RATE){
			Application.OpenURL("market://details?id="+ElnonorUtilityAndroid.GetPackageName());
		}
		mIsRateUsShow = false;
	}

	public void HandleInput(){
		for(int i=0;i<mButton.Length;i++){
			mButton[i].HandleInput();
		}
	}

	public void OnGui(){
		GUI.DrawTexture(mRectBg,mTextureBg);
		for(int i=0;i<mButton.Length;i++){
			mButton[i].OnGui();
		}
	}
}
