// Stands in for the ad network's SDK: interstitials and rewarded videos. Nothing is shown; each ad
// requested or shown is written to the log. The setting GAME_ADS = "0" means the network has no ad
// to give; it is read each time an ad would show.
using System;
using UnityEngine;

public static class AdNetwork
{
    static bool HasAd()
    {
        return Environment.GetEnvironmentVariable("GAME_ADS") != "0";
    }

    public static void RequestInterstitial()
    {
        Debug.Log("Ad: interstitial requested");
    }

    public static void ShowInterstitial()
    {
        if (HasAd())
        {
            Debug.Log("Ad: interstitial shown");
        }
    }

    /// <summary>
    /// With an ad, the video plays to its end and completed reports true; without one it reports
    /// false.
    /// </summary>
    public static void ShowRewardedVideo(Action<bool> completed)
    {
        if (HasAd())
        {
            Debug.Log("Ad: rewarded video shown");
            completed(true);
        }
        else
        {
            Debug.Log("Ad: no rewarded video to give");
            completed(false);
        }
    }
}
