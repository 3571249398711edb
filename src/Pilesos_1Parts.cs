using UnityEngine;

/// <summary>
/// Runs the base init on Start, which publishes _monetPoint.
/// </summary>
public class Pilesos_1Parts : Pilesos
{
	// Use this for initialization
	void Start () {
		init();
	}

	// Update is called once per frame
	void Update () {
	}
}
