/*
 * Shows this object's image on wake, fades it out over one second after 0.3s, then deactivates the
 * object.
 */
using UnityEngine;

public class FakeSplashMainMenu : MonoBehaviour
{
	private void Awake()
	{
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		Invoke("FadeIt", 0.3f);

	}
	void FadeIt()
	{
		GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0.0f, 1.0f, true);
        Invoke("DisbaleIt", 1.01f);
	}
	void DisbaleIt()
	{
		gameObject.SetActive(false);
	}

    private void Update()
    {

    }
}
