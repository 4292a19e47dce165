using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Hands the game's analytics events to the analytics SDK.
/// </summary>
public class GAManager : SingeltonBase<GAManager>
{
    public void LogDesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }

    public void LogBusinessEvent(int amount, string itemType, string itemId, string receipt, string signature)
    {
        GameAnalytics.NewBusinessEvent(amount, itemType, itemId, receipt, signature);
    }

    public void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
    {
        GameAnalytics.NewProgressionEvent(status, progression01, progression02, progression03, score);
    }

    /// <summary>
    /// isSink: the amount is spent (true) or gained (false).
    /// </summary>
    public void LogResourceEvent(bool isSink, string currency, float amount, string itemType, string itemId)
    {
        GameAnalytics.NewResourceEvent(isSink ? GAResourceFlowType.Sink : GAResourceFlowType.Source, currency, amount, itemType, itemId);
    }
}
