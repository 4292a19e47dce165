/*
 * Entering this state clears the Walk, Run and Jump flags so those states stop being requested.
 */
using UnityEngine;

public class SlowRun : StateMachineBehaviour {

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
            animator.SetBool("Walk", false); 
            animator.SetBool("Run", false);
            animator.SetBool("Jump", false);
    }
}
