// Stands in for the app store's purchase service. A purchase always answers unpaid through its
// callback; only a test's own call (AppStore.AnswerNextPaid) makes the next one answer paid.
// AppStoreButton is the store prefab's buy button.
using System;
using UnityEngine;

public static class AppStore
{
    static bool answerPaid;

    /// <summary>
    /// For tests: the next purchase answers paid.
    /// </summary>
    public static void AnswerNextPaid()
    {
        answerPaid = true;
    }

    /// <summary>
    /// answer gets the product id, whether it was paid, the purchase data and its signature.
    /// </summary>
    public static void Purchase(string productId, Action<string, bool, string, string> answer)
    {
        bool paid = answerPaid;
        answerPaid = false;
        Debug.Log("Store: purchase " + productId + (paid ? " paid" : " unpaid"));
        answer(productId, paid, "", "");
    }
}

public class AppStoreButton : MonoBehaviour
{
    public string productId;

    /// <summary>
    /// The store's answer: product id, paid, purchase data, signature.
    /// </summary>
    public event Action<string, bool, string, string> PurchaseResult;

    public void Buy()
    {
        AppStore.Purchase(productId, PurchaseResult);
    }
}
