/*
 * Offers a ten-second revive. Start fades the panel in and calls the HUD's Revive, then Update
 * counts down and fills the bar until the player acts. A timeout or Cancel reports LevelFail to
 * the GameOverManager and destroys the panel. Revive halts the countdown, marks the rewarded video
 * as a revive and shows it.
 */
using UnityEngine;
using UnityEngine.UI;



public class ReviveListener : MonoBehaviour
{
    #region references

    public Text countDownText;

    public Image fillBar;

    private float timer;

    private GameOverManager _gameOverManager;

    private bool isReviveButtonPressed;

    private Image[] Images;

    private Text[] Text;

    #endregion

    #region methods

    // Use this for initialization
    void Start()
    {
        Images = this.GetComponentsInChildren<Image>();
        Text = this.GetComponentsInChildren<Text>();
        FadeInOut.Instance.CrossFade(Text, Images, 0.0f, 0.0f);
        FadeInOut.Instance.CrossFade(Text, Images, 1f, 0.5f);
     
        SingletonForScripts<References>.Instance._EventHandlerHUD.Revive();

        timer = 10f;

        _gameOverManager = SingletonForScripts<References>.Instance._manager.GetComponent<GameOverManager>();

        isReviveButtonPressed = false;
    }


    void Update()
    {
        if (!isReviveButtonPressed)
        {
            timer -= Time.deltaTime;
            // The bar grows by deltaTime/10, so from 0 it reaches 1 as the timer hits 0.
            // Mathf.Round shows 9.6 as 10.
            fillBar.fillAmount += Time.deltaTime / 10f;
            countDownText.text = "" + Mathf.Round(timer);
            if (timer < 0.0f)
            {
                _gameOverManager.LevelFail();
                Destroy(this.gameObject);
            }
        }                

    }

    public void ReviveButton()
    {
        // With the countdown halted, this script no longer fails or destroys the panel on its own.
        isReviveButtonPressed = true;
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        setVideoVariables();
        SingeltonBase<AdsManager>.Instance.ShowRewardedVideo();
    }

    private void setVideoVariables()
    {
        // Clears the other video-source flags so revive is the only one set.
        Variables.isLevelUnlockBtnSource = false;
        Variables.isFreeCoinsBtnSource = false;
        Variables.isSurvivalModeBtnSource = false;
        Variables.revive = true;     
    }

    public void CancelButton()
    {
        _gameOverManager.LevelFail();
        Destroy(this.gameObject);
    }

    #endregion
}
