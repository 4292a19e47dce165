/*
 * Scene-wide singleton holding the player, managers, camera and HUD pieces. ReferencesAwake must
 * run before Update, which reads the _gameplayManager it fills, and Update shows the player's
 * speed only during the race state. WrongWayTriggerSystem and MapSystem collect a parent's
 * children and keep only the one for the current mode's level. GetAINPCScrollBar hands out AI
 * progress bars in order, and SlotMachineEffect rolls digit images to show a score.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class References :SingletonForScripts<References>
{

    [ReadOnly] [Header("All Green Fields are Readonly")]
    public GameObject _player;

    [ReadOnly]
    public PlayerController _playerController;
    [ReadOnly]
    public PlayerEffectsController _playerEffectsController;
    [ReadOnly]
    public EventHandlerHUD _EventHandlerHUD;
    [ReadOnly]
    public PreviewManager _PreviewManager;
    [ReadOnly]
    public PlayerSpawnManager _playerSpawnManager;
    [ReadOnly]
    public GameObject _manager;
    [ReadOnly]
    public GameplayManager _gameplayManager;



    [ReadOnly]
    public Transform MainCamera;

    [ReadOnly]
    public int Lap;

	[HideInInspector] public GameObject[] AllNPCRefernces;
	public Transform[] MapPointsParent;
	public Transform[] wrongWayTriggers;
	public GameObject fake_Loading_Reference;
	public GameObject player_Preview_HUD;
	public GameObject levelCompleteEffect, levelFailEffect;
	public GameObject levelCompletePopupEffect, levelFailPopupEffect;
	public GameObject jumpSucessEffect;
    public Image FadeEffectImage;
	public Image WrongWayImage;
	public Image PerfectJumpImage;
    // Minimap related things
	public Transform MapPointsMainParent;
	public Transform wrongWayTriggerParent;
	public Scrollbar PlayerDistancebar;
    public Scrollbar[] AIHorsesbar;
	public GameObject LevelSucessfullEffect;
	public CanvasGroup HudCanvas;
	public int numberOfPerfectJumps;
	public Text CurrentSpeed;
	private int speedFactor;

	public RectTransform pushButton, easyButton;
	public RectTransform[] UIButtons;
	private int ScrollbarCount;
	int speed;
	public void ReferencesAwake()
    {
        _manager = GameObject.FindWithTag("Manager");

        _gameplayManager = _manager.GetComponent<GameplayManager>();

		_PreviewManager = _manager.GetComponentInChildren<PreviewManager>();
		_playerSpawnManager = _manager.GetComponent<PlayerSpawnManager>();

		_EventHandlerHUD = GameObject.FindWithTag("Hud").GetComponent<EventHandlerHUD>();

		MainCamera = Camera.main.transform;
		// Only EliminationMode sets Lap here; other modes keep the serialized value.
		if (Variables.currentModeType == Variables.ModeType.EliminationMode) {
			Lap = 1;
		}
		WrongWayImage.enabled = false;
		numberOfPerfectJumps = 0;
		ScrollbarCount = -1;
		// Multiplier for the speed label: the selected player's speed stat plus stamina stat.
		speedFactor = UserPrefs.playerSpeed [UserPrefs.playerID] + UserPrefs.playerStamina [UserPrefs.playerID];

		// A zero-duration cross fade to alpha 0 hides the fade image at once.
		SingletonForScripts<References>.Instance.FadeEffectImage.CrossFadeAlpha (0.0f, 0.0f, true);
	}
	/// <summary>
	/// Anchored distance a digit strip moves for each one-digit change in SlotMachineCoroutine.
	/// </summary>
	private float changeFactor = 39.0f; 
	/// <summary>
	/// Builds a new array of Parent's direct children in sibling order; the array passed in is
	/// replaced, not read.
	/// </summary>
	public Transform[] GetPath(Transform Parent , Transform [] childs)
	{
		childs = new Transform[Parent.childCount];
		for (int i = 0; i < Parent.childCount; i++) {
			childs [i] = Parent.GetChild (i);
		}
		return childs;
	}
    /// <summary>
    /// Each call activates and returns the next bar; ScrollbarCount starts at -1 in
    /// ReferencesAwake, so the first call gives index 0.
    /// </summary>
    public Scrollbar GetAINPCScrollBar()
    {
        ScrollbarCount = ScrollbarCount + 1;
        AIHorsesbar[ScrollbarCount].gameObject.SetActive(true);
        return AIHorsesbar[ScrollbarCount];
    }

    void Update()
    {
        if (!_gameplayManager.CURRENT_GAMEPLAYSTATE.Equals(GameplayManager.GAMEPLAY_STATES.RACE_STATE))
            return;

        speed =(int) Mathf.Round(_playerController.translateSpeed);    
        if(CurrentSpeed != null)
		    CurrentSpeed.text = (speed * speedFactor * 0.3f).ToString()+" Km/h";		
    }

	/// <summary>
	/// Keeps the child whose index matches the active level: UserPrefs.currentLevel in NormalMode,
	/// 24 in EliminationMode, and the LevelsDataManager index in DoubleBetMode. All other children
	/// are destroyed, and any other mode leaves every trigger in place.
	/// </summary>
	public void WrongWayTriggerSystem()
	{
		 
		wrongWayTriggers = GetPath(wrongWayTriggerParent , wrongWayTriggers);
		if (Variables.currentModeType == Variables.ModeType.NormalMode) {
			for (int i = 0; i < wrongWayTriggers.Length; i++) {
				if (i == UserPrefs.currentLevel) { 
					
					wrongWayTriggers [i].gameObject.SetActive (true);
				} else {
					Destroy (wrongWayTriggers [i].gameObject);
				}
			}
		} else if (Variables.currentModeType == Variables.ModeType.EliminationMode) {
			for (int i = 0; i < wrongWayTriggers.Length; i++) {

				if (i == 24) {
					wrongWayTriggers [i].gameObject.SetActive (true);
				} else {
					Destroy (wrongWayTriggers [i].gameObject);
				}
			}
		}
        else if (Variables.currentModeType == Variables.ModeType.DoubleBetMode)
        {
            for (int i = 0; i < wrongWayTriggers.Length; i++)
            {
                if (i == SingletonForScripts<LevelsDataManager>.Instance.doubleBetModeLevelIndex)
                {
                    wrongWayTriggers[i].gameObject.SetActive(true);
                }
                else
                {
                    Destroy(wrongWayTriggers[i].gameObject);
                }
            }
        }
	}
	/// <summary>
	/// Applies the same per-mode selection as WrongWayTriggerSystem to the minimap point groups.
	/// </summary>
	public void MapSystem()
	{
		MapPointsParent = GetPath(MapPointsMainParent , MapPointsParent );
		if (Variables.currentModeType == Variables.ModeType.NormalMode) {
			for (int i = 0; i < MapPointsParent.Length; i++) {
				if (i == UserPrefs.currentLevel) { 
					MapPointsParent [i].gameObject.SetActive (true);
				} else {
					Destroy (MapPointsParent [i].gameObject);
				}
			}
		}  else if (Variables.currentModeType == Variables.ModeType.EliminationMode) {
			for (int i = 0; i < MapPointsParent.Length; i++) {
				if (i == 24) {
					MapPointsParent [i].gameObject.SetActive (true);
				} else {
					Destroy (MapPointsParent [i].gameObject);
				}
			}
		}
        else if (Variables.currentModeType == Variables.ModeType.DoubleBetMode)
        {
            for (int i = 0; i < MapPointsParent.Length; i++)
            {
                if (i == SingletonForScripts<LevelsDataManager>.Instance.doubleBetModeLevelIndex)
                {
                    MapPointsParent[i].gameObject.SetActive(true);
                }
                else
                {
                    Destroy(MapPointsParent[i].gameObject);
                }
            }
        }
	}


    /// <summary>
    /// Splits score into decimal digits and rolls one image per digit, ones digit first, so images
    /// needs at least one entry per digit. Example: 305 gives images[0] the digit 5, images[1] the
    /// digit 0 and images[2] the digit 3. StopAllCoroutines cancels any roll still running on this
    /// component.
    /// </summary>
    public void SlotMachineEffect(int score, RectTransform[] images)
    {
        char[] charArray = ("" + score).ToCharArray();

        int[] scoreArray = new int[charArray.Length];

        for (int i = 0; i < charArray.Length; i++)
        {
            scoreArray[i] = int.Parse("" + charArray[i]);
        }

        StopAllCoroutines();
        int j = 0;
        for (int i = scoreArray.Length -1; i >= 0; i--)
        {
            StartCoroutine(SlotMachineCoroutine(images[j], scoreArray[i]));
            j++;
        }
    }

    /// <summary>
    /// Example: going from digit 2 to 7 sets the target 5 times 39, that is 195 units above the
    /// current y. Each step waits 0.01 s and lerps by deltaTime until within 0.5 units, then snaps
    /// to the target.
    /// </summary>
    IEnumerator SlotMachineCoroutine(RectTransform image,int number)
    {
        int currentNumber = GetCurrentNumber(image);
        float yposition = changeFactor * ChangeFactorDecision(currentNumber, number);

        yposition = image.anchoredPosition.y + yposition;
        while (Mathf.Abs(image.anchoredPosition.y - yposition) > 0.5f)
        {
            yield return new WaitForSeconds(0.01f);
            image.anchoredPosition = Vector2.Lerp(image.anchoredPosition, new Vector2(image.anchoredPosition.x, yposition), Time.deltaTime);
        }
        image.anchoredPosition = new Vector2(image.anchoredPosition.x, yposition);
    }

    /// <summary>
    /// Returns the first row whose open range between column 0 and column 1 holds the image's y, so
    /// the row index is the digit shown; returns 0 if no row matches.
    /// </summary>
    int GetCurrentNumber(RectTransform image)
    {
        for (int i = 0; i < Constants.slotMachinePositionValues.GetLongLength(0); i++)
        { 
                if (image.anchoredPosition.y > Constants.slotMachinePositionValues[i, 0])
                {
                    if (image.anchoredPosition.y < Constants.slotMachinePositionValues[i, 1])
                        return i;
                }
        }
        return 0;
    }

    /// <summary>
    /// The difference is signed, so a lower new digit moves the strip down.
    /// </summary>
    int ChangeFactorDecision(int currentNumber,int newNumber)
    {
        return (newNumber - currentNumber);
    }
}
