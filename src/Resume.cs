/*
 * Sets Time.timeScale back to 1 so that paused gameplay runs again.
 */
using UnityEngine;

public class Resume : MonoBehaviour {

	public void resumeGame () {
		Time.timeScale = 1;  
     }
}
