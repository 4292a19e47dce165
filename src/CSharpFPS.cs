using UnityEngine;

public class CSharpFPS : MonoBehaviour {
	public float updateInterval = 0.5F;
	private float accum = 0; // FPS accumulated over the interval
	private float frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
    private UnityEngine.UI.Text fps;
	void Start() {
		fps = GetComponent<UnityEngine.UI.Text>();
		if( !fps  ) {
			print("FramesPerSecond needs a GUIText component!");
			return;
		}
        Application.targetFrameRate = 60;
        timeleft = updateInterval;
	}

	void Update() {
		timeleft -= Time.deltaTime;
		// This averages per-frame rates. At a steady 60 fps, a 0.5 s interval sums 30 frames of
		// 60, giving 60.00. A timeScale of 0 reads as 0.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 ) {
			fps.text = "FPS = " +  (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
