/*
 * Tests drive the level-fail popup built by FailPopup through taps and timed frames, and check
 * which buttons it shows, what it writes to shared statics and what each choice does. The first
 * test follows one whole path. Enabling the popup shows only close and continue, and the
 * background follows about half a second later. A close tap swaps in home, replay and more games
 * and logs an action about two seconds later, and replay reloads the game scene. The other tests
 * check that early taps are ignored, that continue needs the internet, that home and back leave
 * for the menu, and that the unlock offer alternates.
 */
using UnityEngine;
using Xunit;

public class LevelfailTests : SceneTest
{
	[Fact]
	public void TapsCloseTheOfferThenRetry ()
	{
		// The level and world are chosen before enabling, so the action logged after closing
		// reports level 4 world 2.
		Levelfail fail = FailPopup();
		LevelSelection_BikeMaster.SelectedLevel = 4;
		SelectWorld_BM.selectedWorld = 2;
		fail.gameObject.SetActive(true);

		Assert.True(fail.Closebtn.activeSelf && fail.continuebtn.activeSelf);
		Assert.False(fail.Home.activeSelf || fail.Replay.activeSelf || fail.Moregames.activeSelf || fail.pauseBtn.activeSelf || fail.Bg.activeSelf);
		Assert.Equal("Levelfail", GameController.Instance.Gamestatus);
		Assert.Equal("_Levelfail", BackNavController.pageNavigationStr);
		// Six 0.1 s frames: the background is hidden when the popup is enabled and shown by 0.6 s.
		Run(0.6f);
		Assert.True(fail.Bg.activeSelf);

		Run(0.5f);
		// Tap x 700 lands inside closebtn's collider, which spans 650 to 750 at y 100, 1.1 s after
		// enabling.
		Tap(700, 100);
		AssertFinalChoices(fail);
		Assert.True(Levelfail.isLevelFail);
		// 19 frames after the close tap there is no runActions line, and two more frames bring it,
		// so the action fires between about 1.9 and 2.1 s after closing.
		Run(1.9f);
		Assert.DoesNotContain("runActions", Log);
		Run(0.2f);
		Assert.Contains("runActions LEVELFAIL level 4 world 2", Log);

		// Tap x 300 hits Levelreplay, which should reload InGameNew with three stars, a save point
		// of Vector3.one, normal time, the second bike clip looping, nothing muted and the popup
		// closed.
		Tap(300, 100);
		Assert.Equal("InGameNew", Application.loadedLevelName);
		Assert.Equal(3, LevelComplte_BikeMaster.StarCount);
		Assert.Equal(Vector3.one, GameController.savepoint);
		Assert.Equal(1, Time.timeScale);
		AudioSource bike = SoundManager.obj.sounds[0];
		Assert.True(bike.isPlaying && bike.loop && bike.clip == SoundManager.obj.bikeClips[1]);
		Assert.False(SoundManager.ismutemusic || SoundManager.ismutesound || fail.gameObject.activeSelf || Levelfail.isLevelFail);
	}

	[Fact]
	public void TapsWaitForTheDelayAndThePageIsRecordedOnce ()
	{
		Levelfail fail = FailPopup();
		fail.gameObject.SetActive(true);
		// After only 0.5 s the close tap is ignored: closebtn stays and isLevelFail stays false,
		// while taps at 1.1 s work in the other tests.
		Run(0.5f);
		Tap(700, 100);
		Assert.True(fail.Closebtn.activeSelf);
		Assert.False(Levelfail.isLevelFail);

		// Disabling and enabling again must not append the page name a second time, so the history
		// still holds a single _Levelfail.
		fail.gameObject.SetActive(false);
		fail.gameObject.SetActive(true);
		Assert.Equal("_Levelfail", BackNavController.pageNavigationStr);
	}

	[Fact]
	public void ContinueTapResumesTheRun ()
	{
		Levelfail fail = FailPopup();
		fail.gameObject.SetActive(true);
		Run(1.1f);
		// The crash flag, the fail flag and a stopped clock are set just before the continue tap,
		// so the test can see that the tap clears all three.
		Motorcycle_Controller.crash = Levelfail.isLevelFail = true;
		Time.timeScale = 0;
		Tap(900, 100);

		Assert.Contains("rewarded video", Log);
		Assert.False(fail.gameObject.activeSelf || Motorcycle_Controller.crash || Levelfail.isLevelFail);
		Assert.True(fail.pauseBtn.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HomeMoreGamesAndBackLeaveOrPromote ()
	{
		Levelfail fail = FailPopup();
		fail.gameObject.SetActive(true);
		Run(1.1f);
		// Close comes first to reveal the final buttons, then x 500 hits Moregames and x 100 hits
		// Home.
		Tap(700, 100);
		Tap(500, 100);
		Assert.Contains("more games", Log);
		Assert.Equal("Moregames", GameController.Instance.Gamestatus);
		Tap(100, 100);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Levelfail.isLevelFail);

		// backClose is called directly with the game scene and the Levelfail status put back, and
		// it also leads to MainMenu.
		Application.loadedLevelName = "InGameNew";
		GameController.Instance.Gamestatus = "Levelfail";
		fail.backClose();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueNeedsTheInternet ()
	{
		Levelfail fail = FailPopup();
		fail.gameObject.SetActive(true);
		// With no reachability, ContinuetheGame leaves the popup open and asks for no rewarded
		// video.
		Application.internetReachability = NetworkReachability.NotReachable;
		fail.ContinuetheGame();
		Assert.True(fail.gameObject.activeSelf);
		Assert.DoesNotContain("rewarded video", Log);
	}

	[Fact]
	public void UnlockOfferAlternatesAndAsksForItsSku ()
	{
		Levelfail fail = FailPopup();
		fail.gameObject.SetActive(true);
		// Each ShowUnlockAllLevels call flips the offer between levels and bikes. A purchase asks
		// for sku 11 for levels and sku 12 for bikes, and a refused purchase hides the unlock
		// page.
		Run(0.1f);
		fail.ShowUnlockAllLevels();
		Assert.Equal("Unlock All Levels", fail.UnlockAllBikesText.text);
		fail.PurchaseAllLeveslAndBike();
		Assert.Contains("purchase of " + InAppPurchaseManager.allSkus[11] + " refused", Log);
		Assert.False(fail.UnLockAllLevelsAndBikesPage.activeSelf);

		fail.ShowUnlockAllLevels();
		Assert.Equal("Unlock All Bikes", fail.UnlockAllBikesText.text);
		fail.PurchaseAllLeveslAndBike();
		Assert.Contains("purchase of " + InAppPurchaseManager.allSkus[12] + " refused", Log);
		fail.ShowUnlockAllLevels();
		Assert.Equal("Unlock All Levels", fail.UnlockAllBikesText.text);
	}
}
