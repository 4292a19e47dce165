using UnityEngine;

/// <summary>
/// Shows the ad network's interstitials, unless the player removed ads, and its rewarded videos,
/// rewarding what the caller set in Variables.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
    /// <summary>
    /// Loads the interstitial that DisplayAd shows later.
    /// </summary>
    public void RequestForAd()
    {
        AdNetwork.RequestInterstitial();
    }

    public void DisplayAd()
    {
        ShowInterstitial();
    }

    public void ShowLevelEndOrCategoryAd()
    {
        ShowInterstitial();
    }

    public void ShowLevelEndOrCategoryAdOnFail()
    {
        ShowInterstitial();
    }

    private void ShowInterstitial()
    {
        if (!UserPrefs.isIgnoreAds)
        {
            AdNetwork.ShowInterstitial();
        }
    }

    public void ShowRewardedVideo()
    {
        AdNetwork.ShowRewardedVideo(OnRewardedVideoResult);
    }

    /// <summary>
    /// A revive offer comes first, as the reward type may still hold a menu choice.
    /// </summary>
    private void OnRewardedVideoResult(bool completed)
    {
        if (!completed)
        {
            if (!Variables.revive && Variables.currentRewarType == Variables.REWARD_TYPE.UNLOCK_LEVEL)
            {
                FindObjectOfType<LockedLevelSkip>().DisplayAdFailPanel();
            }
            else
            {
                // Its close button fails the level when a revive offer is open.
                Variables.revive = false;
                Instantiate(Resources.Load("uGUIMenus/AdNotAvailable"));
            }
        }
        else if (Variables.revive)
        {
            Variables.revive = false;
            Destroy(GameObject.FindWithTag("Revive"));
            SingletonForScripts<References>.Instance._gameplayManager.SetGameplayState(GameplayManager.GAMEPLAY_STATES.FADING_STATE);
        }
        else if (Variables.currentRewarType == Variables.REWARD_TYPE.FREE_COINS)
        {
            GameObject.FindWithTag("MainMenu").GetComponent<LevelSelectionListener>().AwardCoins();
        }
        else if (Variables.currentRewarType == Variables.REWARD_TYPE.UNLOCK_LEVEL)
        {
            UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1]++;
            UserPrefs.Save();
            Destroy(GameObject.FindWithTag("LockedLevelSkip"));
            GameObject.FindGameObjectWithTag("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener>().setLevelButtons();
        }
    }
}
