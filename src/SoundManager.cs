using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager obj;
	public static bool ismutemusic, ismutesound;
	public AudioSource music;
	public AudioSource[] sounds;
	public AudioClip[] bikeClips;

	void Awake () {
		obj = this;
	}
	public void EnableMusic () {
		ismutemusic = false;
		music.mute = false;
	}
	public void DisableMusic () {
		ismutemusic = true;
		music.mute = true;
	}
	public void EnableSounds () {
		ismutesound = false;
		foreach (AudioSource source in sounds)
			source.mute = false;
	}
	public void DisableSounds () {
		ismutesound = true;
		foreach (AudioSource source in sounds)
			source.mute = true;
	}
	public void playBikeSound (int clip, int source, bool loop) {
		sounds[source].clip = bikeClips[clip];
		sounds[source].loop = loop;
		sounds[source].Play ();
	}
}
