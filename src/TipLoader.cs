/*
 * Shows one tip picked at random from Constants.TIPS when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class TipLoader : MonoBehaviour
{
    public Text lbl_Tip;
    // Use this for initialization
    void Start()
    {
        int randomIndex = UnityEngine.Random.Range(0, Constants.TIPS.Length);
        lbl_Tip.text = Constants.TIPS[randomIndex];
    }
}
