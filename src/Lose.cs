/*
 * Entering this state plays the run effect for the player, then clears movement and cheat flags
 * and any pending Win or Lose trigger.
 */
using UnityEngine;

public class Lose : StateMachineBehaviour {
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (animator.gameObject.tag.Equals("Player")) {
            SingletonForScripts<References>.Instance._playerEffectsController.playRunEffect();
        }

        animator.SetBool("Walk", false); 
        animator.SetBool("Jump", false);
        animator.SetBool("FastRun", false);
        animator.SetBool("SlowRun", false);
        animator.SetBool("Cheat", false);
        animator.SetBool("Run", false);
        // A trigger stays set until a transition consumes it, so this reset stops a stale one from
        // firing later.
        animator.ResetTrigger("Win");
        animator.ResetTrigger("Lose");
    }
}
