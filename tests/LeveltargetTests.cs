/*
 * Tests build a level scene with a pause menu of GUITextures, a control strip, a player marker and
 * a Leveltarget. They check pausing and continuing by taps and the menu's slide in and out. They
 * also check the replay and home buttons, the countdown label, scaling of textures from the
 * 1280x720 design, and the tutorial hints. Taps are in screen pixels. For example, with
 * Pausecontinue at viewport (0.28, 0.55) its 128-pixel inset covers about 358 to 486 across and
 * 396 to 524 up, which holds the continue tap at (400, 450).
 */
using UnityEngine;
using Xunit;

public class LeveltargetTests : SceneTest
{
	/// <summary>
	/// Kept so tests can read the control strip's x: it should move to 10 while paused and back to
	/// 0 on continue.
	/// </summary>
	GameObject controls;

	// A level scene: the pause menu's GUITextures (128x128 in the 1280x720 design) wait off screen
	// at x 1.5, Pausecontinue at y 0.55 and the others at y 0.3.
	Leveltarget Level (string sceneName, int targettime = 65)
	{
		Application.loadedLevelName = sceneName;
		GameObject scene = Make(sceneName);
		GameObject pausesetup = Make("Pausesetup", scene);
		foreach (string button in new[] { "Pausebg", "Pausebox", "Pausehome", "Pausemoregames", "Pausereplay", "Pausesound", "Pausecontinue", "LevelReplay", "LevelHome" })
			Texture(button, pausesetup, button == "Pausecontinue" ? 0.55f : 0.3f);
		controls = Make("Controls", scene);
		Texture("Accelerate", controls, 0.05f);
		Make("Playerpos", scene).transform.position = new Vector3(42, 3);
		GameObject target = Make("Leveltarget", scene);
		target.AddComponent<AudioSource>();
		Leveltarget leveltarget = target.AddComponent<Leveltarget>();
		leveltarget.Pausesetup = pausesetup.transform;
		leveltarget.Targettime = targettime;
		Make("Levelfail", scene).AddComponent<Levelfail>();
		scene.SetActive(true);
		return leveltarget;
	}

