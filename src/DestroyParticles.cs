using UnityEngine;

public class DestroyParticles : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        // The whole object is removed one second after it starts.
        Destroy(gameObject, 1);
	}
	
}
