using UnityEngine;

public class LikeUs_BM : MonoBehaviour {
	public Menu_BikeMaster menuScriptRef;

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;

	float dropHeight = 1000;
	// Resting places, taken before the first entry animation; each replay puts the objects back
	// there first, so a tween stopped halfway does not become the next one's destination.
	Vector3[] restPositions, restScales;

	void Awake () {
		restPositions = System.Array.ConvertAll(objectsType1, o => o.transform.position);
		restScales = System.Array.ConvertAll(objectsType2, o => o.transform.localScale);
	}

	// Use this for initialization
	void Start () {	
	}
	/// <summary>
	/// Replays the entry animation each time the page opens; stopping first keeps a half-finished
	/// tween from stacking with the new one.
	/// </summary>
	void OnEnable()
	{
		foreach (GameObject obj in objectsType1){
			iTween.Stop(obj);
			obj.transform.position = restPositions[System.Array.IndexOf(objectsType1, obj)];
			// Drops objects in from 1000 units above.
			iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y + dropHeight, "time", 1.5f, "delay",0f));
		}
		float delay = 0.5f;
		foreach (GameObject obj in objectsType2){
			iTween.Stop(obj);
			obj.transform.localScale = restScales[System.Array.IndexOf(objectsType2, obj)];
			iTween.ScaleFrom(obj,iTween.Hash("Scale",Vector3.zero,"time",1f,"delay",delay));
			// Each later object pops in 0.2 seconds after the previous one.
			delay += 0.2f;
		}
		foreach (GameObject obj in objectsType3){
			iTween.Stop(obj);
			iTween.FadeFrom(obj, iTween.Hash("a", 0, "time", 1f));
		}
	}
	public void Close()
	{
		gameObject.SetActive(false);
	}
	public void Open()
	{
		gameObject.SetActive(true);
	}
	public void OpenMenu()
	{
		Close ();
		menuScriptRef.Open (0);
	}
	public void LikeUs(){
		// Stores 1 under the liked key.
		PlayerPrefManager.setIntVal(PlayerPrefManager.liked,1);
	}
}
