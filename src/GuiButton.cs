using UnityEngine;

/// <summary>
/// A texture button placed in the 800x480 layout. A touch that begins in it shows the pressed
/// texture while it is held, and ending in it fires ButtonPressedEvent with the button's id.
/// </summary>
public class GuiButton {

	public delegate void ButtonPressed(int id);
	public event ButtonPressed ButtonPressedEvent;

	private Texture2D mTexture;
	private Texture2D mTexturePressed;
	private Rect mRect;
	private int mId;
	private bool mIsPressed = false;

	public GuiButton(string aTexture, float x, float y, int aId) : this(aTexture, null, x, y, aId){
	}

	public GuiButton(string aTexture, string aTexturePressed, float x, float y, int aId){
		mTexture = Resources.Load<Texture2D>(aTexture);
		if(aTexturePressed != null){
			mTexturePressed = Resources.Load<Texture2D>(aTexturePressed);
		}
		mId = aId;
		mRect = new Rect(AlertHandlerPlugin.ScaleX(x), AlertHandlerPlugin.ScaleY(y), AlertHandlerPlugin.ScaleX(mTexture.width), AlertHandlerPlugin.ScaleY(mTexture.height));
	}

	public float X{
		get{
			return mRect.x;
		}
		set{
			mRect.x = value;
		}
	}

	public float Y{
		get{
			return mRect.y;
		}
		set{
			mRect.y = value;
		}
	}

	public float Width{
		get{
			return mRect.width;
		}
		set{
			mRect.width = value;
		}
	}

	public float Height{
		get{
			return mRect.height;
		}
	}

	public float Right{
		get{
			return mRect.x + mRect.width;
		}
	}

	public void HandleInput(){
		if(Input.touchCount > 0){
			Touch aTouch = Input.GetTouch(0);
			// Touch origin is bottom-left while GUI origin is top-left.
			Vector2 aPosition = new Vector2(aTouch.position.x, Screen.height - aTouch.position.y);
			switch(aTouch.phase){
			case TouchPhase.Began:
				mIsPressed = mRect.Contains(aPosition);
				break;
			case TouchPhase.Ended:
				if(mIsPressed && mRect.Contains(aPosition)){
					if(ButtonPressedEvent != null){
						ButtonPressedEvent(mId);
					}
				}
				mIsPressed = false;
				break;
			case TouchPhase.Canceled:
				mIsPressed = false;
				break;
			}
		}
	}

	public void OnGui(){
		if(mIsPressed && mTexturePressed != null){
			GUI.DrawTexture(mRect, mTexturePressed);
		}else{
			GUI.DrawTexture(mRect, mTexture);
		}
	}
}
