using UnityEngine;

public class SelectWorld_BM : MonoBehaviour {
	// 1-based.
	public static int selectedWorld = 1;
}
