using UnityEngine;

/// <summary>
/// Orbits the main camera on an ellipse unless mouse button 0 is held.
/// </summary>
public class MoveCamDebug : MonoBehaviour {
	float i = 0;
	Transform tr;
	bool pressed = false;
	// Use this for initialization
	void Start () {
		tr = Camera.main.transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) pressed = true;
		if (Input.GetMouseButtonUp(0)) pressed = false;
	
		if (!pressed)
		{
		// The angle grows 0.5 per second, so one loop takes about 12.6 seconds.
		i+=0.5f*Time.deltaTime;
		tr.position = new Vector3(-1074 * Mathf.Cos(i), -50 * Mathf.Sin(i), -500);
		}
	}
}
