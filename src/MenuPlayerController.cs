using UnityEngine;

public class MenuPlayerController : MonoBehaviour {
    
    public ParticleSystem runningEffect;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //This is a function for Animation Event
    public void playDustEffect(){
        // This is called by name from an animation event, so renaming it breaks the event.
        runningEffect.Play();
    }
}
