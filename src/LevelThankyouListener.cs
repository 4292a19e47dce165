/*
 * On Awake, tells an open store menu to refresh its coins and gems. The OK button destroys the
 * popup by its LevelThankyou tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class LevelThankyouListener : MonoBehaviour
{

    void Awake()
    {
        if (GameObject.FindGameObjectWithTag("StoreMenu"))
        {
            GameObject.FindGameObjectWithTag("StoreMenu").GetComponentInChildren<StoreMenuListener>().UpdateCoinsGems();
        }

    }

    public void OnOkBtnClick()
    {
        Destroy(GameObject.FindWithTag("LevelThankyou"));
    }
}
