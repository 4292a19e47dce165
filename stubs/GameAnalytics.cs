// Stands in for the analytics SDK (namespace GameAnalyticsSDK): the progression status and the
// events that GAManager sends. Nothing is sent; each event is written to the log.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Start,
        Complete,
        Fail
    }

    public enum GAResourceFlowType
    {
        Source,
        Sink
    }

    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName)
        {
            Debug.Log("Analytics: design " + eventName);
        }

        public static void NewBusinessEvent(int amount, string itemType, string itemId, string receipt, string signature)
        {
            Debug.Log("Analytics: business " + amount + " " + itemType + " " + itemId);
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
        {
            Debug.Log("Analytics: progression " + status + " " + progression01 + ":" + progression02 + ":" + progression03 + " score " + score);
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
            Debug.Log("Analytics: resource " + flowType + " " + amount + " " + currency + " " + itemType + ":" + itemId);
        }
    }
}
