/*
 * Entering this state plays the run effect through the shared References singleton, then clears
 * the competing movement flags and the Cheat flag.
 */
using UnityEngine;

public class Run : StateMachineBehaviour {
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // Only an object tagged Player gets the effect; any other object skips it.
        if (animator.gameObject.tag.Equals("Player")) {
            SingletonForScripts<References>.Instance._playerEffectsController.playRunEffect();
        }

        animator.SetBool("Walk", false);
        animator.SetBool("Jump", false);
        animator.SetBool("FastRun", false);
        animator.SetBool("SlowRun", false);
        animator.SetBool("Cheat", false);
    }
}
