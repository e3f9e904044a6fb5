using UnityEngine;

/// <summary>
/// Shared scaling from the 800x480 reference layout, for panels that slide and for buttons.
/// </summary>
public class AlertHandlerPlugin {

	public static float ScaleX(float x){
		float factor = ((Screen.width - 800.0f) / 800.0f)*100;
		float scaleValue = (x * factor) / 100;
		return x + scaleValue;
	}

	public static float ScaleY(float y){
		float factor = ((Screen.height - 480.0f) / 480.0f) * 100;
		float  scaleValue = (y * factor) / 100;
		return y + scaleValue;
	}
}
