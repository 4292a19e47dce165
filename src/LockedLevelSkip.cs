/*
 * Runs a locked level panel that fades in and offers cancel, a rewarded video or a 500 coin
 * unlock, each playing the click sound first. The video button only sets the reward type and asks
 * AdsManager for the video; this class grants nothing for it. DisplayAdFailPanel and OnAdFailBtnOk
 * swap the unlock and ad failure panels.
 */
using UnityEngine;

public class LockedLevelSkip : MonoBehaviour
{
    [SerializeField]
    private GameObject unlockPanel;
    [SerializeField]
    private GameObject adFailPanel;

    private CanvasGroup cg;

    void Awake()
    {
        cg = GetComponent<CanvasGroup>();
        // The failure panel starts hidden, so only the unlock panel shows until DisplayAdFailPanel
        // is called.
        adFailPanel.SetActive(false);
    }

    void Update()
    {
        // Lerping by deltaTime times 4 each frame closes most of the gap quickly, then approaches
        // full opacity gradually.
        cg.alpha = Mathf.Lerp(cg.alpha, 1, Time.deltaTime * 4);
    }

    public void OnBtnCancel()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        Destroy(gameObject);
    }

    public void OnBtnWatchVideo()
    {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        Variables.currentRewarType = Variables.REWARD_TYPE.UNLOCK_LEVEL;
        SingeltonBase<AdsManager>.Instance.ShowRewardedVideo();
    }

    public void OnBtnUnlockLevel()
    {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        CurrencyBasedUnlockLevel();
    }
    public void DisplayAdFailPanel()
    {
        unlockPanel.SetActive(false);
        adFailPanel.SetActive(true);
    }

    public void OnAdFailBtnOk()
    {
        unlockPanel.SetActive(true);
        adFailPanel.SetActive(false);
    }
    public void CurrencyBasedUnlockLevel()
    {
        if (UserPrefs.totalCoins >= 500)
        {
			GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>().InstantiateEffect();
			SingeltonBase<GameManager>.Instance.SubtractCoins(500);
			// currentEpisode counts from 1, so episode 1 raises index 0 by one.
			UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;
            SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", 500f, "Cash", "Cash");
        }
        else if (!GameObject.FindGameObjectWithTag("LevelOutOfCoins"))
        {
            Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
        }
        // Saving and closing happen on both paths; the level buttons are then rebuilt so a new
        // unlock shows at once.
        UserPrefs.Save();
        if(GameObject.FindWithTag("LockedLevelSkip"))
        Destroy(GameObject.FindWithTag("LockedLevelSkip"));
        if (GameObject.FindGameObjectWithTag("LevelSelectionMenu"))
            GameObject.FindGameObjectWithTag("LevelSelectionMenu").GetComponent<LevelSelectionMenuListener>().setLevelButtons();
    }
}
