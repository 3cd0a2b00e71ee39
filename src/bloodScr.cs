using UnityEngine;

/// <summary>
/// Tints the particles with ColorBloodStore.mColor, applied only when setOnStart is called.
/// </summary>
public class bloodScr : MonoBehaviour {

    ParticleSystem _Particle;

    public void setOnStart()
    {
        _Particle = GetComponent<ParticleSystem>();

        _Particle.startColor = ColorBloodStore.mColor;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
