using UnityEngine;

/// <summary>
/// Only holds references set in the inspector; this class has no behaviour of its own.
/// </summary>
public class PartsController : MonoBehaviour {

	public GameObject hand = null;
	public GameObject gun = null;

	public GameObject bulletPrefab = null;


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
