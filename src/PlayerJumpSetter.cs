/*
 * Holds two animator controllers assigned in the Inspector and a private animator field; Start
 * does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerJumpSetter : MonoBehaviour
{
    private Animator playerAnimator;
    
    public RuntimeAnimatorController wolfSledPlayer;
    public RuntimeAnimatorController shepherdSledPlayer;

    private void Start()
    {
      
    }
}
