/*
 * Entering this state clears the Run, Jump, SlowRun and FastRun flags, so Walk is the only
 * movement among them still requested.
 */
using UnityEngine;

public class Walk : StateMachineBehaviour {
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { 
        animator.SetBool ("Run", false);
        animator.SetBool("Jump", false);
        animator.SetBool("SlowRun", false);
        animator.SetBool("FastRun", false);
    }
}
