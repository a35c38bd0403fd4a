using UnityEngine;

/// <summary>
/// What the level-fail popup's choices do to the run.
/// </summary>
public class LevelFail_BikeMaster : MonoBehaviour {

	public void GoHome () {
		Levelfail.isLevelFail = false;
		Time.timeScale = 1;
		loading.LoadTheLevel ("MainMenu");
	}

	/// <summary>
	/// Continues the failed run where it stopped.
	/// </summary>
	public void Replay () {
		Motorcycle_Controller.crash = false;
		Levelfail.isLevelFail = false;
		Levelfail.obj.pauseBtn.SetActive (true);
		Time.timeScale = 1;
	}
}
