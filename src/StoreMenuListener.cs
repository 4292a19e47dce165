/*
 * Shows the coin total in the store and handles its back and remove-ads buttons, saving preference
 * changes at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreMenuListener : MonoBehaviour
{
    private GameObject coinsLabel;
    private GameObject gemsLabel;
    private GameObject PurchasePanel;

    // Use this for initialization
    void Start()
    {
        coinsLabel = GameObject.FindWithTag("lbl_CoinsStoreMenu");
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }

    public void BtnOnClick()
    {
        // The handler acts only when the object holding this component is named btn_Back. It
        // removes the store, restores the previous game state with a click sound and restarts the
        // menu.
        if (this.name.Equals("btn_Back"))
        {
            if (GameObject.FindGameObjectWithTag("StoreMenu"))
            {
                Destroy(GameObject.FindWithTag("StoreMenu"));
            }
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
            SingeltonBase<MenuManager>.Instance.StartMenu();
        }
    }

    public void Removeads()
    {
        UserPrefs.isIgnoreAds = true;
        UserPrefs.Save();
    }

    /// <summary>
    /// Relies on Start having found the label; only the coin text is refreshed.
    /// </summary>
    public void UpdateCoinsGems()
    {
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }

}
