/*
 * Moves a camera body between its original local pose and a close-up pose while a trigger collider
 * is occupied. Entering a trigger starts a coroutine that raises a progress value toward 100, and
 * exiting starts one that lowers it toward 0. Each step lerps position and x rotation from the
 * stored original toward the close-up offset. Both coroutines share the same progress and offsets,
 * so a reversal picks up from wherever the previous motion stopped.
 */
using UnityEngine;
using System.Collections;

public class CameraCollisionController : MonoBehaviour {

	//Get current attributes for camera
	private Vector3 cameraOriginalPosition;
	private Vector3 cameraOriginalRotation;

	//Attatch game objects in inspector
	public Transform cameraBodyTransform; 
	public Transform cameraBodyUpTranform; 
	public Transform cameraBodyCloseUpTransform; 
    Transform playerTransform;

	//Control the speed of the camera close up and reset
	private int cameraSwitchSpeed;

	//Position changes to lerp
	private float positionX;
	private float positionChangeX;
	
	private float positionY;
	private float positionChangeY;
	
	private float positionZ;
	private float positionChangeZ;
	
	private float rotationX;
	private float rotationChangeX;
	
	/// <summary>
	/// Shared progress from 0 (original pose) to 100 (close-up) that both coroutines read and
	/// change.
	/// </summary>
	private float lerpPercentage;
	
	void Awake() {

		cameraOriginalPosition = cameraBodyTransform.localPosition;
		cameraOriginalRotation = cameraBodyTransform.transform.localEulerAngles;
				
		cameraSwitchSpeed = 300;
		
		lerpPercentage = 0.0f;
		
	}


	IEnumerator OnCollisionCameraSwitch() {
		
		while(lerpPercentage < 100.0f){
			
			// At 300 per second a full sweep takes about a third of a second; for example, a 0.02
			// s delta adds 6 per step. The loop tests before adding, so progress can overshoot
			// past 100, but Mathf.Lerp clamps its fraction and the pose still stops at the
			// close-up.
			lerpPercentage += Time.deltaTime * cameraSwitchSpeed; 
			
			positionX = Mathf.Lerp(cameraOriginalPosition.x, cameraOriginalPosition.x + positionChangeX, lerpPercentage/100.0f);
			positionY = Mathf.Lerp(cameraOriginalPosition.y, cameraOriginalPosition.y + positionChangeY, lerpPercentage/100.0f);
			positionZ = Mathf.Lerp(cameraOriginalPosition.z, cameraOriginalPosition.z + positionChangeZ, lerpPercentage/100.0f);
			rotationX = Mathf.Lerp(cameraOriginalRotation.x, cameraOriginalRotation.x + rotationChangeX, lerpPercentage/100.0f);
			
			cameraBodyTransform.localPosition = new Vector3(positionX, positionY, positionZ); 
			// Only the x rotation is animated; y and z are kept from the current angles.
			cameraBodyTransform.localEulerAngles = new Vector3(rotationX, cameraBodyTransform.localEulerAngles.y, cameraBodyTransform.localEulerAngles.z);
			
			yield return new WaitForFixedUpdate();
		}
		
	}

	IEnumerator OnNoCollisionCameraSwitch() {
		
		while(lerpPercentage > 0){
			
			lerpPercentage -= Time.deltaTime * cameraSwitchSpeed; 
			
			positionX = Mathf.Lerp(cameraOriginalPosition.x, cameraOriginalPosition.x + positionChangeX, lerpPercentage/100.0f);
			positionY = Mathf.Lerp(cameraOriginalPosition.y, cameraOriginalPosition.y + positionChangeY, lerpPercentage/100.0f);
			positionZ = Mathf.Lerp(cameraOriginalPosition.z, cameraOriginalPosition.z + positionChangeZ, lerpPercentage/100.0f);
			rotationX = Mathf.Lerp(cameraOriginalRotation.x, cameraOriginalRotation.x + rotationChangeX, lerpPercentage/100.0f);
			
			cameraBodyTransform.localPosition = new Vector3(positionX, positionY, positionZ); 
			cameraBodyTransform.localEulerAngles = new Vector3(rotationX, cameraBodyTransform.localEulerAngles.y, cameraBodyTransform.localEulerAngles.z);
			
			yield return new WaitForFixedUpdate();
		}	
	}

	void OnTriggerEnter(Collider obj) {
		
		positionChangeX = cameraBodyCloseUpTransform.localPosition.x - cameraOriginalPosition.x;
		positionChangeY = cameraBodyCloseUpTransform.localPosition.y - cameraOriginalPosition.y;
		positionChangeZ = cameraBodyCloseUpTransform.localPosition.z - cameraOriginalPosition.z;
		// Offsets are recomputed from the close-up transform on each entry, so moving that
		// transform at runtime changes the target.
		rotationChangeX = cameraBodyCloseUpTransform.localEulerAngles.x - cameraOriginalRotation.x;

		// Stopping the running coroutine first keeps two loops from pushing progress in opposite
		// directions.
		StopAllCoroutines();
		StartCoroutine(OnCollisionCameraSwitch());
		
	}
	
	void OnTriggerExit(Collider obj) {
		
		positionChangeX = cameraBodyCloseUpTransform.localPosition.x - cameraOriginalPosition.x;
		positionChangeY = cameraBodyCloseUpTransform.localPosition.y - cameraOriginalPosition.y;
		positionChangeZ = cameraBodyCloseUpTransform.localPosition.z - cameraOriginalPosition.z;
		rotationChangeX = cameraBodyCloseUpTransform.localEulerAngles.x - cameraOriginalRotation.x;
	
		StopAllCoroutines();
		StartCoroutine(OnNoCollisionCameraSwitch());
		
	}

    
}
