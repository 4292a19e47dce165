/*
 * Stops the attached particle system three seconds after this component wakes, scheduled by name
 * through Invoke.
 */
using UnityEngine;

public class StopParticles : MonoBehaviour {

    const float stopTime = 3.0f;
    private ParticleSystem successEffect;
    
    // Use this for initialization
	void Awake () {
        successEffect = GetComponent<ParticleSystem>();
        Invoke("stopParticles", stopTime);
	}
	
    void stopParticles()
    {
        successEffect.Stop();
	}
}
