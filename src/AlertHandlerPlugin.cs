using UnityEngine;

/// <summary>
/// Shared scaling for scripts that slide panels across the 800-wide reference layout.
/// </summary>
public class AlertHandlerPlugin {

	public static float ScaleX(float x){
		float factor = ((Screen.width - 800.0f) / 800.0f)*100;
		float scaleValue = (x * factor) / 100;
		return x + scaleValue;
	}
}
