/*
 * Shows the purchase notice and its background only when the saved ignore-ads flag is off;
 * otherwise it hides the background and clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMenuAdLabel : MonoBehaviour
{
    public Text AdText;
    public GameObject labelBG;
    // Use this for initialization
    void Start()
    {
        if (UserPrefs.isIgnoreAds)
        {
            labelBG.SetActive(false);
            AdText.text = "";
        }
        else
        {
            labelBG.SetActive(true);
            AdText.text = "Any Purchase will remove ads";
        }
    }
}
