/*
 * Drives a full-screen overlay image that fades in and back out on request, then hides again.
 * Start hides it; FadeIn starts a chain of string-named Invoke calls to FadeOut and then Disable,
 * so renaming either method breaks the chain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FaddingMenu : MonoBehaviour
{
    public GameObject FadingImage;

    // Use this for initialization
    private void Start()
    {
        FadingImage.GetComponent<Image>().enabled = true;
        FadingImage.GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
        FadingImage.SetActive(false);


    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void FadeIn()
    {
        FadingImage.SetActive(true);
        FadingImage.GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
        FadingImage.GetComponent<Image>().CrossFadeAlpha(1.0f, 0.5f, true);
        // The image is opaque at 0.5s and is held until the fade-out starts at 1.1s.
        Invoke("FadeOut", 1.1f);

    }

    void FadeOut()
    {
        FadingImage.GetComponent<Image>().CrossFadeAlpha(0.0f, 0.5f, true);
        Invoke("Disable", 0.6f);
    }

    void Disable()
    {
        FadingImage.SetActive(false);
    }

}
