using UnityEngine;

public class Guitexscale : MonoBehaviour {
	public static float ydashval, zval;

	/// <summary>
	/// Fits a size from the design resolution to the screen: afterwards Screen.width / ydashval is
	/// the scaled width and Screen.width / zval the scaled height.
	/// </summary>
	public static void buttoncalculations (float width, float height, float designWidth, float designHeight) {
		ydashval = designWidth / width;
		zval = Screen.width * designHeight / (height * Screen.height);
	}
}
