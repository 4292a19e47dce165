using UnityEngine;

// Will enable this script if sytem memory is less than 1.5 GB
public class LowGraphics : MonoBehaviour {

	// Use this for initialization
	public void Awake()
	{
		// systemMemorySize is reported in megabytes.
		if(SystemInfo.systemMemorySize < 1600)
			LowGraphicsQuality();
	}

	private void LowGraphicsQuality()
	{
		// Only objects whose name contains "light" or "Light" are changed, and they must carry a
		// Light component.
		if(name.Contains("light") || name.Contains("Light"))
		gameObject.GetComponent<Light>().shadows = LightShadows.None;
	}
}
