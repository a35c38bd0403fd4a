using UnityEngine;

public class BikeUpgrade : MonoBehaviour {
	public static BikeUpgrade Instance;
	public Vector3 StartPosition;
	public Vector3 FinalPosition;
	public float distance;

	void Awake () {
		Instance = this;
	}
}
