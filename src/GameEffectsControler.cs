/*
 * Holds effect objects assigned in the editor and publishes this component through a static field
 * so other scripts can reach them.
 */
using UnityEngine;

public class GameEffectsControler : MonoBehaviour {
	public GameObject[] EndParticleEffects;
	public GameObject[] particleSystems;
	public ParticleSystem savePointEffect;
	public GameObject savePointEffect2;
	public GameObject savePointEffect3;
	public GameObject stareffparent;
	public ParticleEmitter eff1;
	public ParticleEmitter eff2;

	public static GameEffectsControler instance;

	void Awake () {
		// Each Awake overwrites the field, so with several instances the last one to wake is the
		// one exposed.
		instance = this;
	}
}
