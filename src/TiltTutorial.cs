/*
 * When the player's root enters this trigger, this logs the tilt tutorial event, enables the HUD
 * pull and push buttons, freezes the player's controller and animator, opens the tutorial menu and
 * turns on tilting. Disabling its own collider keeps it from firing again.
 */
using UnityEngine;

public class TiltTutorial : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
	
		}

		void OnTriggerEnter (Collider collide)
		{
				if (collide.transform.root.CompareTag ("Player")) {
						// With currentLevel 0, the event logged is Gameplay:Tutorial:Tilt1.
						SingeltonBase<GAManager>.Instance.LogDesignEvent ("Gameplay:Tutorial:Tilt"+(UserPrefs.currentLevel+1));
						SingletonForScripts <References>.Instance._EventHandlerHUD.canUsePullBtn = true;
						SingletonForScripts <References>.Instance._EventHandlerHUD.canUsePushBtn = true;
						SingeltonBase<SoundManager>.Instance.stopRunSound ();

						collide.transform.root.GetComponent <PlayerController> ().enabled = false;
						collide.transform.root.GetComponent <Animator> ().enabled = false;
	
						Instantiate (Resources.Load ("uGUIMenus/TiltTutorial"));

						collide.transform.root.GetComponent <PlayerController> ().canTilt = true;
						GetComponent <BoxCollider> ().enabled = false;

				}
		}
}
