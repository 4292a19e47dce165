/*
 * Pulses the assigned Image forever from Start, fading its alpha up over one second and then down
 * over one second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ImageFader : MonoBehaviour {
	public Image img;
	// Use this for initialization
	void Start () {
		StartCoroutine(Fade());
	}

	IEnumerator Fade()
	{
		while(true)
		{
			img.CrossFadeAlpha(1.0f,1.0f,false);
			yield return new WaitForSeconds(1.0f);
			img.CrossFadeAlpha(0.0f,1.0f,false);
			yield return new WaitForSeconds(1.0f);
		}
	}
}
