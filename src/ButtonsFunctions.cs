/*
 * Tutorial step that waits for the device to tilt sideways from its starting reading, then logs
 * one analytics event, turns the player's controller and animator back on, and removes itself.
 */
using UnityEngine;

public class ButtonsFunctions : MonoBehaviour {
    
    float tiltStartingValue;
    bool isGAEventFired;

	// Use this for initialization
	void Start () {
        tiltStartingValue = Input.acceleration.x;
	}
	
	// Update is called once per frame
	void Update () {
        float amount = Input.acceleration.x - tiltStartingValue;
        // Fires once the x acceleration drifts more than 0.13 either way from the value sampled in
        // Start.
        if (amount > 0.13f || amount < -0.13f)
        {
            destroyTilt();
        }
	}

    public void destroyTilt() {
        if (!isGAEventFired)
        {
            isGAEventFired = true;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:Tutorial:TiltSuccess");
            
        }
        SingletonForScripts<References>.Instance._player.GetComponent<PlayerController>().enabled = true; 
        SingletonForScripts<References>.Instance._player.GetComponent<Animator>().enabled = true;
        Destroy(gameObject);
    }
}
