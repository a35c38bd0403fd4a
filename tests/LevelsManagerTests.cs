/*
 * Tests build a LevelsManager with five worlds of two levels each and check which level, sky and
 * background it clones for the chosen world. In multiplayer they also check how it sets the race's
 * finish and distance. Static selections drive it: selectedWorld counts from 1 and levelToLoad
 * from 0.
 */
using UnityEngine;
using Xunit;

public class LevelsManagerTests : SceneTest
{
	// Two levels in each of the five worlds, each with a finish 200 units on; a sky and a
	// background a world. The prefabs are active, as saved.
	static LevelsManager Manager ()
	{
		LevelsManager manager = Make("LevelsManager").AddComponent<LevelsManager>();
		GameObject[][] worlds = new GameObject[5][];
		manager.WorldSky = new Material[5];
		manager.Levels_Bg = new GameObject[5];
		for (int world = 0; world < 5; world++) {
			manager.WorldSky[world] = new Material { name = "Sky" + (world + 1) };
			manager.Levels_Bg[world] = Make("Bg" + (world + 1));
			manager.Levels_Bg[world].SetActive(true);
			worlds[world] = new GameObject[2];
			for (int level = 0; level < 2; level++) {
				worlds[world][level] = Make("W" + (world + 1) + "L" + level);
				GameObject finish = Make("Finish", worlds[world][level]);
				// Level 0's finish sits at x 200 and level 1's at x 201, each at y 5 inside its
				// level.
				finish.transform.localPosition = new Vector3(200 + level, 5);
				finish.AddComponent<LevelFinishTrigger>();
				worlds[world][level].SetActive(true);
			}
		}
		manager.levels_w1 = worlds[0];
		manager.levels_w2 = worlds[1];
		manager.levels_w3 = worlds[2];
		manager.levels_w4 = worlds[3];
		manager.levels_w5 = worlds[4];
		return manager;
	}

	[Fact]
	public void LoadsTheSelectedLevelOfTheSelectedWorld ()
	{
		Menu_BikeMaster.IsMultiPlayer = false;
		LevelsManager.levelToLoad = 1;
		foreach (int world in new[] { 1, 4 }) {
			// Resetting before each world starts a fresh scene, as the base constructor does, so
			// world 1's clones cannot answer world 4's lookups.
			Engine.Reset();
			SelectWorld_BM.selectedWorld = world;
			Manager().gameObject.SetActive(true);
			Engine.Step(0.1f);
			// With levelToLoad 1, selectedWorld 4 should yield W4L1(Clone), Sky4 and Bg4(Clone),
			// taken from index 3 of each array.
			Assert.NotNull(GameObject.Find("W" + world + "L1(Clone)"));
			Assert.Null(GameObject.Find("W" + world + "L0(Clone)"));
			Assert.Equal("Sky" + world, RenderSettings.skybox.name);
			Assert.NotNull(GameObject.Find("Bg" + world + "(Clone)"));
		}
	}

	[Fact]
	public void MultiplayerRaceRunsToTheLevelsFinish ()
	{
		Menu_BikeMaster.IsMultiPlayer = true;
		SelectWorld_BM.selectedWorld = 5;
		LevelsManager.levelToLoad = 0;
		GameObject bike = Make("BikeUpgrade");
		// The bike starts at x 250 and world 5 level 0's finish is at (200, 5), so the expected
		// distance 50 is 250 minus 200.
		bike.AddComponent<BikeUpgrade>().StartPosition = new Vector3(250, 0);
		bike.SetActive(true);
		Manager().gameObject.SetActive(true);
		Engine.Step(0.1f);
		Assert.Equal(new Vector3(200, 5), BikeUpgrade.Instance.FinalPosition);
		Assert.Equal(50, BikeUpgrade.Instance.distance);
		// IsMultiPlayer is static, so it is switched off again for the tests that follow.
		Menu_BikeMaster.IsMultiPlayer = false;
	}
}
