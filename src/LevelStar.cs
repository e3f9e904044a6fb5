/*
 * Draws one star-rating image with immediate-mode GUI. The constructor loads a numbered star
 * texture for a positive count, or a dark star for zero or less. It sizes the rect from that
 * texture, scaled from an 800x480 layout. SetStarPosition places the star in layout units, while
 * DrawStar takes screen units and draws.
 */
using UnityEngine;

public class LevelStar : MonoBehaviour {
	
	private int mStarCount;
	private Texture2D mTextureStar;
	private Rect mRectStar;
	
	public LevelStar(int starCount){
		mStarCount = starCount;
		if( mStarCount > 0 ){
			mTextureStar = Resources.Load<Texture2D> ("LevelSelectionImage/Star/"+mStarCount);
			}else{
			mTextureStar = Resources.Load<Texture2D> ("LevelSelectionImage/star-black");
		}
		
		mRectStar = new Rect(0,0,ScaleX(mTextureStar.width),ScaleY(mTextureStar.height));
		
	}
	// Use this for initialization
	void Start () {
	}
	
	public void SetStarPosition(Vector2 v,float aHeight){
		mRectStar.x = ScaleX (v.x);
		// Subtracting the height puts the star's bottom edge at the scaled v.y + aHeight.
		mRectStar.y = ScaleY (v.y+aHeight)-mRectStar.height;
			
	}
	
	public void DrawStar(float x, float y){
		mRectStar.x = x;
		mRectStar.y = y;
		GUI.DrawTexture (mRectStar, mTextureStar);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Equals x * Screen.width / 800: on a 1600-wide screen the factor is 100, so 50 becomes 100.
	/// </summary>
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
