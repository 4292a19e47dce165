/*
 * Scores a hurdle jump when the player's rigidbody leaves this trigger, using the fall count kept
 * by the player's collision manager. A zero count counts as a perfect jump: it plays cheers,
 * replays the success effect, bumps both jump counters, refreshes the on-screen total and saves. A
 * nonzero count plays boos and resets the count for the next hurdle. Start must run first to cache
 * the managers and the text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerfectJump : MonoBehaviour
{
    PlayerCollisionManager HurdleHitObj;
    
    Text JumpsResult;
    StarsManager Stars;
    PlayerBoostersManager boost;

    void Start()
    {
        Stars = SingletonForScripts<References>.Instance._manager.GetComponent<StarsManager>();
        boost = SingletonForScripts<References>.Instance._manager.GetComponent<PlayerBoostersManager>();
        JumpsResult = GameObject.Find("ExcellentJumpsResult").GetComponent<Text>();
        JumpsResult.text = SingletonForScripts<References>.Instance.numberOfPerfectJumps.ToString();
        HurdleHitObj = SingletonForScripts<References>.Instance._player.GetComponent<PlayerCollisionManager>();
    }

    void OnTriggerExit(Collider collide)
    {
       // attachedRigidbody is read directly, so the exiting collider is expected to belong to a
       // rigidbody.
       if (collide.attachedRigidbody.gameObject.CompareTag("Player"))
       {
           if (HurdleHitObj.HurdleFallCount == 0)
           {
               SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.CHEERS);
               // Switching the effect off then on re-activates it even when it is already showing.
               SingletonForScripts<References>.Instance.jumpSucessEffect.SetActive(false);
               SingletonForScripts<References>.Instance.jumpSucessEffect.SetActive(true);
               Stars.PerfectJumpCount++;
               SingletonForScripts<References>.Instance.numberOfPerfectJumps++;
               JumpsResult.text = SingletonForScripts<References>.Instance.numberOfPerfectJumps.ToString();
               UserPrefs.Save();
               if (!boost.ignoreCollision)
                SingletonForScripts<References>.Instance.PerfectJumpImage.GetComponent<Animator>().SetTrigger("PerfectJump");
               SingletonForScripts<References>.Instance._EventHandlerHUD.IncreaseStamina();
               // The logged level is one-based, so level 2 reports Level=3.
               if (UserPrefs.currentLevel.Equals(2))
               {
                   GAManager.Instance.LogDesignEvent("Gameplay:PerfectJumpSucess:Level=" + (UserPrefs.currentLevel + 1));
               }
           }

           else
           {
               HurdleHitObj.HurdleFallCount = 0;
               SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BOOS);
               if (UserPrefs.currentLevel.Equals(2))
               {
                   GAManager.Instance.LogDesignEvent("Gameplay:PerfectJumpFailed:Level=" + (UserPrefs.currentLevel + 1));
               }
           }

           // Disabling the collider keeps this hurdle from being scored more than once.
           gameObject.GetComponent<BoxCollider>().enabled = false;
       }
       
    }

}
