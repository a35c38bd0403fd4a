using UnityEngine;

public class GameController : MonoBehaviour {
	public static GameController Instance;
	public static Vector3 savepoint;
	public string Gamestatus;

	void Awake () {
		Instance = this;
	}
}
