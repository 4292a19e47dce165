/*
 * Moves the shared Variables.cameraDistance toward upperVal while the player's Animator reports
 * motion, and back toward lowerVal when it stops, at one unit per second.
 */
using UnityEngine;

public class CameraDistanceController : MonoBehaviour {
	Animator playerAnim;

	public float upperVal;
	public float lowerVal;

	// Use this for initialization
	void Start () {
		playerAnim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();

	}
	
	// Update is called once per frame
	void Update () {
		// A MovementFactor above 0.01 counts as moving.
		if(playerAnim.GetFloat("MovementFactor") > 0.01f)
		{
			if(Variables.cameraDistance < upperVal)
			{
				Variables.cameraDistance += Time.deltaTime;
			}
		}
		else
		{
			if(Variables.cameraDistance > lowerVal)
			{
				Variables.cameraDistance -= Time.deltaTime;
			}
		}
	}
}
