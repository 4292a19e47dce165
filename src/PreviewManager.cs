using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The race's opening: the preview run to the stall, the countdown and the start.
/// </summary>
public class PreviewManager : MonoBehaviour
{
    /// <summary>
    /// On the preview HUD; shown only while the preview runs.
    /// </summary>
    public Button ButtonSkip;

    /// <summary>
    /// Shows the preview HUD while the player runs its preview path to its stall.
    /// </summary>
    public void StartPreview()
    {
        SingletonForScripts<References>.Instance.player_Preview_HUD.SetActive(true);
        ButtonSkip.gameObject.SetActive(true);
        SingletonForScripts<References>.Instance._player.GetComponent<Animator>().SetBool("Run", true);
    }

    public void StartCountDown()
    {
        SingletonForScripts<References>.Instance.player_Preview_HUD.SetActive(false);
        StartCoroutine(CountDown());
    }

    /// <summary>
    /// Three, two, one and go a second apart; the race starts with the go.
    /// </summary>
    IEnumerator CountDown()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THREE);
        yield return new WaitForSeconds(1f);
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.TWO);
        yield return new WaitForSeconds(1f);
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ONE);
        yield return new WaitForSeconds(1f);
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GOSOUND);
        SingletonForScripts<References>.Instance._gameplayManager.SetGameplayState(GameplayManager.GAMEPLAY_STATES.RACE_STATE);
    }

    /// <summary>
    /// Also runs after a revive, which put everyone back in the stalls.
    /// </summary>
    public void StartRace()
    {
        References references = SingletonForScripts<References>.Instance;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
        // The mode's variants follow LEVEL_START in the order of Variables.ModeType.
        SingeltonBase<GameManager>.Instance.GA_EVENTS(GameManager.GA_EVENTS_STATES.LEVEL_START + (int)Variables.currentModeType);
        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);

        references._EventHandlerHUD.ShowHUD(0.5f);
        references._EventHandlerHUD.canUsePushBtn = true;
        references._EventHandlerHUD.canUsePullBtn = true;
        references._playerController.canTilt = true;
        references._EventHandlerHUD.SetPlayerSpeed(references._EventHandlerHUD.slowBtnSpeed, "Run");

        foreach (GameObject npc in references.AllNPCRefernces)
        {
            npc.GetComponent<AINPC>().StartRun();
        }
    }
}
