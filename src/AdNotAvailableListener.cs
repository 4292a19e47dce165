using UnityEngine;

public class AdNotAvailableListener : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// If a revive prompt is open, closing this notice also removes it and fails the level.
    /// </summary>
    public void onCloseBtnClick()
    {
        if (GameObject.FindWithTag("Revive"))
        {
            Destroy(GameObject.FindWithTag("Revive"));
            SingletonForScripts<References>.Instance._manager.GetComponent<GameOverManager>().LevelFail();
        }
        Destroy(this.gameObject);
    }
}
