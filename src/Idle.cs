/*
 * Entering this state sets every movement flag and the Play flag to false, so no locomotion bool
 * stays set while idling.
 */
using UnityEngine;

public class Idle : StateMachineBehaviour {
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Jump", false);
        animator.SetBool("SlowRun", false);
        animator.SetBool("FastRun", false);
        animator.SetBool("Run", false);
        animator.SetBool("Walk", false);
        animator.SetBool("Play", false);
    }
}