	static void Texture (string name, GameObject parent, float y)
	{
		GameObject made = Make(name, parent);
		made.transform.position = new Vector3(1.5f, y);
		made.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 128, 128);
	}

	static float X (string name) { return GameObject.Find(name).transform.position.x; }

	[Fact]
	public void PauseThenContinueByClicks ()
	{
		Level("Level2");
		Run(0.1f);
		Tap(1230, 680);
		Assert.True(Leveltarget.ispaused);
		// By 1.2 s after pausing, the menu has finished sliding in: time and audio are stopped,
		// Pausecontinue rests at x 0.28 and Pausehome at x 0.3.
		Assert.Equal(10, controls.transform.position.x);
		Run(1.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0.28f, X("Pausecontinue"), 3);
		Assert.Equal(0.3f, X("Pausehome"), 3);

		Tap(400, 450);
		Assert.False(Leveltarget.ispaused);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, controls.transform.position.x);
		// Within 0.3 s of continuing, the menu is back off screen at x 1.5 and the scene is
		// unchanged.
		Run(0.3f);
		Assert.Equal(1.5f, X("Pausecontinue"), 3);
		Assert.Equal("Level2", Application.loadedLevelName);

		// Continuing at 0.8 s, before the slide-in ends, still leaves time and volume at 1 a
		// second later.
		Tap(1230, 680);
		Run(0.8f);
		Tap(400, 450);
		Run(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void MenuButtonsReloadOrLeaveUnlessMoreGamesShows ()
	{
		Level("Level2");
		Tap(1230, 680);
		Run(1.2f);
		// While more games are flagged as showing, the same tap loads nothing.
		gameConfigs.ismoreGamesShowing = true;
		Tap(540, 250);
		gameConfigs.ismoreGamesShowing = false;
		Assert.DoesNotContain("LoadLevel", Log);

		Tap(540, 250);
		// Replay saves Playerpos's position (42, 3) as the save point, then reloads the current
		// scene at normal speed.
		Assert.Equal(new Vector3(42, 3), triggercheck.savepos);
		Assert.Contains("LoadLevel Level2", Log);
		Assert.Equal(1, Time.timeScale);

		// A fresh scene is built for the home tap at (400, 250), which loads Menu.
		Level("Level2");
		Tap(1230, 680);
		Run(1.2f);
		Tap(400, 250);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CountdownReadsTheTimeLeft ()
	{
		Level("Level2");
		Introcam.nowstart = true;
		Finishblast.isfinished = false;
		// Targettime 65 first reads 01:05. The 608 frames of 0.1 s plus the first 0.02 s step make
		// 60.82 s, after which the label reads 00:05 and not 00:04.
		Leveltarget.ResetTimer();
		Engine.Step(0.02f);
		Assert.Equal("01:05", GUI.lastLabel);
		for (int frame = 0; frame < 608; frame++) Engine.Step(0.1f);
		Assert.Equal("00:05", GUI.lastLabel);

		// Once Finishblast.isfinished is set, two more seconds leave the label at 00:05, so the
		// countdown stops at the finish.
		Finishblast.isfinished = true;
		Run(2);
		Assert.Equal("00:05", GUI.lastLabel);
		Finishblast.isfinished = false;
	}

	[Fact]
	public void StartScalesTexturesFromTheDesignToTheScreen ()
	{
		// On 1920x1200 a 128-pixel inset scales by 1920/1280 to 192 wide and by 1200/720 to
		// 213.333 high, for pause textures and controls alike.
		Screen.width = 1920;
		Screen.height = 1200;
		Level("Level2");
		Run(0.1f);
		foreach (GameObject made in new[] { GameObject.Find("Pausehome"), GameObject.Find("Accelerate") }) {
			Rect inset = made.GetComponent<GUITexture>().pixelInset;
			Assert.Equal(192, inset.width, 3);
			Assert.Equal(213.333f, inset.height, 3);
		}
	}

	[Fact]
	public void NoPauseButtonAfterACrash ()
	{
		Level("Level2");
		// With a crash flagged before the first frame, the pause tap is ignored.
		Motorcycle_Controller.crash = true;
		Run(0.1f);
		Tap(1230, 680);
		Assert.False(Leveltarget.ispaused);
	}

	[Fact]
	public void TutorialHintsMoveInAndOutAndHideWhilePaused ()
	{
		// The intro is skipped so Level1's hints run, and every hint starts disabled below the
		// screen at y -1.5.
		Introcam.isskiped = true;
		GameObject help = Make("Helptextures");
		foreach (string hint in new[] { "Accelhelp", "Brakehelp", "Righthelp", "Lefthelp", "Boosthelp" })
			Make(hint, help).AddComponent<GUITexture>().enabled = false;
		foreach (Transform hint in help.transform) hint.position = new Vector3(0.5f, -1.5f);
		help.SetActive(true);
		Level("Level1");
		// After 3 s Accelhelp has risen to y 0.25 and every hint texture is enabled.
		Run(3);
		Assert.Equal(0.25f, GameObject.Find("Accelhelp").transform.position.y, 3);
		foreach (Transform hint in help.transform) Assert.True(hint.GetComponent<GUITexture>().enabled);

		// With count 1 and isboost set, Accelhelp drops back to -1.5, Brakehelp rises to 0.05 and
		// Boosthelp to 0.25, and Boosthelp leaves again within two more seconds.
		Leveltarget.count = 1;
		Leveltarget.isboost = true;
		Run(3.5f);
		Assert.Equal(-1.5f, GameObject.Find("Accelhelp").transform.position.y, 3);
		Assert.Equal(0.05f, GameObject.Find("Brakehelp").transform.position.y, 3);
		Assert.Equal(0.25f, GameObject.Find("Boosthelp").transform.position.y, 3);
		Run(2);
		Assert.Equal(-1.5f, GameObject.Find("Boosthelp").transform.position.y, 3);

		// While paused, every hint texture is disabled.
		Leveltarget.ispaused = true;
		Run(0.1f);
		foreach (Transform hint in help.transform) Assert.False(hint.GetComponent<GUITexture>().enabled);
		Introcam.isskiped = false;
	}
}
