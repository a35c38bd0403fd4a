using UnityEngine;

public class PlayerPrefManager {
	public static string liked = "liked";

	public static void setIntVal (string key, int value) {
		PlayerPrefs.SetInt (key, value);
	}
}
