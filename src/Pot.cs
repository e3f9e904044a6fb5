/*
 * Models one draggable pot of water drawn with immediate-mode GUI. The rects for the pot, its
 * alternate image and the water move together. MovePot centres them on a point while dragging, and
 * Realease puts their top-left corner at a point. Setting waterLevel resizes the water from the
 * level over the capacity. draw paints the water, then the pot image over it, then a
 * level/capacity label, with sizes scaled from an 800x480 layout.
 */
using UnityEngine;

public class Pot : MonoBehaviour {

	//private
	private Texture2D mTexturePot;
	private Texture2D mTexturePotg;
	private Texture2D mTextureWater;
	private Rect mRectPot;
	private Rect mRectPotg;
	private Rect mRectWater;
	private int mScreenHeight;
	private int mScreenWidth;
	/// <summary>
	/// The divisor in the waterLevel setter, so set it first; with zero, the float division gives
	/// infinity or NaN rather than throwing.
	/// </summary>
	private int mCapcity;
	private int mWaterLevel;
	//public
	public bool potColorChange = false;
	public static string Potcheck = null;
	
	GUIStyle numberFont;
	
	public Rect RectPot{
		get{
			return mRectPot;
		}
	}
	
	public int capacity{
		get{
			return mCapcity;
		}
		set{
			mCapcity = value;
		}
	}

	public int waterLevel{
	
		get{
			return mWaterLevel;
		}
		
		set{
			mWaterLevel = value;
			// Height grows with the level relative to the water's width: width 60, level 3 and
			// capacity 5 give 36.
			mRectWater.height = (waterLevel * (mRectWater.width)) /capacity; 
			mRectWater.x =  mRectPot.x + ScaleX(21);
			// Keeps the water bottom ScaleY(8) above the pot bottom, as MovePot and Realease do.
			mRectWater.y = mRectPot.y + (mRectPot.height - (mRectWater.height + ScaleY(8)));
		}
	}
	
	

	public Pot(int x,int y){
		
		numberFont=new GUIStyle();
		// Integer arithmetic: a 960-wide screen gives 30, a 480-wide screen gives 15.
		numberFont.fontSize=15*Screen.width/480;
		
		mScreenHeight = Screen.height;
		mScreenWidth = Screen.width;

		mTexturePot = Resources.Load("playingGame/tub1") as Texture2D;
		
		mTexturePotg = Resources.Load("playingGame/tubg") as Texture2D;


		mRectPot = new Rect(x,y, ScaleX(mTexturePot.width-10), ScaleY(mTexturePot.height));
		mRectPotg = new Rect(x,y, ScaleX(mTexturePot.width-10), ScaleY(mTexturePot.height));
	
		//add water texture
		mTextureWater = Resources.Load("playingGame/low-water1") as Texture2D;
		// mRectWater still holds its default zero height when read here, so the water's bottom
		// starts ScaleY(8) above the pot's bottom.
		mRectWater = new Rect(mRectPot.x + ScaleX(21),mRectPot.y+(mRectPot.height - mRectWater.height - ScaleY(8)),ScaleX(mTextureWater.width-10),0); // intial water level as zero.



	}
	
	
	public void MovePot(float x, float y){

		
		//update mRectPot x & y value 
		mRectPot.x = x - mRectPot.width / 2;
		// Centres the pot on the point, while Realease uses the point as the top-left corner.
		mRectPot.y = y - mRectPot.height / 2;
		
		mRectPotg.x = x - mRectPot.width / 2;
		mRectPotg.y = y - mRectPot.height / 2;
		
		mRectWater.x = mRectPot.x + ScaleX(21);
		mRectWater.y = mRectPot.y+(mRectPot.height - mRectWater.height - ScaleY(8)); 
	
	}
	
	public void Realease(float x,float y){
		mRectPot.x = x;
		mRectPot.y = y;
		
		mRectPotg.x = x;
		mRectPotg.y = y;
		
		mRectWater.x =  mRectPot.x + ScaleX(21);
		mRectWater.y = mRectPot.y + (mRectPot.height - mRectWater.height - ScaleY(8));
	}
	
	
	public void draw(){
		// The water is drawn before the pot, so the pot image is painted over it.
		GUI.DrawTexture (mRectWater,mTextureWater);
		
		if (!potColorChange) {
			GUI.DrawTexture (mRectPot, mTexturePot);
		} else {
			GUI.DrawTexture (mRectPotg, mTexturePotg);
		}
		 
		string mColorString = string.Empty+mWaterLevel+"/"+mCapcity;
		
		// Integer division: levels 0 to 9 give 0 and take the smaller offset of 18; a level of 12
		// gives 1 and takes 30.
		if(mWaterLevel/10 <=0){
			
			float mLableX = mRectPot.x + (mRectPot.width / 2 )- ScaleX(18);
			float mLableY = mRectPot.y + (mRectPot.height / 2)- ScaleY(18);
			GUI.Label(new Rect(mLableX,mLableY,50,50), "<color=white>"+mColorString+"</color>",numberFont);
		}
		else{
			float mLableX = mRectPot.x + (mRectPot.width / 2 )- ScaleX(30);
			float mLableY = mRectPot.y + (mRectPot.height / 2)- ScaleY(30);
			GUI.Label(new Rect(mLableX,mLableY,50,50), "<color=white>"+mColorString+"</color>",numberFont);
		}

	}
	
	void Start () {
	
	}
	
	void Update () {
	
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
