/*
 * Launches two sticks in random directions on start by setting their rigidbody velocity and spin.
 */
using UnityEngine;

public class DinamitePack : MonoBehaviour {
	
	public GameObject dinamite1;
	public GameObject dinamite2;

	// Use this for initialization
	void Start () 
	{
		// The first always gets an upward Y from 700 up to 1100, while the second's Y spans -1000
		// to 1000, so it can also go down.
		dinamite1.rigidbody.velocity = new Vector3(Random.Range(-1000, 1000), Random.Range(700, 1100), 0f);
		dinamite1.rigidbody.angularVelocity = new Vector3(0f, 0f, Random.Range(-50, 50));
		dinamite2.rigidbody.velocity = new Vector3(Random.Range(-1000, 1000), Random.Range(-1000, 1000), 0f);
		dinamite2.rigidbody.angularVelocity = new Vector3(0f, 0f, Random.Range(-50, 50));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
