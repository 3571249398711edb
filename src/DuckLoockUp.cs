using UnityEngine;

public class DuckLoockUp : MonoBehaviour 
{
	/// <summary>
	/// Does nothing yet. Callers can still call it safely.
	/// </summary>
	public void StartLoockUp()
	{
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
