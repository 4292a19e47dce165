using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The menu screens in order (the mode choice, then the level menu), each shown with its game
/// state. Past the last screen the loading screen shows while the fade plays, then the race loads.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
    [SerializeField]
    private GameObject[] menus;
    /// <summary>
    /// The game state of each screen in menus, in the same order.
    /// </summary>
    [SerializeField]
    private GameManager.GameState[] menuStates;
    [SerializeField]
    private GameObject loadingScreen;

    private int currentMenu;

    /// <summary>
    /// Length of FaddingMenu's fade to black.
    /// </summary>
    private const float FadeTime = 0.5f;

    public void StartMenu()
    {
        for (int i = 0; i < menus.Length; i++)
        {
            menus[i].SetActive(i == 0);
        }
        currentMenu = 0;
        SingeltonBase<GameManager>.Instance.ChangeState(menuStates[0]);
    }

    public void SwitchNextMenu()
    {
        if (currentMenu < menus.Length - 1)
        {
            ShowMenu(currentMenu + 1);
        }
        else
        {
            menus[currentMenu].SetActive(false);
            loadingScreen.SetActive(true);
            Invoke("LoadRace", FadeTime);
        }
    }

    public void SwitchPreviousMenu()
    {
        if (currentMenu > 0)
        {
            ShowMenu(currentMenu - 1);
        }
    }

    private void ShowMenu(int index)
    {
        menus[currentMenu].SetActive(false);
        currentMenu = index;
        menus[currentMenu].SetActive(true);
        // Only the reward refreshes the coin label, so a screen shows the saved coins on entry.
        if (GameObject.FindWithTag("TotalCoins"))
        {
            GameObject.FindWithTag("TotalCoins").GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
        }
        SingeltonBase<GameManager>.Instance.ChangeState(menuStates[currentMenu]);
    }

    private void LoadRace()
    {
        SceneManager.LoadScene("Race");
    }

    /// <summary>
    /// Mode buttons of the first screen: mode is a Variables.ModeType as an int. The next screen
    /// shows once the fade has darkened the screen.
    /// </summary>
    public void OnModeBtnClick(int mode)
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        Variables.currentModeType = (Variables.ModeType)mode;
        FindObjectOfType<FaddingMenu>().FadeIn();
        Invoke("SwitchNextMenu", FadeTime);
    }

    /// <summary>
    /// Buttons that open a popup (settings, store): state is a GameManager.GameState as an int.
    /// </summary>
    public void OnStateBtnClick(int state)
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, (GameManager.GameState)state);
    }

    public void PurchaseProductResult(string package, bool result)
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.THANKYOU);
    }
}
