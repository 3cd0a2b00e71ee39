/*
 * Keeps the particle system animating in real time while game time is paused.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour {
	void Update() {
	if (Time.timeScale < 0.01f) { // We're paused
		GetComponent<ParticleSystem>().Simulate(Time.unscaledDeltaTime, true, false);
	}
	}
	
}
