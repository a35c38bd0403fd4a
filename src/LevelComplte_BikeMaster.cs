using UnityEngine;

public class LevelComplte_BikeMaster : MonoBehaviour {
	public static int StarCount;
	public static bool isLevelComplete;
}
