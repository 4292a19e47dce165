using UnityEngine;

/// <summary>
/// On the player: counts the hurdles it hits, shows the wrong-way warning, and ends the race at the
/// finish.
/// </summary>
public class PlayerCollisionManager : MonoBehaviour
{
    /// <summary>
    /// Hurdles hit since a jump zone last judged a jump; PerfectJump reads and clears it.
    /// </summary>
    [HideInInspector]
    public int HurdleFallCount;

    private int finishCount;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("JumpObstacle"))
        {
            HurdleFallCount++;
        }
    }

    void OnTriggerEnter(Collider collide)
    {
        // Only the kept wrong-way trigger is still there to be entered.
        if (System.Array.IndexOf(SingletonForScripts<References>.Instance.wrongWayTriggers, collide.transform) != -1)
        {
            SingletonForScripts<References>.Instance.WrongWayImage.enabled = true;
        }
        else if (collide.CompareTag("Finish"))
        {
            finishCount++;
            // The count starts again, so a revived race ends at the finish the same way.
            if (finishCount >= SingletonForScripts<References>.Instance.Lap)
            {
                finishCount = 0;
                RaceFinished();
            }
        }
    }

    void OnTriggerExit(Collider collide)
    {
        if (System.Array.IndexOf(SingletonForScripts<References>.Instance.wrongWayTriggers, collide.transform) != -1)
        {
            SingletonForScripts<References>.Instance.WrongWayImage.enabled = false;
        }
    }

    /// <summary>
    /// First home wins the level; any rival home before the player brings up the revive offer.
    /// </summary>
    void RaceFinished()
    {
        bool isFirst = true;
        foreach (GameObject npc in SingletonForScripts<References>.Instance.AllNPCRefernces)
        {
            if (npc.GetComponent<AINPC>().isFinished)
            {
                isFirst = false;
            }
        }

        if (isFirst)
        {
            SingletonForScripts<References>.Instance.LevelSucessfullEffect.SetActive(true);
            SingletonForScripts<References>.Instance._EventHandlerHUD.HideHUD(0.5f);
            SingletonForScripts<References>.Instance._manager.GetComponent<GameOverManager>().LevelComplete();
        }
        else
        {
            Instantiate(Resources.Load("uGUIMenus/Revive"));
        }
    }
}
