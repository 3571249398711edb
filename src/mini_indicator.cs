using UnityEngine;

public class mini_indicator : MonoBehaviour
{
	public GameObject sprite;
	public int index = 1;
	// Use this for initialization
	void Start ()
	{
		sprite.renderer.enabled = false;

		// Puts the sprite one unit closer to the camera than this object so it draws on top.
		sprite.transform.position = new Vector3(sprite.transform.position.x, sprite.transform.position.y, transform.position.z - 1);
	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}
}
