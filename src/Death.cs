using UnityEngine;

public class Death : StateMachineBehaviour {

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // The Death flag is cleared on entry, so it acts like a one-shot trigger.
        animator.SetBool("Death", false);
    }
}
