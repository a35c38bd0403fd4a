// Stand-in for the publisher's ad and cross-promotion kit (gameConfigs, GameConfigs2015,
// ExitPageImage): no ad server here, so its actions only log, and its exit image is a blank sprite.
using UnityEngine;

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs();
	public static float LfAdDelayActive = 1, LfAdDelay = 2;
	public static string LEVELFAIL_page = "LEVELFAIL";
	public static bool ismoreGamesShowing;

	public void runActions (string page, int level, int world)
	{
		Debug.Log("[gameConfigs] runActions " + page + " level " + level + " world " + world);
	}

	public static void moreGames () { Debug.Log("[gameConfigs] more games"); }
}

public class GameConfigs2015
{
	public static void myClicksfun (string evt) { Debug.Log("[GameConfigs2015] click " + evt); }
}

public class ExitPageImage : MonoBehaviour
{
	public static ExitPageImage obj;
	public static Sprite ExitImage = new Sprite { name = "ExitImage" };
	public GameObject moregamesPop;

	void Awake () { obj = this; }
	public void ExitNo () { moregamesPop.SetActive(false); }
	public void AfterClick () { Debug.Log("[ExitPageImage] exit image clicked"); }
}
