/*
 * Lowers Unity's background loading thread priority as soon as the object starts.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{
	private AsyncOperation async;

	private IEnumerator Start()
	{
		Application.backgroundLoadingPriority = ThreadPriority.Low;

		yield return async;
	}
}
