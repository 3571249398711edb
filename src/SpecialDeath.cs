using UnityEngine;

/// <summary>
/// Holds the special death object and its delay, 0.2 s by default; this class reads neither.
/// </summary>
public class SpecialDeath : MonoBehaviour {

	public GameObject specialDeath = null; 

	public float specialDeathDelay = 0.2f; 

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



}
