/*
 * Central singleton for game flow. It loads saved player data on Awake, logs a splash analytics
 * event on Start, and keeps the current and previous game state plus a sound state. ChangeState
 * records a new game state, asks SubMenuManager to switch menus, and then shows ads, logs
 * analytics or schedules a rate-us prompt, depending on the state. Coin changes and purchase
 * results are written to UserPrefs and saved at once. It also animates a slot-machine style score
 * by running one coroutine per digit, each scrolling a digit reel.
 */
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;

public class GameManager : SingeltonBase<GameManager> {
	// Variables

	public enum GameDebug
	{
		ON,
		OFF
	}

	public enum DebugType
	{
		LOG,
		ERROR,
		WARNING
	}

	public enum GameState
	{
		MAINMENU,
		EPISODEMENU,
		LEVELSELECTIONMENU,
		VEHICLESELECTIONMENU,
		PAUSED,
		GAMEPLAY,
		RATEUS,
		OUTOFCOINS,
		STORE,
		LEVELCOMPLETE,
		LEVELFAIL,
		LEVELSKIP,
		LEVELSETTINGS,
		PAUSEMENU,
		THANKYOU,
		EPISODEUNLOCK,
		LOADING,
		LOCKEDLEVELUNLOCK,
		EVOLVEMENU,
		PLAYERSELECTIONMENU,
		MODESELECTION
	};

	public enum SoundState
	{
		BUTTONCLICKSOUND,
		MUTESOUND,
		UNMUTESOUND,
		MENUSOUND,
		LEVELCOMPLETIONSOUND,
		WATERSPLASHSOUND,
		MUTEMUSIC,
		UNMUTEMUSIC,
		HITSOUND,
		UPGRADESOUND,
		GAMEPLAYSOUND,
		LEVELFAIL,
		NEIGHSOUND,
		GOSOUND,
		DOOROPENING,
		THREE,
		TWO,
		ONE,
		AUDIENCECHEER,
		BEAGLESOUND,
		STARSFILLSOUND,
		STOPSOUND,
		BOOS,
		CHEERS,
		BIRDFLEW,
		LEVELENDNEIGH,
		NONE
	};
	
	/// <summary>
	/// SetGameState overwrites this on every call, so it holds the state from before the latest
	/// ChangeState(GameState) call, even when the same state is set twice in a row.
	/// </summary>
	private GameState previousGameState;
	private GameState currentGameState;
	private SoundState currentSoundState;
	/// <summary>
	/// Starts true and is cleared the first time MAINMENU is entered, because the MAINMENU
	/// condition passes whenever this flag is still true.
	/// </summary>
	private bool gameLaunch = true;

	/// <summary>
	/// Counts entries into GAMEPLAY; ChangeState checks it for exactly 2 when deciding whether to
	/// show the rate-us prompt.
	/// </summary>
	private int RateUsCount = 0;
	
	/// <summary>
	/// Print forwards messages to the Unity console only when this is ON.
	/// </summary>
	public GameDebug gameLog;

	public enum GA_EVENTS_STATES
	{
		SPLASH,
		LEVEL_START,
		LEVEL_START_ELIMINATION_MODE,
		LEVEL_START_DOUBLEBET_MODE,
		LEVEL_COMPLETE,
		LEVEL_COMPLETE_ELIMINATION_MODE,
		LEVEL_COMPLETE_DOUBLEBET_MODE,
		LEVEL_FAIL,
		LEVEL_FAIL_ELIMINATION_MODE,
		LEVEL_FAIL_DOUBLEBET_MODE	
	}

	// Functions
	public override void Awake()
	{
		// Saved data is loaded in Awake so it is in place before any Start method reads it.
		UserPrefs.Load();
	}

	void Start()
	{
		GA_EVENTS(GA_EVENTS_STATES.SPLASH);
	}

	public GameState GetCurrentGameState()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState()
	{
		return previousGameState;
	}

	public SoundState GetSoundState()
	{
		return currentSoundState;
	}

	private void SetGameState(GameState state) 
	{
		// The previous state must be copied before the current one is overwritten.
		previousGameState = currentGameState;
		currentGameState = state;
	}

	private void  SetSoundState(SoundState state) 
	{
		currentSoundState = state;
	}

