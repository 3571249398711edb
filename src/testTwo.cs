using UnityEngine;

public class testTwo : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Logs the start time to compare the order of Start calls with testOne.
		Debug.Log("two =" + Time.time);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
