/*
 * Handles colliders entering this trigger: ones tagged AINPC are ignored, while a Player-tagged
 * rigidbody is set to idle and has any PlayerAIController removed.
 */
using UnityEngine;

public class CompetitorStable : MonoBehaviour
{
	private void OnTriggerEnter(Collider collide)
	{
		if (collide.CompareTag("AINPC"))
		{
		}
		else if (collide.attachedRigidbody.gameObject.CompareTag("Player"))
		{
			SingletonForScripts<References>.Instance._playerController.playerAnimation.IdleAnimation();
			// The gameplay state switches to fading only while the preview's skip button is
			// active.
			if (SingletonForScripts<References>.Instance._PreviewManager.ButtonSkip.gameObject.activeSelf)
			{
				SingletonForScripts<References>.Instance._gameplayManager.SetGameplayState(GameplayManager.GAMEPLAY_STATES.FADING_STATE);
			}
			if (collide.attachedRigidbody.GetComponent<PlayerAIController>())
			{
				Object.Destroy(collide.attachedRigidbody.GetComponent<PlayerAIController>());
			}
		}
	}
}
