using UnityEngine;

public class Guitexscale : MonoBehaviour {
	public static float widthDivisor, heightDivisor;

	/// <summary>
	/// Fits a size from the design resolution to the screen: afterwards Screen.width / widthDivisor
	/// is the scaled width and Screen.width / heightDivisor the scaled height.
	/// </summary>
	public static void buttoncalculations (float width, float height, float designWidth, float designHeight) {
		widthDivisor = designWidth / width;
		heightDivisor = Screen.width * designHeight / (height * Screen.height);
	}
}
