/*
 * Switches a booster on or off as one unit: each call plays its clip, toggles the light and sets
 * emit on all child emitters.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class boosterParticleController : MonoBehaviour
{
		
	public AudioClip boostSoundOn;
	public AudioClip boostSoundOff;
	public Light boosterLight;

	private ParticleEmitter[] boosterEmitter;

	void Start() {
	}

	public void BoosterFireOn()
	{
		GetComponent<AudioSource>().PlayOneShot(boostSoundOn);
		boosterLight.enabled = true;

	    // Re-read on each call, so emitters added since the last call are also switched.
	    boosterEmitter = GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter emitter in boosterEmitter)
		{
			emitter.emit = true;
		}
	}

	public void BoosterFireOff()
	{
		GetComponent<AudioSource>().PlayOneShot(boostSoundOff);
		boosterLight.enabled = false;

		boosterEmitter = GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter emitter in boosterEmitter)
		{
			emitter.emit = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{

	}

}
