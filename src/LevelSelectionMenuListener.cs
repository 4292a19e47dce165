using UnityEngine;

/// <summary>
/// Sits on the level buttons' parent: shows each level open or locked and opens the chosen one.
/// </summary>
public class LevelSelectionMenuListener : MonoBehaviour
{
    /// <summary>
    /// The lock icon of each level button, in level order.
    /// </summary>
    [SerializeField]
    private GameObject[] levelLocks;

    void Start()
    {
        setLevelButtons();
    }

    /// <summary>
    /// The first unlockLevelsArrays entries of the current episode are open.
    /// </summary>
    public void setLevelButtons()
    {
        for (int i = 0; i < levelLocks.Length; i++)
        {
            levelLocks[i].SetActive(i >= UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1]);
        }
    }

    /// <summary>
    /// Level buttons: level is the 0-based level index.
    /// </summary>
    public void OnLevelBtnClick(int level)
    {
        UserPrefs.currentLevel = level;
        if (level < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            Instantiate(Resources.Load("uGUIMenus/LevelObjective"));
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);
        }
    }
}
