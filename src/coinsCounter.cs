/*
 * Pins a coin counter to the main camera's top-left corner and shows Config's coin total;
 * UpdateCount refreshes it and returns false when no text is set.
 */
using UnityEngine;

public class coinsCounter : MonoBehaviour {
	
	public MapString countString;
	
	// Use this for initialization
	void Start ()
	{
		transform.parent = Camera.main.transform;
		// The orthographic half-width is orthographicSize times aspect, so the counter sits 50
		// units in from the left and top edges.
		transform.localPosition = new Vector3(-1*(Camera.main.orthographicSize*Camera.main.aspect) + 50 , Camera.main.orthographicSize  - 50, 10.0f);
		
		UpdateCount();
	}
	
	
	void Update()
	{
		
	}
	
	public bool UpdateCount()
	{
		if(countString == null)
			return false;
		
		countString.text = Config.getFullCoinsCount().ToString();
		return true;
	}
}
