using UnityEngine;

public class SnowPositionController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps the snow over the player's x and 7 units ahead on z, at its own height.
		transform.position = new Vector3(SingletonForScripts<References>.Instance._player.transform.position.x, transform.position.y, SingletonForScripts<References>.Instance._player.transform.position.z + 7f);
	}
}
