using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race HUD: its fading, the horse's two speeds, the speed bar, and the push, pull and pause
/// buttons.
/// </summary>
public class EventHandlerHUD : MonoBehaviour
{
    /// <summary>
    /// The player's speed as a fraction of fastBtnSpeed.
    /// </summary>
    public Image speedBar;

    [HideInInspector]
    public float slowBtnSpeed, fastBtnSpeed;

    /// <summary>
    /// Set when the race starts (and by the tilt tutorial); the buttons do nothing before.
    /// </summary>
    [HideInInspector]
    public bool canUsePushBtn, canUsePullBtn;

    private Image[] hudImages;
    private Text[] hudTexts;
    private Button[] hudButtons;

    /// <summary>
    /// Collects the HUD's graphics and buttons, the hidden rival bars included, for the fades.
    /// </summary>
    public void EventHandlerAwake()
    {
        hudImages = GetComponentsInChildren<Image>(true);
        hudTexts = GetComponentsInChildren<Text>(true);
        hudButtons = GetComponentsInChildren<Button>(true);
    }

    /// <summary>
    /// Fades the HUD out over time seconds; its buttons stop working at once.
    /// </summary>
    public void HideHUD(float time)
    {
        SingeltonBase<FadeInOut>.Instance.CrossFade(hudTexts, hudImages, hudButtons, 0.0f, time, false);
    }

    public void ShowHUD(float time)
    {
        SingeltonBase<FadeInOut>.Instance.CrossFade(hudTexts, hudImages, hudButtons, 1.0f, time, true);
    }

    /// <summary>
    /// Horse 0 (speed 5, stamina 5) gets 5 and 20.
    /// </summary>
    public void Get_Player_Stats()
    {
        slowBtnSpeed = UserPrefs.playerSpeed[UserPrefs.playerID];
        fastBtnSpeed = (UserPrefs.playerSpeed[UserPrefs.playerID] + UserPrefs.playerStamina[UserPrefs.playerID]) * 2f;
    }

    /// <summary>
    /// Sets the player's speed and gait and shows it on the speed bar.
    /// </summary>
    public void SetPlayerSpeed(float speed, string gait)
    {
        SingletonForScripts<References>.Instance._playerController.translateSpeed = speed;
        SingletonForScripts<References>.Instance._player.GetComponent<Animator>().SetBool(gait, true);
        speedBar.fillAmount = speed / fastBtnSpeed;
    }

    public void PushButton()
    {
        if (canUsePushBtn)
        {
            SetPlayerSpeed(fastBtnSpeed, "FastRun");
        }
    }

    public void PullButton()
    {
        if (canUsePullBtn)
        {
            SetPlayerSpeed(slowBtnSpeed, "SlowRun");
        }
    }

    /// <summary>
    /// A perfect jump gives the horse 2 more speed, up to its fast speed.
    /// </summary>
    public void IncreaseStamina()
    {
        PlayerController player = SingletonForScripts<References>.Instance._playerController;
        player.translateSpeed = Mathf.Clamp(player.translateSpeed + 2f, 0f, fastBtnSpeed);
        speedBar.fillAmount = player.translateSpeed / fastBtnSpeed;
    }

    /// <summary>
    /// The revive offer is open: the HUD goes and the horse stands until a revive starts the race
    /// again or the level fails.
    /// </summary>
    public void Revive()
    {
        HideHUD(0.5f);
        SingletonForScripts<References>.Instance._playerController.translateSpeed = 0f;
        SingletonForScripts<References>.Instance._playerController.playerAnimation.IdleAnimation();
    }

    public void PauseButton()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
        Time.timeScale = 0;
    }

    /// <summary>
    /// For the pause menu's resume button, which also runs Resume.resumeGame to restart time.
    /// </summary>
    public void ResumeButton()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
    }
}
