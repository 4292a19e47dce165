/*
 * Runs the level selection screen. On wake it fills each level's star bar from the saved star
 * count, stops the run sound, logs a menu event and collects child images and texts for a
 * cross-fade. After that it stops the run sound and clears any rate-us popup every frame. The back
 * button fades the screen through FaddingMenu before returning to the previous menu, and
 * AwardCoins grants a coin reward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class LevelSelectionListener : MonoBehaviour
{
    #region important parameters
    [HideInInspector]
    public Image[] Images;
    [HideInInspector]
    public Text[] Text;

    public Image[] BrightStarsForAllLevels;

    /// <summary>
    /// Fill amounts for one, two and three earned stars; a bar's fillAmount runs from 0 to 1.
    /// </summary>
    private float OneStarValue = 0.3f;
    private float TwoStarValue = 0.708f;
    private float ThreeStarValue = 1.0f;

    #endregion
    // Use this for initialization
    private void Awake()
    {
        ApplyStarValues();
        SingeltonBase<SoundManager>.Instance.stopRunSound();
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Start");
        Images = GetComponentsInChildren<Image>();
        Text = GetComponentsInChildren<Text>();
        // Called with 0 and then 1, in that order, both with zero duration.
        SingeltonBase<FadeInOut>.Instance.CrossFade(Text, Images, 0.0f, 0.0f);
        SingeltonBase<FadeInOut>.Instance.CrossFade(Text, Images, 1.0f, 0.0f);
    }

    // Update is called once per frame
    private void Update()
    {
        // This runs every frame, so any rate-us popup that appears while this screen is live is
        // destroyed at once.
        if (GameObject.FindWithTag("RateUsConfirmation"))
        {
            Destroy(GameObject.FindWithTag("RateUsConfirmation"));
        }
        SingeltonBase<SoundManager>.Instance.stopRunSound();
    }

    public void onFreeBtnClick()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        Variables.currentRewarType = Variables.REWARD_TYPE.FREE_COINS;
        SingeltonBase<AdsManager>.Instance.ShowRewardedVideo();
    }

    public void onBackBtnClick()
    {
        UnityEngine.Object.FindObjectOfType<FaddingMenu>().FadeIn();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        // The 0.5s delay matches FaddingMenu's fade-in time, so the menu switches once the overlay
        // is fully opaque.
        Invoke("SwitchPreviousMenu", 0.5f);
    }
    private void SwitchPreviousMenu()
    {

        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();

    }

    private void ApplyStarValues()
    {
        // Star counts come from UserPrefs.LevelsStars at the same index, so that array must be at
        // least as long as the bar array; counts other than 0 to 3 leave the bar as it is.
        if (BrightStarsForAllLevels != null)
        {
            for (int i = 0; i < BrightStarsForAllLevels.Length; i++)
            {
                if (UserPrefs.LevelsStars[i] == 0)
                {
                    BrightStarsForAllLevels[i].fillAmount = 0.0f;
                }

                else if (UserPrefs.LevelsStars[i] == 1)
                {
                    StartCoroutine(FillStarBars(OneStarValue, i));
                }

                else if (UserPrefs.LevelsStars[i] == 2)
                {
                    StartCoroutine(FillStarBars(TwoStarValue, i));

                }

                else if (UserPrefs.LevelsStars[i] == 3)
                {
                    StartCoroutine(FillStarBars(ThreeStarValue, i));
                }
            }
        }

    }

    /// <summary>
    /// Example: for two stars the loop runs while the fill is below 0.698, then sets it to 0.708.
    /// </summary>
    IEnumerator FillStarBars(float limit, int index)
    {
        // Lerp closes a fraction deltaTime of the remaining gap each step, so fill approaches the
        // limit but never reaches it; near the limit the bar is set to it and the loop ends.
        while (BrightStarsForAllLevels[index].fillAmount < limit - 0.01f)
        {
            BrightStarsForAllLevels[index].fillAmount = Mathf.Lerp(BrightStarsForAllLevels[index].fillAmount, limit, Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }
        BrightStarsForAllLevels[index].fillAmount = limit;

    }
    public void AwardCoins()
    {
        // Adds a fixed 200 coins, saves, refreshes the tagged coin label if one exists and logs
        // the same amount.
        UserPrefs.totalCoins += 200;

        UserPrefs.Save();

        if (GameObject.FindGameObjectWithTag("TotalCoins"))
        {
            GameObject.FindGameObjectWithTag("TotalCoins").GetComponent<Text>().text = UserPrefs.totalCoins.ToString();

        }

        SingeltonBase<GAManager>.Instance.LogResourceEvent(false, "Cash", 200, "Cash", "Cash");
    }

}
