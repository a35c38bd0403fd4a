using UnityEngine;

public class loading : MonoBehaviour {

	public static void LoadTheLevel (string levelName) {
		Application.LoadLevel (levelName);
	}
}
