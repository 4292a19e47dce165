/*
 * Reacts to a kick animation event by slowing the player. It only acts when the speed is more than
 * 3 above the slow-button speed. It then lowers the speed by 2, clamps it to the fast-button
 * speed, sets the HUD speed bar to the matching fraction and spawns sparks at the player.
 */
using UnityEngine;


public class AIRiderAnimationReciever : MonoBehaviour
{
	
    void Start()
    {
	
    }
    /// <summary>
    /// called from animation(here kick action) do something here 
    /// </summary>
    public void OnKickAnimation()
    {
        // Example: with slowBtnSpeed 5, a speed of 9 passes (9 > 8) and becomes 7, while 8 does
        // nothing. So a kick never leaves speed below slowBtnSpeed + 1.
        if (SingletonForScripts<References>.Instance._playerController.translateSpeed > SingletonForScripts<References>.Instance._EventHandlerHUD.slowBtnSpeed + 3f)
        {
            SingletonForScripts<References>.Instance._playerController.translateSpeed = SingletonForScripts<References>.Instance._playerController.translateSpeed - 2f;
            SingletonForScripts<References>.Instance._playerController.translateSpeed = Mathf.Clamp(SingletonForScripts<References>.Instance._playerController.translateSpeed, 0f, SingletonForScripts<References>.Instance._EventHandlerHUD.fastBtnSpeed);                                     
            SingletonForScripts<References>.Instance._EventHandlerHUD.speedBar.fillAmount = (SingletonForScripts<References>.Instance._playerController.translateSpeed / SingletonForScripts<References>.Instance._EventHandlerHUD.fastBtnSpeed);
            SingletonForScripts<References>.Instance._EventHandlerHUD.speedBar.fillAmount = Mathf.Clamp(SingletonForScripts<References>.Instance._EventHandlerHUD.speedBar.fillAmount, 0f, 1f);

            Instantiate(Resources.Load("Effects/SparksExplosion"), SingletonForScripts<References>.Instance._playerController.transform.position, Quaternion.identity); 
        }
    }
}
