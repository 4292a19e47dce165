/*
 * Runs the end of a level in timed stages. LevelComplete and LevelFail only schedule work with
 * Invoke. The delayed methods stop the run effect and movement sounds, clear the gameplay state,
 * play a win or lose animation and set state. Two seconds later for a win, or one second later for
 * a loss, isLevelCompletion is raised. Update handles the flag on its next frame by logging the
 * result for the mode and switching the GameManager state or showing the rate prompt.
 */
using UnityEngine;
using System;

public class GameOverManager : MonoBehaviour
{


		enum LevelState
		{
				LEVELCOMPLETE,
				LEVELFAIL
		}

		/// <summary>
		/// Raised by setIsLevelCompletion and cleared at once in Update, so each raise is handled
		/// in exactly one frame.
		/// </summary>
		bool isLevelCompletion = false;
		LevelState state;
	
		// Use this for initialization
		void Start ()
		{
	
		}
	
		void Update ()
		{

				if (isLevelCompletion) {
						isLevelCompletion = false;
						StartCoroutine (SingletonForScripts<References>.Instance._playerController.StopPlayerOnLevelComplete ());
						if (Variables.currentModeType.Equals (Variables.ModeType.DoubleBetMode)) {
								// In double-bet mode, a time one day after the level ends is
								// saved, whether the level was won or lost.
								UserPrefs.doubleBetModeTime = DateTime.Now.AddDays (1).ToString ();
								UserPrefs.Save ();
						}
						if (state == LevelState.LEVELCOMPLETE) {
								// The mode's variants follow LEVEL_COMPLETE and LEVEL_FAIL in the order of ModeType.
								SingeltonBase<GameManager>.Instance.GA_EVENTS (GameManager.GA_EVENTS_STATES.LEVEL_COMPLETE + (int)Variables.currentModeType);
								Variables.rateCount++;

								// Counts completions across levels. The third one while not yet
								// rated shows the prompt and resets the count, and in that case
								// the GameManager is not switched to LEVELCOMPLETE here.
								if (Variables.rateCount >= 3 && !UserPrefs.isRatesUS) {
										Instantiate (Resources.Load ("uGUIMenus/RateUsConfirmation"));
										Variables.rateCount = 0;
								} else {
										SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
								}
						} else if (state == LevelState.LEVELFAIL) {
								SingeltonBase<GameManager>.Instance.GA_EVENTS (GameManager.GA_EVENTS_STATES.LEVEL_FAIL + (int)Variables.currentModeType);
								SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELFAIL, GameManager.GameState.LEVELFAIL);
						}
				}

		}
	
		public void LevelComplete ()
		{
				// Three seconds here plus two in LevelCompleteWait give five seconds before Update
				// reacts.
				Invoke ("LevelCompleteWait", 3.0f);
		}

		void LevelCompleteWait ()
		{
				SingletonForScripts <References>.Instance._playerEffectsController.isLevelFinished = true;
				WinAnimation ();
				SingletonForScripts<References>.Instance._playerEffectsController.stopRunEffect ();
				SingeltonBase<SoundManager>.Instance.StopMovementSounds ();
				SingletonForScripts<References>.Instance._gameplayManager.SetGameplayState (GameplayManager.GAMEPLAY_STATES.NONE);
				state = LevelState.LEVELCOMPLETE;
				Invoke ("setIsLevelCompletion", 2f);
		}

		public void LevelFail ()
		{
				Invoke ("LevelFailInvoke", 1.5f);
		}

		
		void LevelFailInvoke ()
		{
				// The loss goes ahead only if the game is still in GAMEPLAY when the delay ends.
				// Otherwise nothing more is scheduled and the flag is never raised.
				if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
						SingletonForScripts <References>.Instance._playerEffectsController.isLevelFinished = true;
						SingletonForScripts<References>.Instance._playerEffectsController.stopRunEffect ();
						SingeltonBase<SoundManager>.Instance.StopMovementSounds ();
						SingletonForScripts<References>.Instance._gameplayManager.SetGameplayState (GameplayManager.GAMEPLAY_STATES.NONE);
						LooseAnimation ();
						
						Invoke ("LevelFailWait", 1.0f);
						
				}
				
				

		}
	
		void LooseAnimation ()
		{
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELENDNEIGH);
						SingletonForScripts <References>.Instance._player.GetComponent <Animator> ().SetTrigger ("Lose");
		}

		void WinAnimation ()
		{
						SingletonForScripts <References>.Instance._player.GetComponent <Animator> ().SetTrigger ("Win");
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELENDNEIGH);
		}
	
		void LevelFailWait ()
		{
				setIsLevelCompletion ();
				state = LevelState.LEVELFAIL;

		}

		void setIsLevelCompletion ()
		{

				isLevelCompletion = true;
				Time.timeScale = 1;
		}
}
