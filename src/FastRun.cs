/*
 * Entering this state clears the Walk, Run and Jump flags so those states are no longer requested
 * by the animator.
 */
using UnityEngine;

public class FastRun : StateMachineBehaviour {
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (animator.gameObject.name.Contains("Rider")) {
            
        }
        animator.SetBool("Walk", false); 
        animator.SetBool("Run", false);
        animator.SetBool("Jump", false);
    }
}
