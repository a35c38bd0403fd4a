/*
 * Base class for every scene test. The constructor resets the engine and the static state that the
 * tested scripts share, then sends Console output into a log that tests search for loads,
 * purchases and quits, and Dispose restores the console. Parallel runs are disabled for the
 * assembly because those statics and the console are shared by the whole process. Helpers build
 * inactive roots, advance time in 0.1 s frames, tap with a single 0.02 s frame and assemble the
 * level-fail popup with its services.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own scene on the engine stand-in, runs frames and reads the log.
/// </summary>
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// Holds every Console write made during one test, and Log reads it back whole.
	/// </summary>
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest ()
	{
		// Statics outlive each test, so everything a test or script may change is set back: time 0
		// at scale 1, the game scene, a reachable network, a 1280x720 screen matching the design,
		// full volume, an empty page history, and the fail, complete, crash and mute flags off.
		Engine.Reset();
		Time.time = 0;
		Time.timeScale = 1;
		Console.SetOut(log);
		Application.loadedLevelName = "InGameNew";
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Screen.width = 1280;
		Screen.height = 720;
		AudioListener.volume = 1;
		BackNavController.pageNavigationStr = "";
		Levelfail.isLevelFail = false;
		LevelComplte_BikeMaster.isLevelComplete = false;
		Motorcycle_Controller.crash = false;
		MuteMusic.IsMute = MuteSounds.IsMute = false;
	}

	public void Dispose () { Console.SetOut(console); }

	protected string Log { get { return log.ToString(); } }

	// A root is made inactive, as a scene is built before it loads; a child follows its parent.
	protected static GameObject Make (string name, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		// Only roots are deactivated, and the caller enables a root once it is built.
		if (parent == null) made.SetActive(false);
		else made.transform.parent = parent.transform;
		return made;
	}

	protected static void Run (float seconds)
	{
		// Frames are 0.1 s and the frame count is rounded, so Run(1.9f) steps exactly 19 frames
		// even if 1.9 times 10 comes out slightly below 19.
		for (int frame = 0; frame < Math.Round(seconds * 10); frame++) Engine.Step(0.1f);
	}

	/// <summary>
	/// A tap is one 0.02 s frame carrying the pointer position, so it barely advances time.
	/// </summary>
	protected static void Tap (float x, float y) { Engine.Step(0.02f, new Vector2(x, y)); }

	/// <summary>
	/// The level-fail popup, inactive, with its buttons as 100-unit colliders in a row at y 100:
	/// Home x 100, Levelreplay 300, Moregames 500, closebtn 700, Levelcontinue 900. The services
	/// it calls are loaded.
	/// </summary>
	protected static Levelfail FailPopup ()
	{
		// The services root holds GameController, a SoundManager with one bike source and two bike
		// clips, BackNavController and the pause button. It is enabled before the popup is built.
		GameObject services = Make("Services");
		services.AddComponent<GameController>();
		SoundManager sound = services.AddComponent<SoundManager>();
		sound.music = Make("Music", services).AddComponent<AudioSource>();
		sound.sounds = new[] { Make("BikeSound", services).AddComponent<AudioSource>() };
		sound.bikeClips = new[] { new AudioClip(), new AudioClip() };
		services.AddComponent<BackNavController>();
		GameObject pauseButton = Make("PauseButton", services);
		services.SetActive(true);

		// The popup root stays inactive, and each test enables it when the test starts.
		GameObject popup = Make("Levelfail");
		Levelfail fail = popup.AddComponent<Levelfail>();
		fail.levelFail_BMRef = popup.AddComponent<LevelFail_BikeMaster>();
		fail.targetCamera = Make("FailCamera", popup).AddComponent<Camera>();
		fail.Home = Button("Home", popup, 100);
		fail.Replay = Button("Levelreplay", popup, 300);
		fail.Moregames = Button("Moregames", popup, 500);
		fail.Closebtn = Button("closebtn", popup, 700);
		fail.continuebtn = Button("Levelcontinue", popup, 900);
		fail.Bg = Make("Bg", popup);
		fail.lvlfailtext = Make("FailText", popup);
		fail.lvlcontinuetxt = Make("ContinueText", popup);
		fail.pauseBtn = pauseButton;
		fail.UnLockAllLevelsAndBikesPage = Make("UnlockPage", popup);
		fail.UnlockAllBikesText = Make("UnlockText", fail.UnLockAllLevelsAndBikesPage).AddComponent<Text>();
		return fail;
	}

	static GameObject Button (string name, GameObject parent, float x)
	{
		GameObject button = Make(name, parent);
		button.transform.position = new Vector3(x, 100);
		// Each collider is 100 units wide and the buttons are 200 apart, so a tap at a button's x
		// hits only that button.
		button.AddComponent<Collider>().size = new Vector3(100, 100, 1);
		return button;
	}

	/// <summary>
	/// The popup's final state: home, replay and more games shown, and close and continue hidden.
	/// </summary>
	protected static void AssertFinalChoices (Levelfail fail)
	{
		Assert.True(fail.Home.activeSelf && fail.Replay.activeSelf && fail.Moregames.activeSelf);
		Assert.False(fail.Closebtn.activeSelf || fail.continuebtn.activeSelf);
	}
}
