using UnityEngine;

public class Teeneger : MonoBehaviour {
	
	public exSpriteAnimation ballons;
	
	Bird birdScript;
	
	// Use this for initialization
	void Start () {
		birdScript = GetComponent<Bird>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	/// <summary>
	/// Picks the balloon tap animation from the lives left. Lives above 2 play nothing.
	/// </summary>
	void OnTap()
	{
		if(birdScript.lifes == 2)
			ballons.Play("b3tap");
		else
			if(birdScript.lifes == 1)
				ballons.Play("b2tap");
			else
				if(birdScript.lifes <= 0)
					ballons.Play("b1tap");
	}
}
