using UnityEngine;

public class LevelCompleteFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<CanvasGroup>().alpha = 0.078f;
	}
	
	// Update is called once per frame
	void Update () {
		if(GetComponent<CanvasGroup>().alpha < 1.0f)
		{
			// Alpha grows by 2.5 times itself per second, so it rises exponentially and must start
			// above zero.
			GetComponent<CanvasGroup>().alpha += GetComponent<CanvasGroup>().alpha * Time.deltaTime * 2.5f;
		}
		else
		{
			Destroy(GameObject.FindWithTag("LevelComplete"));
		}
	}
}
