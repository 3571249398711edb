using UnityEngine;

public class testOne : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Logs the start time to compare the order of Start calls with testTwo.
		Debug.Log("one =" + Time.time);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
