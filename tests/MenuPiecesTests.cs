/*
 * Tests cover small menu parts: the music and sound mute buttons with the SoundManager, and the
 * like-us page's entry animation and hand-off to the menu. They also cover the info text's cycle
 * of showing, fading and returning, and the level editor's one-shot and looping sounds played by
 * SendMessage. Each part is built under an inactive root and then enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuPiecesTests : SceneTest
{
	[Fact]
	public void MuteButtonsToggleMusicAndSounds ()
	{
		GameObject menu = Make("Menu");
		SoundManager sound = menu.AddComponent<SoundManager>();
		sound.music = Make("Music", menu).AddComponent<AudioSource>();
		sound.sounds = new[] { Make("Sound", menu).AddComponent<AudioSource>() };
		GameObject musicButton = Make("MusicButton", menu);
		musicButton.AddComponent<Image>();
		MuteMusic music = musicButton.AddComponent<MuteMusic>();
		music.muteTex = new Sprite();
		music.unMuteTex = new Sprite();
		GameObject soundButton = Make("SoundButton", menu);
		soundButton.AddComponent<Image>();
		MuteSounds sounds = soundButton.AddComponent<MuteSounds>();
		sounds.muteTex = new Sprite();
		menu.SetActive(true);
		// The base constructor resets IsMute to false, so the music button starts on unMuteTex.
		Assert.Same(music.unMuteTex, music.thisImage.overrideSprite);

		// Muting music sets MuteMusic.IsMute, the music source's mute and
		// SoundManager.ismutemusic, but leaves the sound effects unmuted.
		music.OnClick();
		Assert.True(MuteMusic.IsMute && sound.music.mute && SoundManager.ismutemusic);
		Assert.Same(music.muteTex, music.thisImage.overrideSprite);
		Assert.False(sound.sounds[0].mute);
		sounds.OnClick();
		Assert.True(MuteSounds.IsMute && sound.sounds[0].mute);
		Assert.Same(sounds.muteTex, sounds.thisImage.overrideSprite);

		// Enabling the music button again reapplies the static IsMute to the source and undoes the
		// direct unmute.
		sound.music.mute = false;
		musicButton.SetActive(false);
		musicButton.SetActive(true);
		Assert.True(sound.music.mute);
		// A second click clears both the source's mute and the SoundManager flag.
		music.OnClick();
		Assert.False(sound.music.mute || SoundManager.ismutemusic);
	}

	[Fact]
	public void LikeUsPageAnimatesInAndHandsOn ()
	{
		GameObject page = Make("LikeUs");
		LikeUs_BM likeUs = page.AddComponent<LikeUs_BM>();
		GameObject drop = Make("Drop", page), first = Make("First", page), second = Make("Second", page), fade = Make("Fade", page);
		drop.transform.position = new Vector3(0, 5);
		Image image = fade.AddComponent<Image>();
		likeUs.objectsType1 = new[] { drop };
		likeUs.objectsType2 = new[] { first, second };
		likeUs.objectsType3 = new[] { fade };
		GameObject menu = Make("Menu");
		likeUs.menuScriptRef = menu.AddComponent<Menu_BikeMaster>();
		likeUs.menuScriptRef.pages = new[] { Make("Page0", menu), Make("Page1", menu) };
		menu.SetActive(true);
		page.SetActive(true);

		// On enable, drop is raised 1000 above its y 5, second is scaled to zero and fade's alpha
		// is zero.
		Assert.Equal(1005, drop.transform.position.y);
		Assert.Equal(Vector3.zero, second.transform.localScale);
		Assert.Equal(0, image.color.a);
		// By 1.6 s drop is back at y 5, first is full size and fade is opaque while second is
		// still growing. Second reaches full size by 1.8 s, so the Type2 objects arrive one after
		// another.
		Run(1.6f);
		Assert.Equal(5, drop.transform.position.y, 3);
		Assert.Equal(Vector3.one, first.transform.localScale);
		Assert.NotEqual(1, second.transform.localScale.x);
		Assert.Equal(1, image.color.a);
		Run(0.2f);
		Assert.Equal(Vector3.one, second.transform.localScale);

		// OpenMenu hides this page and shows only the menu's first page.
		likeUs.OpenMenu();
		Assert.False(page.activeSelf);
		Assert.True(likeUs.menuScriptRef.pages[0].activeSelf);
		Assert.False(likeUs.menuScriptRef.pages[1].activeSelf);
		// LikeUs stores 1 under PlayerPrefManager.liked.
		likeUs.LikeUs();
		Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefManager.liked));

		// Closing mid-animation and opening again still ends with every object in place after two
		// seconds.
		likeUs.Open();
		Run(0.8f);
		likeUs.Close();
		likeUs.Open();
		Run(2);
		Assert.Equal(5, drop.transform.position.y, 3);
		Assert.Equal(Vector3.one, second.transform.localScale);
	}

	[Fact]
	public void InfoTextShowsThenFadesAndMovesAway ()
	{
		GameObject info = Make("InfoText");
		info.transform.localPosition = new Vector3(2, 6);
		Text text = info.AddComponent<Text>();
		info.AddComponent<InfoText>();
		info.SetActive(true);
		// Before ShowText is called, the text stays fully transparent.
		Run(1.2f);
		Assert.Equal(0, text.color.a);

		// ShowText moves the text down to y 4.27 at once and keeps x.
		InfoText.obj.ShowText();
		Assert.Equal(new Vector3(2, 4.27f), info.transform.localPosition);
		// The text is opaque by 1.2 s and fading by 2 s, still at 4.27. By 2.8 s it is transparent
		// and back at (2, 6).
		Run(1.2f);
		Assert.Equal(1, text.color.a);
		Run(0.8f);
		Assert.InRange(text.color.a, 0.01f, 0.99f);
		Assert.Equal(4.27f, info.transform.localPosition.y);
		Run(0.8f);
		Assert.Equal(0, text.color.a);
		Assert.Equal(new Vector3(2, 6), info.transform.localPosition);
	}

	[Fact]
	public void EditorSoundsPlayOnceOrLoop ()
	{
		GameObject editor = Make("Leveleditor");
		AudioSource source = editor.AddComponent<AudioSource>();
		Leveleditorsound sounds = editor.AddComponent<Leveleditorsound>();
		sounds.Sounds = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		editor.SetActive(true);

		// Checksound plays clip 2 once without looping, and 0.6 s later it has stopped.
		editor.SendMessage("Checksound", 2);
		Assert.Same(sounds.Sounds[2], source.clip);
		Assert.True(source.isPlaying);
		Assert.False(source.loop);
		Run(0.6f);
		Assert.False(source.isPlaying);

		// Checksoundloop sets clip 1 to loop, and it is still playing a second later.
		editor.SendMessage("Checksoundloop", 1);
		Assert.Same(sounds.Sounds[1], source.clip);
		Assert.True(source.isPlaying && source.loop);
		Run(1);
		Assert.True(source.isPlaying);
	}
}
