using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour {
	public static bool IsMultiPlayer;
	public GameObject[] pages;

	// Shows menu page i and hides the others.
	public void Open (int i) {
		for (int page = 0; page < pages.Length; page++)
			pages[page].SetActive (page == i);
	}
}
