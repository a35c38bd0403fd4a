using UnityEngine;

public class BS_Menu : MonoBehaviour {
	public static string activescene;
	public static bool isNextLevelClicked;
}
