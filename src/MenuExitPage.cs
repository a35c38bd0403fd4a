/*
 * Runs an exit-confirmation page that opens whenever its object is enabled. In the "InGameNew"
 * scene, opening the page pauses time. The page works with the Levelfail page through the static
 * isLevelFail flag, so the fail popup returns once the page is hidden. Awake hides the page at
 * load. ClickYes either turns a first exit during an unfinished level into a level fail or quits
 * the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuExitPage : MonoBehaviour {

	public Image ExitMoreGameImage;
	public Levelfail LivesPage;
	public static bool isExitpageActive;
	#region C.B

	/// <summary>
	/// Awake overwrites this cache, and the getter searches the scene only while it is still null.
	/// </summary>
	private static MenuExitPage _instance = null;
	public static MenuExitPage Instance
	{
		get
		{
			if ( _instance == null ) 
			{
				_instance = FindObjectOfType<MenuExitPage>();
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		_instance = this;
		Close ();
	}


	void Start()
	{



	}
	/// <summary>
	/// Every enable goes through Open, so isExitpageActive is set whenever the object becomes
	/// active.
	/// </summary>
	void OnEnable()
	{
		Open ();
	}
	
	void OnDisable()
	{
		isExitpageActive = false;
		if(Application.loadedLevelName == "InGameNew")
		{
			if(Levelfail.isLevelFail)
			{
				if(Levelfail.isLevelFail)
				{
					LivesPage.gameObject.SetActive(true);
					LivesPage.lvlfailpopup();
				}
			}
		}
	}

	public void Open()
	{
		isExitpageActive = true;

		if (Application.loadedLevelName == "InGameNew")
		{
			// When the fail page is already up with its close button, the popup is refreshed and
			// this page hides itself without pausing.
			if(LivesPage.gameObject.activeSelf && LivesPage.Closebtn.activeSelf)
			{
				LivesPage.lvlfailpopup();
				gameObject.SetActive(false);
			}
			else
			{
				Time.timeScale = 0;
				gameObject.SetActive(true);
				Debug.Log("BOOL:=="+Levelfail.isLevelFail);
				// The promo image appears only once the level has ended in a fail or a completion.
				if(Levelfail.isLevelFail || LevelComplte_BikeMaster.isLevelComplete)
				{
					ExitMoreGameImage.gameObject.SetActive(true);
					ExitMoreGameImage.sprite = ExitPageImage.ExitImage;
				}
				else
				{
					ExitMoreGameImage.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			gameObject.SetActive (true);
			ExitMoreGameImage.sprite = ExitPageImage.ExitImage;
		}
	}

	public void Close()
	{
		isExitpageActive = false;
		// Hiding a shown page runs OnDisable, which already brings up the fail popup.
		bool wasShown = gameObject.activeInHierarchy;
		gameObject.SetActive (false);



		if (Application.loadedLevelName == "InGameNew") {

			if(Levelfail.isLevelFail && !wasShown)
			{
				LivesPage.gameObject.SetActive(true);
				LivesPage.lvlfailpopup();
			}

			// This undoes the pause set by Open's timeScale of 0.
			Time.timeScale = 1;
		}

	}
	// Update is called once per frame
	void Update () {
	
	}

	public void ClickYes () {

		if (Application.loadedLevelName == "InGameNew") {

			// Only a "yes" during a level that has neither failed nor completed is turned into a
			// fail. Any later "yes" quits.
			if(LivesPage.gameObject.activeSelf==false && Levelfail.isLevelFail ==false && LevelComplte_BikeMaster.isLevelComplete == false)
			{
				Levelfail.isLevelFail = true;
				LivesPage.gameObject.SetActive(true);
				LivesPage.lvlfailpopup();
				gameObject.SetActive(false);
			}
			else
			{
				Application.Quit();
				isExitpageActive = false;
			}
		} 
		else {
			Debug.Log ("Quit The Game >>......");

			Application.Quit();
			isExitpageActive = false;
		}
	}

	public void ExitImageClick()
	{
		ExitPageImage.obj.AfterClick ();
	}
}	
#endregion
