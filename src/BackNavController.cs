using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the pages that are open, for the back key to close in turn.
/// </summary>
public class BackNavController : MonoBehaviour {
	public static string pageNavigationStr = "";
	public static event System.Action backfunctionEvent;
	public List<GameObject> openPages = new List<GameObject>();

	private static BackNavController _instance = null;
	public static BackNavController Instance
	{
		get
		{
			if ( _instance == null )
			{
				_instance = FindObjectOfType<BackNavController>();
			}
			return _instance;
		}
	}

	void Awake () {
		_instance = this;
	}
	public void Checklist (GameObject page) {
		if (!openPages.Contains (page))
			openPages.Add (page);
	}
}
