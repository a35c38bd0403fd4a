/*
 * Runs a level-fail popup in two states. Each enable shows the continue offer and hides the
 * background for half a second. It also plays the popup's sound, registers with the
 * back-navigation list and ignores taps until gameConfigs.LfAdDelayActive seconds pass. Taps are
 * raycast from targetCamera and routed by collider name, and the public methods repeat the same
 * actions for UI buttons. Closing the offer through lvlfailpopup switches to a fail state with
 * home, replay and more-games buttons; retrying reloads the game scene through loadlevel.
 */
using UnityEngine;
using System;

public class Levelfail : MonoBehaviour {
	public GameObject Titleobj,Home,Replay,Moregames,Bg,Closebtn,continuebtn;
	public Camera targetCamera;
	public LevelFail_BikeMaster levelFail_BMRef;
	public GameObject pauseBtn;
	public GameObject	LevelFail_CamPic;
	/// <summary>
	/// Set to the newest instance in Start, so other code reaches the popup without a reference.
	/// </summary>
	public static Levelfail obj;
	public GameObject UnLockAllLevelsAndBikesPage;
	public UnityEngine.UI.Text UnlockAllBikesText;
	public GameObject lvlfailtext,lvlcontinuetxt;
	Sprite Spr1;
	public bool retryReady;
	RaycastHit hit = new RaycastHit();
	/// <summary>
	/// Static, so it is shared by every popup and survives scene reloads; UpdatePageStatus steps it
	/// to 1, then 2, and back to 0 on the third enable.
	/// </summary>
	static int LevelFailCount = 0;

	public static bool isLevelFail;
	int temp;

	// Use this for initialization
	void Start () {
		obj = this;
		BS_Menu.activescene = "dummy";
		UnLockAllLevelsAndBikesPage.SetActive(false);
	}
	/// <summary>
	/// The first enable adds an AudioSource if the popup has none; later ones play the same one.
	/// </summary>
	void OnEnable()
	{
		Bg.SetActive(false);
		Invoke("Enablebg",0.5f);
		if(!GetComponent<AudioSource>())
			gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().Play();
		pauseBtn.SetActive(false);

		Home.SetActive(false);
		Moregames.SetActive(false);
		Replay.SetActive(false);
		Closebtn.SetActive(true);
		continuebtn.SetActive(true);

		lvlfailtext.SetActive(false);
		lvlcontinuetxt.SetActive(true);

		retryReady = false;
		// Until MakeretryReadyTrue runs, Update returns at once, so taps made while the popup is
		// appearing do nothing.
		Invoke("MakeretryReadyTrue",gameConfigs.LfAdDelayActive);

		UpdatePageStatus();

		if(GameController.Instance)
			GameController.Instance.Gamestatus = "Levelfail";
	}

	void OnDisable()
	{
		BackNavController.backfunctionEvent -= checkBack;
	}

	void MakeretryReadyTrue()
	{
		retryReady = true;
	}

