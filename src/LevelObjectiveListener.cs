/*
 * Sets up a level-objective panel and handles its two buttons. Awake caches the fade menu and the
 * object tagged MainMenu, then writes both mission lines. Begin fades, advances the menu manager
 * and destroys the panel after one second, while Cancel slides it out and destroys it after 0.4
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelObjectiveListener : MonoBehaviour {
    #region Public Variables
    public Text MissionText;
    public Text MissionText2;
    #endregion

    #region Private Variables
    Image[] Images;
    Text[] Text;
    LevelSelectionListener mainMenu;

    #endregion

    #region Public References
    public Animator PanelAnimator;
    #endregion

    #region Private References
    FaddingMenu fadeObj;
    #endregion

    #region Built in Methods

    void Awake()
    {
        fadeObj = FindObjectOfType<FaddingMenu>();
        // Needs an object tagged MainMenu in the scene, because the result of FindWithTag is used
        // without a null check.
        mainMenu = GameObject.FindWithTag("MainMenu").GetComponent<LevelSelectionListener>();
        Images = this.GetComponentsInChildren<Image>();
        Text = this.GetComponentsInChildren<Text>();
        MissionText.text = "Jump all obstacles";
        // Level index 0 is labelled as the tutorial, and every other index gets the defeat
        // objective.
        if (UserPrefs.currentLevel == 0)
        {
            MissionText2.text = "Tutorial Level";
        }
        else
        {
            MissionText2.text = "Defeat all opponents";
        }
    }

    void Start () {

    }

    void Effect()
    {
        
    }
   

    public void onBeginBtnClick()
    {
        fadeObj.FadeIn();
        MenuManager.Instance.SwitchNextMenu();
        Destroy(this.gameObject, 1f);
    }

    public void onCancelBtnClick()
    {

        PanelAnimator.SetBool("SlideOut", true);
        Destroy(this.gameObject, 0.4f);
    }

    #endregion
}
