/*
 * Sets the pre-race hint text from the current mode and level. It also lets the player skip the
 * preview by moving gameplay into its fading state.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPreviewHUDController : MonoBehaviour  {
    public Text survivalModeText;
    void Awake()
    {
        if (Variables.currentModeType.Equals(Variables.ModeType.EliminationMode))
        {
            survivalModeText.text = "Maintain top position to avoid elimination!";
        }
        else
        {
            // Levels 0 and 1 count as tutorials; any other level gets the race hint.
            if (UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 1)
            {
                survivalModeText.text = "Tutorial Level : Get familiar with the controls!";
            }
            else
            {
                survivalModeText.text = "Race and win against competitors.";
            }

        }
        
    }

    public void SkipButton()
    {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        SingletonForScripts<References>.Instance._gameplayManager.SetGameplayState(GameplayManager.GAMEPLAY_STATES.FADING_STATE);
    }

}
