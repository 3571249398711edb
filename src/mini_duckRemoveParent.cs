using UnityEngine;

public class mini_duckRemoveParent : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Calls OnCompleteAnim 2.5 seconds after start.
		Invoke("OnCompleteAnim", 2.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}

	void OnCompleteAnim()
	{
	}
}
