/*
 * Shows a frame-rate label. It is recomputed whenever more than 0.1 seconds pass, as frames
 * counted divided by the time elapsed.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

	private float fps;
	private float lastTime = 0;
	int frames = 0;
	float updateInterval = 0.1f;

	void Start() {
		lastTime = Time.time;
		Application.targetFrameRate = 120;
	}

	void OnGUI() {
		GUI.Label(new Rect(20,10,100,20),fps.ToString());
	}
	
	void Update () {
		++frames;
		float time = Time.time;
		if (time > lastTime + updateInterval) {
			// For example, 12 frames over 0.104 seconds gives about 115.
			fps = frames / (time - lastTime);
			frames = 0;
			lastTime = time;
		}
	}
}
