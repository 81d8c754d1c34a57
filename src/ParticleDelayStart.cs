/*
 * Stops the particle system in Awake so it cannot autoplay, then plays it Delay seconds after
 * Start.
 */
using UnityEngine;
using Holoville.HOTween;

public class ParticleDelayStart : MonoBehaviour {

	public float Delay;

	ParticleSystem particles;
	// Use this for initialization
	void Awake () {
		particles = GetComponent<ParticleSystem> ();
		particles.playOnAwake = false;
		particles.Stop ();
	}

	void Start(){
		Invoke ("StartParticles", Delay);
	}

	void StartParticles(){
		particles.Play ();
	}
}