	void InstRateUs()
	{
		Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
	}
	
	
	/* Changes the menu as the user interacts with the buttons.
	 * 
	 * @param object state for calling the menu to a specific state.
	 * 
	 */
	public void ChangeState(GameState state) 
	{
		SetGameState(state);

		// Example: after two GAMEPLAY entries the count is 2, and the next MAINMENU change with
		// isRatesUS false resets it to 0 and shows the prompt one second later. Invoke finds
		// InstRateUs by its name string, so renaming that method breaks the prompt.
		if (RateUsCount == 2)
		{		
			if (state == GameState.MAINMENU && !UserPrefs.isRatesUS)
			{
				RateUsCount = 0;
				Invoke("InstRateUs", 1f);
			}
		}

		// The menu switches before the state-specific ads and analytics below.
		SubMenuManager.Instance.SwitchMenu (state);
		
		switch(currentGameState) 
		{
			case GameState.MODESELECTION:
				SingeltonBase<AdsManager>.Instance.DisplayAd();
				break;

		case GameState.MAINMENU:
			if (GameManager.Instance.GetPreviousGameState () == GameState.PLAYERSELECTIONMENU || GameManager.Instance.GetPreviousGameState() == GameState.PAUSEMENU || 
			    gameLaunch || GameManager.Instance.GetPreviousGameState() == GameState.GAMEPLAY) 
			{
				gameLaunch = false;
			}
			break;
			
		case GameState.GAMEPLAY:
			// This increment feeds the rate-us check at the top of a later ChangeState call.
			RateUsCount++;
			GAManager.Instance.LogDesignEvent("PlayArea:Start");
			SingeltonBase<AdsManager>.Instance.DisplayAd();

			break;
		}
	}
	
	/*
   * Changes the sound as the user interacts with the buttons.
   * 
   * @param object state for calling the menu to a specific state.
   * 
   */
	public void ChangeState(SoundState soundState) 
	{
		SetSoundState(soundState);
		// The sound state is stored first, so it is already set when PlaySound runs.
		SoundManager.Instance.PlaySound();
	}

	public void ChangeState(SoundState soundState, GameState gameState)
	{
		// The sound is handled before the game state changes.
		ChangeState (soundState);
		ChangeState (gameState);
	}

	
	public void AddCoins(int coins)
	{
		UserPrefs.totalCoins += coins;
		UserPrefs.Save ();
	}
	
	public void SubtractCoins(int coins)
	{
		// This subtracts whatever amount it is given and saves, so callers must check the balance
		// themselves.
		UserPrefs.totalCoins -= coins;
		UserPrefs.Save ();
	}
	
	public void PurchaseProductResult(string package, bool result, string purchaseData, string signature)
	{
		// Analytics are logged for both successful and failed purchases, before any state changes.
		LogGAEvent (package, result, purchaseData, signature);
		LogResourceEvent (package);

		if(result == true)
		{
			// Every successful purchase sets this, not just the two product IDs below.
			UserPrefs.isIgnoreAds = true;
			SoundManager.Instance.PlaySound ();
			// Only these two product IDs unlock every player and set the purchased and restored
			// flags before a single save. For other products this method does not save the ad
			// flag.
			if(package == "com.brilaro.horse.racing.derby2016.package1" || package == "com.brilaro.horse.racing.derby2016.package2")
			{
				for(int i = 0; i < UserPrefs.playerUnlockArray.Length; i++)
				{
					UserPrefs.playerUnlockArray[i] =true;
				}
				
				if(UserPrefs.hasPurchased == false)
				{
					UserPrefs.hasPurchased = true;
				}
				
				if(UserPrefs.hasRestored == false)
				{
					UserPrefs.hasRestored = true;
				}
				
				UserPrefs.Save();
			}

			// MenuManager is told about successful purchases only.
			MenuManager.Instance.PurchaseProductResult(package, result);
		}
	}

	void LogGAEvent(string package, bool result, string purchaseData, string signature)
	{
		// A success is logged as a business event that carries the receipt data and signature, and
		// a failure as a design event.
		if (result == true) 
		{
			GAManager.Instance.LogBusinessEvent (GetPackagePrice(package), "Cash", "Cash", purchaseData, signature);
		} 
		else 
		{
			GAManager.Instance.LogDesignEvent ("Store:IAP:Fail:" + GetPackagePrice (package));	
		}
	}

	void LogResourceEvent(string packageID)
	{
		int gemAmount = 0; 
		int cashAmount = 0;
	}

	int GetPackagePrice(string package)
	{
		int price = 0;
		
		return price; 
	}

	public void AddTime(float time)
	{
		// Sends to the first active object tagged Thumb. With RequireReceiver, Unity logs an error
		// if no component on it has an AddTime method.
		GameObject.FindWithTag("Thumb").SendMessage("AddTime", time, SendMessageOptions.RequireReceiver);
	}

	public void ShowTime(int price)
	{
		// Same pattern as AddTime, passing the integer to ScaledTimerText on the object tagged
		// TimerText.
		GameObject.FindWithTag("TimerText").SendMessage("ScaledTimerText", price, SendMessageOptions.RequireReceiver);
	}


	public void Print(string text, DebugType type)
	{
		if(gameLog.Equals(GameDebug.ON))
		{
			switch (type) 
			{
			case DebugType.LOG:
				Debug.Log(text);
				break;
			case DebugType.ERROR:
				Debug.LogError(text);
				break;
			case DebugType.WARNING:
				Debug.LogWarning(text);
				break;
			}
		}
	}

