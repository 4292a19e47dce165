using UnityEngine;
using System.Collections;

public class ScreenShot : MonoBehaviour {
	int count;
	// Update is called once per frame
	void Update () {
		// Each press of K writes a new numbered PNG. count restarts at zero with each new
		// instance, so earlier files get overwritten.
		if(Input.GetKeyDown("k"))
		{
			  StartCoroutine(ScreenshotEncode());
		}
	}

	IEnumerator ScreenshotEncode() {
		// wait for graphics to render
		yield return new WaitForEndOfFrame();
		
		// create a texture to pass to encoding
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		
		// put buffer into texture
		texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
		texture.Apply();
		
		// split the process up--ReadPixels() and the GetPixels() call inside of the encoder are both pretty heavy
		yield return 0;
		
		byte[] bytes = texture.EncodeToPNG();
		System.IO.Directory.CreateDirectory(Application.dataPath + "/Desktop");

 		System.IO.File.WriteAllBytes(  
                    Application.dataPath + "/Desktop/testscreen-"+count+".png", bytes);  

		count++;
		// Texture2D is a native asset that garbage collection does not free, so it is destroyed
		// here.
		Destroy(texture);
	}
}
