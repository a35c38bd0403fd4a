/*
 * Tests pair the exit page with the level-fail popup as its LivesPage. They check that Open, Close
 * and ClickYes act one way mid-level, another once the level has failed, and another in the main
 * menu. ExitPage enables the ExitPageImage holder before the page, because the tests compare the
 * page's sprite with that holder's static ExitImage.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuExitPageTests : SceneTest
{
	// The exit page, loaded and so hidden, with the level-fail popup as its LivesPage.
	static MenuExitPage ExitPage (Levelfail fail)
	{
		GameObject kit = Make("ExitPageImage");
		kit.AddComponent<ExitPageImage>();
		kit.SetActive(true);
		GameObject page = Make("MenuExitPage");
		MenuExitPage exit = page.AddComponent<MenuExitPage>();
		exit.ExitMoreGameImage = Make("ExitMoreGameImage", page).AddComponent<Image>();
		exit.LivesPage = fail;
		page.SetActive(true);
		return exit;
	}

	[Fact]
	public void YesMidLevelBringsUpTheFailPopup ()
	{
		Levelfail fail = FailPopup();
		MenuExitPage exit = ExitPage(fail);
		// Enabling the page leaves it hidden until Open is called.
		Assert.False(exit.gameObject.activeSelf);

		// Open mid-level shows the page and stops time, and the more-games image stays hidden
		// while no level has failed.
		exit.Open();
		Assert.True(exit.gameObject.activeSelf && MenuExitPage.isExitpageActive);
		Assert.Equal(0, Time.timeScale);
		Assert.False(exit.ExitMoreGameImage.gameObject.activeSelf);

		// Yes mid-level does not quit: it closes the page and raises the fail popup with its final
		// buttons.
		exit.ClickYes();
		Assert.True(Levelfail.isLevelFail && fail.gameObject.activeSelf);
		AssertFinalChoices(fail);
		Assert.False(exit.gameObject.activeSelf || MenuExitPage.isExitpageActive);
		Assert.DoesNotContain("Quit", Log);
	}

	[Fact]
	public void OpenAndCloseInGameFollowTheFailedLevel ()
	{
		Levelfail fail = FailPopup();
		MenuExitPage exit = ExitPage(fail);
		// With isLevelFail already true, Open shows the exit image, and Close restores time and
		// leaves the popup showing its final choices.
		Levelfail.isLevelFail = true;
		exit.Open();
		Assert.True(exit.ExitMoreGameImage.gameObject.activeSelf);
		Assert.Same(ExitPageImage.ExitImage, exit.ExitMoreGameImage.sprite);
		exit.Close();
		Assert.False(exit.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(fail.gameObject.activeSelf);
		AssertFinalChoices(fail);

		// Enabling the popup again brings back closebtn. Open then switches the popup to its final
		// choices and leaves the page closed, without stopping time.
		fail.gameObject.SetActive(false);
		fail.gameObject.SetActive(true);
		Assert.True(fail.Closebtn.activeSelf);
		exit.Open();
		AssertFinalChoices(fail);
		Assert.False(exit.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void InTheMenuThePageShowsTheExitImageAndYesQuits ()
	{
		// In MainMenu the image click is logged, and Yes calls Application.Quit and clears
		// isExitpageActive.
		Application.loadedLevelName = "MainMenu";
		MenuExitPage exit = ExitPage(FailPopup());
		exit.gameObject.SetActive(true);
		Assert.Same(ExitPageImage.ExitImage, exit.ExitMoreGameImage.sprite);
		exit.ExitImageClick();
		Assert.Contains("exit image clicked", Log);
		exit.ClickYes();
		Assert.Contains("[Application] Quit", Log);
		Assert.False(MenuExitPage.isExitpageActive);
	}
}