	public void SlotMachineEffect(int score, RectTransform[] images)
	{
		// The score is split into single digits, so 305 becomes {3,0,5}. The score must be
		// non-negative, because a minus sign would not parse as a digit.
		string coinNumber = "" + score;
		char[] coinSplit = coinNumber.ToCharArray();
		int[] slotMachineNumber = new int[coinSplit.Length];
		for(int i = 0; i < coinSplit.Length; i++)
		{
			slotMachineNumber[i] = int.Parse("" + coinSplit[i]);
		}

		// Stops every coroutine on this component, so earlier reel animations do not fight the new
		// ones.
		StopAllCoroutines();
		int imageArrayPosition = 0;
		// Digits are read from last to first, so images[0] shows the ones digit. For 305 that
		// gives images[0]=5, images[1]=0 and images[2]=3. images needs at least as many entries as
		// the score has digits.
		for (int i = slotMachineNumber.Length-1; i >= 0; i--) 
		{
			StartCoroutine(SlotMachineCoroutine(images[imageArrayPosition], slotMachineNumber[i]));
			imageArrayPosition++;
		}
	}

	/// <summary>
	/// The vertical distance, in anchored units, between neighbouring digits on a reel.
	/// </summary>
	float changeFactor = 39f;
	private IEnumerator SlotMachineCoroutine(RectTransform image, int number)
	{
		int currentNumber = GetCurrentNumber(image);
		// Example: a reel showing 2 with target 7 moves 39*5 = 195 units from its current y.
		float yposition = changeFactor * ChangeFactorDecision(currentNumber, number);
		yposition = image.anchoredPosition.y + yposition;

		// Every 0.01 s the reel moves a deltaTime fraction of the remaining gap. Once it is within
		// 0.5 units, it snaps exactly to the target.
		while (Mathf.Abs(image.anchoredPosition.y - yposition) > 0.5f) 
		{
			yield return new WaitForSeconds(0.01f);
			image.anchoredPosition = Vector2.Lerp(image.anchoredPosition, new Vector2(image.anchoredPosition.x, yposition), Time.deltaTime);
		}
		image.anchoredPosition = new Vector2(image.anchoredPosition.x, yposition);
	}

	int GetCurrentNumber(RectTransform image)
	{
		// Each row holds the exclusive lower and upper y bounds for the digit equal to its index.
		// A y on a boundary or outside every range is read as 0.
		for(int i = 0; i < Constants.slotMachinePositionValues.GetLongLength(0); i++)
		{
			if(image.anchoredPosition.y > Constants.slotMachinePositionValues[i, 0])
			{
				if(image.anchoredPosition.y < Constants.slotMachinePositionValues[i, 1])
				{
					return i;
				}
			}
		}
		return 0;
	}


	// Returns a negative value if the current number is greater than the new number, a positive value
	// if the new number is greater, and zero if both are the same.
	int ChangeFactorDecision(int currentNumber, int newNumber)
	{
		return newNumber - currentNumber;
	}

	public void GA_EVENTS(GA_EVENTS_STATES state)
	{
		string currentLevel = "";
		switch (state) 
		{
			case GA_EVENTS_STATES.SPLASH:
				GAManager.Instance.LogDesignEvent("GameLaunch:Splash");
				break;
			case GA_EVENTS_STATES.LEVEL_START:
				// The stored level is zero-based but is reported one-based, so level 0 is sent as
				// "1".
				currentLevel = "" + (UserPrefs.currentLevel + 1);
			    SingeltonBase<GAManager>.Instance.LogProgressionEvent (GAProgressionStatus.Start, "Speedy Pony Racing Game", "Speedy Pony Racing Game", currentLevel, 0);
				break;
			case GA_EVENTS_STATES.LEVEL_COMPLETE:
				currentLevel = "" + (UserPrefs.currentLevel + 1);
				// Completion reports the level reward constant as the score, while start and fail
				// report 0.
				SingeltonBase<GAManager>.Instance.LogProgressionEvent (GAProgressionStatus.Complete, "Speedy Pony Racing Game", "Speedy Pony Racing Game", currentLevel, Constants.LEVEL_COMPLETE_REWARD);
				break;
			case GA_EVENTS_STATES.LEVEL_FAIL:
				currentLevel = "" + (UserPrefs.currentLevel + 1);
				SingeltonBase<GAManager>.Instance.LogProgressionEvent (GAProgressionStatus.Fail, "Speedy Pony Racing Game", "Speedy Pony Racing Game", currentLevel, 0);
				break;
			case GA_EVENTS_STATES.LEVEL_START_DOUBLEBET_MODE:
			// Mode-specific events are plain design events with no level number attached.
			SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelStart:DoubleBetMode");
				break;
			case GA_EVENTS_STATES.LEVEL_START_ELIMINATION_MODE:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelStart:EliminationMode");
				break;
			case GA_EVENTS_STATES.LEVEL_COMPLETE_DOUBLEBET_MODE:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelComplete:DoubleBetMode");
				break;
			case GA_EVENTS_STATES.LEVEL_COMPLETE_ELIMINATION_MODE:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelComplete:EliminationMode");
				break;
			case GA_EVENTS_STATES.LEVEL_FAIL_DOUBLEBET_MODE:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelFail:DoubleBetMode");
				break;
			case GA_EVENTS_STATES.LEVEL_FAIL_ELIMINATION_MODE:
			SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelFail:EliminationMode");
				break;
		}
	}
}
