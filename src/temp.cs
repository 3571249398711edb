using UnityEngine;

/// <summary>
/// Keeps the object on the path by taking its y and z from the path at its current x every frame.
/// </summary>
public class temp : MonoBehaviour {
	public UnitPathY unitPath;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(unitPath != null)
			transform.position = unitPath.GetCoordinates(transform.position.x);
	}
}