	void adddelay()
	{
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,LevelSelection_BikeMaster.SelectedLevel,SelectWorld_BM.selectedWorld);


	}
	void Enablebg()
	{
		Bg.SetActive(true);
	}

	// Update is called once per frame
	void Update () {
		if(!retryReady)
			return;

		// Buttons are found by a physics raycast, so each needs a 3D collider whose name matches
		// one of the strings below exactly; a hit on any other collider does nothing.
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = targetCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.name == "Home") {
					Debug.Log ("GO home");
					iTween.ScaleFrom (hit.transform.gameObject, iTween.Hash ("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
					levelFail_BMRef.GoHome ();
				} else if (hit.collider.name == "Levelreplay") {
					iTween.ScaleFrom (hit.transform.gameObject, iTween.Hash ("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
					Levelfail.isLevelFail = false;
					loadlevel ();
				} else if (hit.collider.name == "Levelcontinue") {
					iTween.ScaleFrom (hit.transform.gameObject, iTween.Hash ("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
					// The popup hides and levelFail_BMRef.Replay runs in the same frame as the
					// video request.
					GoogleMobileAdsDemoScript.mee.ShowRewardBasedVideo ();
					gameObject.SetActive (false);
					levelFail_BMRef.Replay ();
				} else if (hit.collider.name == "closebtn") {
					iTween.ScaleFrom (hit.transform.gameObject, iTween.Hash ("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
					lvlfailpopup ();
				} else if (hit.collider.name == "Moregames") {
					iTween.ScaleFrom (hit.transform.gameObject, iTween.Hash ("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
					gameConfigs.moreGames ();
					GameController.Instance.Gamestatus = "Moregames";
				}

			}
		}
	}

	public void ContinuetheGame ()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log ("Error. Check internet connection!");
		} else {
			GoogleMobileAdsDemoScript.mee.ShowRewardBasedVideo ();
			gameObject.SetActive (false);
			levelFail_BMRef.Replay ();
		}
	}
	public void ClosePage ()
	{
		lvlfailpopup();
	}
	public void Retry ()
	{
		Levelfail.isLevelFail = false;
		loadlevel ();
	}
	public void HomePage ()
	{
		levelFail_BMRef.GoHome ();
	}
	public void MoregamesPage ()
	{
		gameConfigs.moreGames ();
		GameController.Instance.Gamestatus = "Moregames";
	}

	void loadlevel()
	{
		// Resets the star count to 3 and the save point to Vector3.one before the game scene is
		// loaded.
		LevelComplte_BikeMaster.StarCount = 3;
		GameController.savepoint = Vector3.one;
		Application.LoadLevel("InGameNew");
		Time.timeScale = 1;
		if(!SoundManager.ismutemusic){
			SoundManager.obj.EnableMusic ();}
		if(!SoundManager.ismutesound){
			SoundManager.obj.EnableSounds ();}
		SoundManager.obj.playBikeSound (1, 0, true);
		// When SoundManager.obj exists, this block turns both music and sounds on, whatever the
		// two mute flags hold.
		if(SoundManager.obj){
			SoundManager.obj.EnableMusic ();
			SoundManager.obj.EnableSounds ();
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Switches from the continue offer to the fail state and marks isLevelFail; adddelay runs the
	/// level-fail page actions after gameConfigs.LfAdDelay seconds.
	/// </summary>
	public void lvlfailpopup(){
		isLevelFail = true;
		Home.SetActive(true);
		Moregames.SetActive(true);
		Replay.SetActive(true);
		Closebtn.SetActive(false);
		continuebtn.SetActive(false);
		lvlfailtext.SetActive(true);
		lvlcontinuetxt.SetActive(false);	
		Invoke("adddelay",gameConfigs.LfAdDelay);
	}

	/// <summary>
	/// If the status is already Levelfail the main menu loads, and an open more-games popup on the
	/// exit page is closed; the status is then set to Levelfail either way.
	/// </summary>
	public void backClose()
	{
		if(GameController.Instance.Gamestatus == "Levelfail")
			loading.LoadTheLevel("MainMenu");

		if(ExitPageImage.obj  && ExitPageImage.obj.moregamesPop.activeSelf)
			ExitPageImage.obj.ExitNo();
			
		GameController.Instance.Gamestatus = "Levelfail";
		BS_Menu.isNextLevelClicked = true;
	}
	public void UpdatePageStatus(){
		Debug.Log ("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
		// Subscribes on every enable; OnDisable unsubscribes.
		BackNavController.backfunctionEvent += checkBack;
		// This is a substring test: with pageNavigationStr "_Menu" and name "Levelfail" the string
		// becomes "_Menu_Levelfail", and later enables find the name and skip Checklist.
		if(!BackNavController.pageNavigationStr.Contains(""+name))
		{
			BackNavController.pageNavigationStr += "_" + name;
			BackNavController.Instance.Checklist(gameObject);
			Debug.Log (" add this Name "+name);
		}
		Debug.Log ("-- After Updating Status " + BackNavController.pageNavigationStr);
		LevelFailCount++;
		if(LevelFailCount == 3){
			LevelFailCount = 0;
		}
	}
	void checkBack()
	{
		if (gameObject.activeSelf) {

		}
	}

	public void ShowUnlockAllLevels()
	{
		UnLockAllLevelsAndBikesPage.SetActive (true);
		// temp cycles through 0, 1 and 2. The first call shows the levels text and leaves 1, the
		// second shows the bikes text and leaves 2, and the third wraps to 0 and shows the levels
		// text again.
		if (temp > 1) {
			temp = 0;
		}
		if (temp == 0) {
			temp++;
			UnlockAllBikesText.text = "Unlock All Levels";
		} else {
			temp++;
			UnlockAllBikesText.text = "Unlock All Bikes";
		}
	}
	public void HideUnlockAllLevels()
	{
		UnLockAllLevelsAndBikesPage.SetActive (false);
	}
	public void PurchaseAllLeveslAndBike()
	{
		// The index follows the last text shown: the levels text leaves temp at 1 and buys
		// allSkus[11], and the bikes text leaves 2 and buys allSkus[12]; with no earlier call temp
		// is 0 and the index is 10.
		GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus[temp + 10]);
		GameConfigs2015.myClicksfun ("BUYSTORE");
		HideUnlockAllLevels ();
	}
}
