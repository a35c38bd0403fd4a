/*
 * Plays clips from Sounds by index on this object's AudioSource: Checksound plays a one-shot and
 * schedules Stopsound half a second later, while Checksoundloop starts the chosen clip looping.
 */
using UnityEngine;

public class Leveleditorsound: MonoBehaviour {
public AudioClip[] Sounds;

void Start()
{

}

/// <summary>
/// Number indexes Sounds directly, so it must lie in 0..Sounds.Length-1; if the source is already
/// playing, only its clip changes and no new sound starts.
/// </summary>
void Checksound(int Number)
{
	GetComponent<AudioSource>().clip = Sounds[Number];
	if(!GetComponent<AudioSource>().isPlaying)
	{
		GetComponent<AudioSource>().PlayOneShot (Sounds[Number]);
	}
	GetComponent<AudioSource>().loop = false;
	Invoke("Stopsound",0.5f);
}

void Checksoundloop(int Number)
{
	GetComponent<AudioSource>().clip = Sounds[Number];
	if(!GetComponent<AudioSource>().isPlaying)
	{
		GetComponent<AudioSource>().Play();
	}
	GetComponent<AudioSource>().loop = true;
}

void Stopsound()
{
	GetComponent<AudioSource>().Stop();
}




}
