using UnityEngine;

public class LevelSelection_BikeMaster : MonoBehaviour {
	public static int SelectedLevel;
}
