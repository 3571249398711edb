using UnityEngine;

/// <summary>
/// Only showHand1 acts; it makes hand1 visible.
/// </summary>
public class snipergun : MonoBehaviour {

	public GameObject hand1;

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	}

	void hideHand1()
	{
	}

	void showHand1()
	{
		hand1.renderer.enabled = true;
	}
}
