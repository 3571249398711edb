/*
 * Throws a spawned object upward with random force, sideways speed, spin and scale (80 to 100
 * percent). It destroys the object once it falls below the object tagged lineY, which must exist.
 */
using UnityEngine;

public class mini_item : MonoBehaviour
{

	private float height;
	private float flyDuraction;
	private GameObject lineY;

	// Use this for initialization
	void Start ()
	{
		gameObject.rigidbody.AddForce(Vector3.up * UnityEngine.Random.Range(9.5f, 10.5f) * 1000);
		gameObject.rigidbody.velocity = Vector3.left * UnityEngine.Random.Range(-5, 5) * 100;
		gameObject.rigidbody.angularVelocity = new Vector3(0, 0, UnityEngine.Random.Range(-50, 50));

		lineY = GameObject.FindGameObjectWithTag("lineY");
		gameObject.transform.localScale *= (UnityEngine.Random.Range(80, 100) / 100.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(transform.position.y < lineY.transform.position.y)
		{
			Destroy(gameObject);
		}
	}
}
