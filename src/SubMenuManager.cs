/*
 * Swaps popup menus when the game state changes. SwitchMenu first removes the menu that belongs to
 * the previous state reported by GameManager. It then spawns the new state's prefab from
 * Resources, shows an ad, or does nothing. Each menu is found again by tag, so a spawned prefab
 * must carry the tag that DestoryPreviousMenu searches for its state.
 */
using UnityEngine;

public class SubMenuManager : SingeltonBase<SubMenuManager>
{

	private void Start()
	{

	}

    public void SwitchMenu(GameManager.GameState currentGameState)
    {
        // Removing before spawning keeps the tag search from hitting the new instance when both
        // states share a prefab, as LEVELSKIP and LOCKEDLEVELUNLOCK do with LockedLevelSkip.
        DestoryPreviousMenu(SingeltonBase<GameManager>.Instance.GetPreviousGameState());

        switch (currentGameState)
        {
            case GameManager.GameState.LEVELCOMPLETE:
				// Level complete and level fail spawn no menu here; they only ask AdsManager for
				// an ad.
				SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAd();
                break;
            case GameManager.GameState.LEVELFAIL:
                SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAdOnFail();
                break;
            case GameManager.GameState.LEVELSKIP:
			    Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
                break;
            case GameManager.GameState.OUTOFCOINS:
                Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
                break;
            case GameManager.GameState.RATEUS:
                // The rate-us popup appears only while the player has not rated yet.
                if(!UserPrefs.isRatesUS)
                    Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
                break;
            case GameManager.GameState.LEVELSETTINGS:
                Instantiate(Resources.Load("uGUIMenus/LevelSettings"));
                break;
            case GameManager.GameState.PAUSEMENU:
                Instantiate(Resources.Load("uGUIMenus/PauseMenu"));
                break;
            case GameManager.GameState.THANKYOU:
                Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LevelUnlockEpisode"));
                break;
            case GameManager.GameState.STORE:
                // Coming from THANKYOU skips spawning the store, but the store-open event is
                // logged either way.
                if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.THANKYOU)
                {
                    Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
                }
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Open");
                break;
            // Gameplay and unlisted states spawn nothing, so only the previous menu is removed.
            case GameManager.GameState.GAMEPLAY:
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
                break;
            case GameManager.GameState.PAUSED:
                // The PAUSED state shows the ParkingAchieved prefab, which is removed later by the
                // tag of that name.
                Instantiate(Resources.Load("uGUIMenus/ParkingAchieved"));
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// Looks up the menu for a state by tag and destroys it. FindWithTag returns a single object,
    /// so only one menu per state is removed per call. Destroy takes effect after the current
    /// frame's update.
    /// </summary>
    public void DestoryPreviousMenu(GameManager.GameState previousGameState)
    {
        switch (previousGameState)
        {
            // Level complete spawns nothing in SwitchMenu, so there is nothing to find.
            case GameManager.GameState.LEVELCOMPLETE:
                break;
            case GameManager.GameState.LEVELSKIP:
                GameObject previousMenu = GameObject.FindWithTag("LockedLevelSkip");
                if (previousMenu != null)
                {
                    Destroy(previousMenu);
                }
                break;
            case GameManager.GameState.OUTOFCOINS:
                previousMenu = GameObject.FindWithTag("LevelOutOfCoins");
                if (previousMenu != null)
                {
                    Destroy(previousMenu);
                }
                break;
            case GameManager.GameState.RATEUS:
                previousMenu = GameObject.FindWithTag("RateUsConfirmation");
                Destroy(previousMenu);
                break;
            case GameManager.GameState.LEVELSETTINGS:
                previousMenu = GameObject.FindWithTag("LevelSettings");
                if (previousMenu != null)
                {
                    Destroy(previousMenu);
                }
                break;
            case GameManager.GameState.PAUSEMENU:
                // The menu spawned from the PauseMenu prefab is found by the LevelExit tag, so
                // that prefab must carry it.
                previousMenu = GameObject.FindWithTag("LevelExit");
                if (previousMenu != null)
                {
                    Destroy(previousMenu);
                }
                break;
            case GameManager.GameState.THANKYOU:
                previousMenu = GameObject.FindWithTag("LevelThankyou");
                if (previousMenu != null)
                {
                    Destroy(previousMenu);
                }
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                previousMenu = GameObject.FindWithTag("LevelUnlockEpisode");
                if (previousMenu != null)
                {
                    Destroy(previousMenu);
                }
                break;
            case GameManager.GameState.STORE:
                previousMenu = GameObject.FindWithTag("StoreMenu");
                if (previousMenu != null)
                {
                    Destroy(previousMenu);
                }
                break;
            case GameManager.GameState.LOCKEDLEVELUNLOCK:
                previousMenu = GameObject.FindWithTag("LockedLevelSkip");
                Destroy(previousMenu);
                break;
            case GameManager.GameState.PAUSED:
                previousMenu = GameObject.FindWithTag("ParkingAchieved");
                Destroy(previousMenu);
                break;
            default:
                break;

        }
    }

	public void EnableBackground()
	{
	}
}
