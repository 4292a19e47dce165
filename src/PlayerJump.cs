using UnityEngine;

/// <summary>
/// Both hooks are empty, so this state changes no parameters or speeds.
/// </summary>
public class PlayerJump : StateMachineBehaviour {

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)  {
    }
}
