using UnityEngine;

public class Introcam : MonoBehaviour {
	public static bool isskiped;
	public static bool nowstart;
}
