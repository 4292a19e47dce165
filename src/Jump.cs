/*
 * Entering this state gives an object that has an AINPC component a level-dependent move speed,
 * and exiting restores the speed it had before. The saved speed lives in a field of this
 * behaviour, so each enter must be paired with its exit for the restore to be correct.
 */
using UnityEngine;

public class Jump : StateMachineBehaviour {
    /// <summary>
    /// Written only on enter and only when an AINPC component is present.
    /// </summary>
    private float speedBeforeJump;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        if (animator.gameObject.GetComponent<AINPC>())
        {
            speedBeforeJump = animator.gameObject.GetComponent<AINPC>().MoveSpeed;
            MoveSpeed(animator);
        }
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animator.gameObject.GetComponent<AINPC>())
        {
            animator.gameObject.GetComponent<AINPC>().MoveSpeed = speedBeforeJump;
        }
    }

    private void MoveSpeed(Animator animator){
        // Levels map to speeds in bands; for example, level 3 gives 15, level 9 gives 8 and level
        // 20 gives 14. A level outside 1 to 23 matches no branch and leaves the speed unchanged.
        if (UserPrefs.currentLevel == 1 || UserPrefs.currentLevel == 2 || UserPrefs.currentLevel == 3 || UserPrefs.currentLevel == 4)  {
            animator.gameObject.GetComponent<AINPC>().MoveSpeed = 15;
        }else if (UserPrefs.currentLevel == 5 || UserPrefs.currentLevel == 6 || UserPrefs.currentLevel == 7 || UserPrefs.currentLevel == 8)  {
            animator.gameObject.GetComponent<AINPC>().MoveSpeed = 8;
        }else if (UserPrefs.currentLevel == 9)  {
                animator.gameObject.GetComponent<AINPC>().MoveSpeed = 8;
        }else if (UserPrefs.currentLevel == 10 || UserPrefs.currentLevel == 11 || UserPrefs.currentLevel == 12 || UserPrefs.currentLevel == 13 || UserPrefs.currentLevel == 14)  {
            animator.gameObject.GetComponent<AINPC>().MoveSpeed = 10;
        }else if (UserPrefs.currentLevel == 15 || UserPrefs.currentLevel == 16 || UserPrefs.currentLevel == 17 || UserPrefs.currentLevel == 18 || UserPrefs.currentLevel == 19)  {
            animator.gameObject.GetComponent<AINPC>().MoveSpeed = 12;
        }else if (UserPrefs.currentLevel == 20 || UserPrefs.currentLevel == 21 || UserPrefs.currentLevel == 22 || UserPrefs.currentLevel == 23 )  {
            animator.gameObject.GetComponent<AINPC>().MoveSpeed = 14;
        }
    }
}
