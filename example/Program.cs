// The start: does Unity's part for the in-game scene "InGameNew" on the engine stand-in. It builds
// the scene's objects inactive, wires their fields, activates them as a scene load would, and plays
// one short session through the frame loop with clicks at screen points (origin bottom left).
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static GameObject scene = new GameObject("InGameNew");

	static GameObject Make (string name, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = (parent ?? scene).transform;
		return made;
	}

	// A GUITexture of a 1280x720 design at a screen fraction.
	static void Texture (string name, GameObject parent, float x, float y, float width, float height)
	{
		GameObject made = Make(name, parent);
		made.transform.position = new Vector3(x, y);
		made.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, width, height);
	}

	static void Play (float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds * 10); frame++) Engine.Step(0.1f);
	}

	static void Main ()
	{
		scene.SetActive(false);
		Application.loadedLevelName = "InGameNew";

		Make("GameController").AddComponent<GameController>();
		SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
		sound.music = Make("Music", sound.gameObject).AddComponent<AudioSource>();
		sound.sounds = new[] { Make("BikeSound", sound.gameObject).AddComponent<AudioSource>() };
		sound.bikeClips = new[] { new AudioClip { name = "idle" }, new AudioClip { name = "ride" } };
		Make("BackNavController").AddComponent<BackNavController>();
		Make("ExitPageImage").AddComponent<ExitPageImage>().moregamesPop = Make("MoregamesPop");

		GameObject pausesetup = Make("Pausesetup");
		Texture("Pausebg", pausesetup, 0, 0, 1280, 720);
		Texture("Pausebox", pausesetup, 0.25f, 0.2f, 640, 420);
		foreach (string button in new[] { "Pausehome", "Pausemoregames", "Pausereplay", "Pausesound", "LevelReplay", "LevelHome" })
			Texture(button, pausesetup, 1.5f, 0.3f, 128, 128);
		Texture("Pausecontinue", pausesetup, 1.5f, 0.55f, 128, 128);
		GameObject controls = Make("Controls");
		Texture("Accelerate", controls, 0.85f, 0.05f, 160, 160);
		Texture("Brake", controls, 0.02f, 0.05f, 160, 160);
		Make("Playerpos").transform.position = new Vector3(42, 3);
		GameObject pauseButton = Make("PauseButton");

		GameObject target = Make("Leveltarget");
		target.AddComponent<AudioSource>();
		Leveltarget leveltarget = target.AddComponent<Leveltarget>();
		leveltarget.Pausesetup = pausesetup.transform;
		leveltarget.Targettime = 65;

		GameObject popup = Make("Levelfail");
		Levelfail fail = popup.AddComponent<Levelfail>();
		fail.levelFail_BMRef = popup.AddComponent<LevelFail_BikeMaster>();
		fail.targetCamera = Make("LevelFailCamera", popup).AddComponent<Camera>();
		fail.Titleobj = Make("Title", popup);
		fail.Home = Make("Home", popup);
		fail.Replay = Make("Levelreplay", popup);
		fail.Moregames = Make("Moregames", popup);
		fail.Closebtn = Make("closebtn", popup);
		fail.continuebtn = Make("Levelcontinue", popup);
		fail.Bg = Make("Bg", popup);
		fail.lvlfailtext = Make("FailText", popup);
		fail.lvlcontinuetxt = Make("ContinueText", popup);
		fail.pauseBtn = pauseButton;
		fail.UnLockAllLevelsAndBikesPage = Make("UnlockPage", popup);
		fail.UnlockAllBikesText = Make("UnlockText", fail.UnLockAllLevelsAndBikesPage).AddComponent<Text>();

		MenuExitPage exit = Make("MenuExitPage").AddComponent<MenuExitPage>();
		exit.ExitMoreGameImage = Make("ExitMoreGameImage", exit.gameObject).AddComponent<Image>();
		exit.LivesPage = fail;

		Console.WriteLine("== InGameNew loads");
		scene.SetActive(true);
		// The game's bike scripts, not in these files, keep the popup that Leveltarget found hidden
		// until the run fails.
		popup.SetActive(false);
		Introcam.nowstart = true;

		for (int second = 0; second < 3; second++) {
			Play(1);
			Console.WriteLine("after {0} s the countdown reads {1}", second + 1, GUI.lastLabel);
		}

		Console.WriteLine("== tap the pause button at the top right");
		Engine.Step(0.02f, new Vector2(1230, 680));
		Play(1.2f);
		Console.WriteLine("paused: {0}, time scale {1}, volume {2}, Controls at x {3}, Pausecontinue at x {4:F2}", Leveltarget.ispaused, Time.timeScale, AudioListener.volume, controls.transform.position.x, GameObject.Find("Pausecontinue").transform.position.x);

		Console.WriteLine("== tap Pausecontinue");
		Engine.Step(0.02f, new Vector2(400, 450));
		Play(0.5f);
		Console.WriteLine("paused: {0}, time scale {1}, volume {2}, Controls at x {3}, Pausecontinue at x {4:F2}, countdown {5}", Leveltarget.ispaused, Time.timeScale, AudioListener.volume, controls.transform.position.x, GameObject.Find("Pausecontinue").transform.position.x, GUI.lastLabel);

		Console.WriteLine("== back key: the exit page opens");
		MenuExitPage.Instance.Open();
		Console.WriteLine("exit page shown: {0}, time scale {1}", exit.gameObject.activeSelf, Time.timeScale);

		Console.WriteLine("== Yes on the exit page");
		exit.ClickYes();
		Console.WriteLine("exit page shown: {0}; level-fail popup shown: {1}, home {2}, retry {3}, more games {4}, close {5}, continue {6}", exit.gameObject.activeSelf, popup.activeSelf, fail.Home.activeSelf, fail.Replay.activeSelf, fail.Moregames.activeSelf, fail.Closebtn.activeSelf, fail.continuebtn.activeSelf);

		Console.WriteLine("== Retry on the level-fail popup");
		fail.Retry();
		Console.WriteLine("scene asked for: {0}, time scale {1}, stars {2}, bike sound {3} looping {4}, popup shown: {5}", Application.loadedLevelName, Time.timeScale, LevelComplte_BikeMaster.StarCount, sound.sounds[0].clip, sound.sounds[0].loop, popup.activeSelf);
	}
}
