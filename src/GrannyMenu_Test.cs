using UnityEngine;

/// <summary>
/// Empty subclass of exSpriteFont; adds no behaviour of its own.
/// </summary>
public class GrannyMenu_Test : exSpriteFont {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
