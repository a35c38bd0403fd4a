/*
 * Builds the level scene on load. Awake instantiates the prefab at levelToLoad from the selected
 * world's array and sets that world's skybox and background. In multiplayer, Start then measures
 * the run from the bike's start to the level's finish trigger.
 */
using UnityEngine;
using System;

public class LevelsManager : MonoBehaviour {
	public Material[] WorldSky;
	public GameObject[] Levels_Bg;
	public GameObject[] levels_w1,levels_w2,levels_w3,levels_w4,levels_w5;

	GameObject levelObject;
    /// <summary>
    /// Static 0-based index into the selected world's level array; it keeps its value across scene
    /// loads.
    /// </summary>
    public static int levelToLoad = 0;
	void Awake () {
		print ("GOT NO: a d "+ RenderSettings.ambientSkyColor);
			// selectedWorld is 1-based; the sky and background arrays are 0-based. Any other value
			// creates no level and leaves levelObject null.
			switch(SelectWorld_BM.selectedWorld)
			{
			case 1:
					levelObject = Instantiate (levels_w1 [levelToLoad]);
					RenderSettings.skybox = WorldSky [0];
					Instantiate (Levels_Bg[0]);
					break;
			case 2:
					levelObject = Instantiate (levels_w2 [levelToLoad]);
					RenderSettings.skybox = WorldSky [1];
					Instantiate (Levels_Bg[1]);
					break;
			case 3:
					levelObject = Instantiate (levels_w3 [levelToLoad]);
					RenderSettings.skybox = WorldSky [2];
					Instantiate (Levels_Bg[2]);
					break;
			case 4:
					levelObject = Instantiate (levels_w4 [levelToLoad]);
					RenderSettings.skybox = WorldSky [3];
					Instantiate (Levels_Bg[3]);
					break;
			case 5:
					levelObject = Instantiate (levels_w5 [levelToLoad]);
					RenderSettings.skybox = WorldSky [4];
					Instantiate (Levels_Bg[4]);
					break;
			}

	}
    void Start()
    {
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            // Relies on Awake having set levelObject; when no world case matched, it is null and
            // this line throws.
            BikeUpgrade.Instance.FinalPosition = levelObject.GetComponentInChildren<LevelFinishTrigger>().transform.position;
            // Only x counts: a start x of 2 and a finish x of 150 give a distance of 148.
            BikeUpgrade.Instance.distance = Mathf.Abs(BikeUpgrade.Instance.StartPosition.x - BikeUpgrade.Instance.FinalPosition.x);
        }
    }
	public static string GetThemeFrmLvl (int lvl)
	{
		string str = string.Empty;

	return str;
	}
}
/// <summary>
/// Serializable, so arrays of these are shown and saved in the Unity inspector; each entry pairs a
/// level prefab with its skybox.
/// </summary>
[System.Serializable]
public class MultiPlayerWorlds
{
    public GameObject Level;
    public Material SkyBox;
}

[System.Serializable]
public class MultiPlayerPackage
{
    public MultiPlayerWorlds[] Levels;
}
