/*
 * Fades arrays of UI texts and images toward a target alpha, switches buttons on or off alongside
 * them, and pulses one image in and then out. FadeInAndOut starts the fade-in and leaves the
 * fade-out and deactivation to the FadeOut coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FadeInOut : SingeltonBase<FadeInOut>
{
	public void CrossFade(Text[] text, float alpha, float time)
	{
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] != null)
			{
				// The final true makes the fade ignore Time.timeScale, so it still runs when the
				// time scale is zero.
				text[i].CrossFadeAlpha(alpha, time, true);
			}
		}
	}

	public void CrossFade(Image[] Images, float alpha, float time)
	{
		for (int i = 0; i < Images.Length; i++)
		{
			Images[i].CrossFadeAlpha(alpha, time, true);
		}
	}

	/// <summary>
	/// Buttons are not faded: interactable and enabled both follow value, and null entries are
	/// skipped.
	/// </summary>
	public void CrossFade(Button[] buttons, float time, bool value)
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i] != null)
			{
				buttons[i].interactable = value;
				buttons[i].enabled = value;
			}
		}
	}

	public void CrossFade(Text[] text, Image[] Images, float alpha, float time)
	{
		for (int i = 0; i < Images.Length; i++)
		{
			if (Images[i] != null)
			{
				Images[i].CrossFadeAlpha(alpha, time, true);
			}
		}
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] != null)
			{
				text[i].CrossFadeAlpha(alpha, time, true);
			}
		}
	}

	public void CrossFade(Text[] text, Image[] images, Button[] buttons, float alpha, float time, bool value)
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i] != null)
			{
				buttons[i].interactable = value;
				buttons[i].enabled = value;
			}
		}
		for (int i = 0; i < images.Length; i++)
		{
			images[i].CrossFadeAlpha(alpha, time, true);
		}
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] != null)
			{
				text[i].CrossFadeAlpha(alpha, time, true);
			}
		}
	}

	public void FadeInAndOut(GameObject image, float fadeTime)
	{
		if (!image.GetComponent<Image>())
		{
			Debug.LogError("No Image Attached to Gameobject");
			return;
		}
		image.SetActive(true);
		// A zero-duration fade to 0 makes the image transparent at once, so the fade-in always
		// starts from invisible.
		image.GetComponent<Image>().CrossFadeAlpha(0f, 0f, true);
		image.GetComponent<Image>().CrossFadeAlpha(1f, fadeTime / 2f, true);
		StartCoroutine(FadeOut(image, fadeTime));
	}

	public IEnumerator FadeOut(GameObject image, float fadeTime)
	{
		// For fadeTime 2, the image fades in over 1 second, fades out over the next second, and is
		// deactivated at 2 seconds.
		yield return new WaitForSeconds(fadeTime / 2f);
		image.GetComponent<Image>().CrossFadeAlpha(0f, fadeTime / 2f, true);
		yield return new WaitForSeconds(fadeTime / 2f);
		image.SetActive(false);
	}

	public new void StopAllCoroutines()
	{
		base.StopAllCoroutines();
	}
}
