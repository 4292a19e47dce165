/*
 * Runs a race scene through a fixed chain of phases: a brief loading overlay, level and racer
 * setup, a camera preview, a screen fade, a countdown, then the race. SetGameplayState stores the
 * new phase and runs its work. The loading and setup phases call it again themselves, so Awake
 * runs both back to back in one frame and stops at the preview. Fading, countdown and race are
 * entered by later calls, and the fade moves itself on to the countdown through a delayed Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayManager : MonoBehaviour
{
    // Our Gameplay Is Dividing Into Different States, These States Are Called Gameplay States.
    public GAMEPLAY_STATES CURRENT_GAMEPLAYSTATE;
    /// <summary>
    /// Filled by SetFakeLoadingState and reused half a second later by DisableFakeLoadingState, so
    /// both fades act on the same components.
    /// </summary>
    private Image[] LoadingImages;
    private Text[] LoadingText;

    public enum GAMEPLAY_STATES
    {
        NONE,
        FAKE_LOADING_STATE,
        GAME_SETUP_STATE,
        PREVIEW_STATE,
        FADING_STATE,
        COUNTDOWN_STATE,
        RACE_STATE
    }

    // Initializing And Configuring Gameplay State.
    void Awake()
    {
        // Time.timeScale persists across scene loads, and the Invoke delays below run on scaled
        // time, so it is reset before they are scheduled.
        Time.timeScale = 1;

        SetGameplayState(GAMEPLAY_STATES.FAKE_LOADING_STATE);
    }


  
    public void SetGameplayState(GAMEPLAY_STATES currentState)
    {
        // Stored before the case runs, so after the nested calls from Awake this ends on
        // PREVIEW_STATE, the last state reached.
        CURRENT_GAMEPLAYSTATE = currentState;
        switch (currentState)
        {
            // Setting Player's UI Elements.
            case GAMEPLAY_STATES.FAKE_LOADING_STATE:

                SetFakeLoadingState();

                SingletonForScripts<References>.Instance.ReferencesAwake();
                SingletonForScripts<References>.Instance._EventHandlerHUD.EventHandlerAwake();
                SingletonForScripts<LevelsDataManager>.Instance.LevelsDataManagerStart();
                SingletonForScripts<References>.Instance._EventHandlerHUD.HideHUD(0.0f);
                
                // A nested call, not a queued one: setup runs before this case returns.
                SetGameplayState(GAMEPLAY_STATES.GAME_SETUP_STATE);
                break;
            
            // Setting Up The Level, The Player And The Opponents.
            case GAMEPLAY_STATES.GAME_SETUP_STATE:

                SingletonForScripts<LevelsDataManager>.Instance.StablePosition();
                SingletonForScripts<LevelsDataManager>.Instance.InstantiateLevelData();
                SingletonForScripts<References>.Instance._playerSpawnManager.SpawnPlayer();
                SingletonForScripts<LevelsDataManager>.Instance.PlayerPreviewPosition();
                SingletonForScripts<LevelsDataManager>.Instance.NPC_Array_Swap();
                SingletonForScripts<LevelsDataManager>.Instance.Instantiate_NPC_Data();
                SingletonForScripts<References>.Instance._EventHandlerHUD.Get_Player_Stats();
                SingletonForScripts<References>.Instance.MapSystem();
                SingletonForScripts<References>.Instance.WrongWayTriggerSystem();
           
                SetGameplayState(GAMEPLAY_STATES.PREVIEW_STATE);
                break;
            
            // Checking Out The Stage Before The Race (Camera Preview)
            case GAMEPLAY_STATES.PREVIEW_STATE:

                SingletonForScripts<References>.Instance._PreviewManager.StartPreview();
                SingeltonBase<AdsManager>.Instance.RequestForAd();
              
                // No further transition is made here, so FADING_STATE must be requested by another
                // caller.
                break;

            case GAMEPLAY_STATES.FADING_STATE:
               
                SetFadingState();
                break;
            
            
            case GAMEPLAY_STATES.COUNTDOWN_STATE:
                
                SingletonForScripts<References>.Instance._PreviewManager.StartCountDown();
                break;
            
            
            case GAMEPLAY_STATES.RACE_STATE:
            
                SingletonForScripts<References>.Instance._PreviewManager.StartRace();
                break;
        }
    }


    private void SetFakeLoadingState()
    {
        LoadingImages = SingletonForScripts<References>.Instance.fake_Loading_Reference.GetComponentsInChildren<Image>();
        LoadingText = SingletonForScripts<References>.Instance.fake_Loading_Reference.GetComponentsInChildren<Text>();

        SingeltonBase<FadeInOut>.Instance.CrossFade(LoadingText, LoadingImages, 0, 0);
        SingeltonBase<FadeInOut>.Instance.CrossFade(LoadingText, LoadingImages, 1, 0);

        SingletonForScripts<References>.Instance.fake_Loading_Reference.SetActive(true);
        // DisableFakeLoadingState cross-fades the same text and images toward 0; the overlay
        // object itself stays active.
        Invoke(nameof(DisableFakeLoadingState), 0.5f);
    }

    private void DisableFakeLoadingState()
    {
        SingeltonBase<FadeInOut>.Instance.CrossFade(LoadingText, LoadingImages, 0, 0.5f);
    }


    private void SetFadingState()
    {
        Time.timeScale = 1.0f;

        // Halts any fades or preview sequences still running, so they cannot act on the screen
        // during this transition.
        SingeltonBase<FadeInOut>.Instance.StopAllCoroutines();
        SingletonForScripts<References>.Instance._PreviewManager.StopAllCoroutines();
        SingletonForScripts<References>.Instance._PreviewManager.ButtonSkip.gameObject.SetActive(false);

        SingletonForScripts<References>.Instance.FadeEffectImage.gameObject.SetActive(true);
        // The zero-duration call snaps the image fully transparent, then it fades to opaque over
        // 0.4 s, ignoring time scale.
        SingletonForScripts<References>.Instance.FadeEffectImage.CrossFadeAlpha(0, 0, true);
        SingletonForScripts<References>.Instance.FadeEffectImage.CrossFadeAlpha(1, 0.4f, true);

        // Fires 0.1 s after the fade-in ends, so the cleanup runs while the screen is covered.
        Invoke(nameof(DisableFadingEffect), 0.5f);
    }

    private void DisableFadingEffect()
    {
        // When the player still has a PlayerAIController, it is set to idle and the component is
        // destroyed before the player is repositioned.
        if (SingletonForScripts<References>.Instance._player.GetComponent<PlayerAIController>())
        {
            SingletonForScripts<References>.Instance._playerController.playerAnimation.IdleAnimation();
            Destroy(SingletonForScripts<References>.Instance._player.GetComponent<PlayerAIController>());
        }
        SingletonForScripts<LevelsDataManager>.Instance.PlayerStablePosition();
        // Reveals the scene over 0.5 s while the countdown state starts at once.
        SingletonForScripts<References>.Instance.FadeEffectImage.CrossFadeAlpha(0, 0.5f, true);
        SetGameplayState(GAMEPLAY_STATES.COUNTDOWN_STATE);
    }


   
}
