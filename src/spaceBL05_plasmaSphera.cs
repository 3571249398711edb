using UnityEngine;

/// <summary>
/// Stores a target position only; it has no behaviour of its own.
/// </summary>
public class spaceBL05_plasmaSphera : MonoBehaviour {

    private Vector3 endPosition;
    private bool isDestroy;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetEndPosition(Vector3 pos)
	{
	    endPosition = pos;
	}
}
