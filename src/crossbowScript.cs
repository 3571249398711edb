/*
 * Doubles the speed of every clip on its Animation component and plays forward or back clips on
 * its left and right sprite animations, skipping any side left unassigned.
 */
using UnityEngine;

public class crossbowScript : MonoBehaviour {
	
	public exSpriteAnimation leftPart;
	public exSpriteAnimation rightPart;

	// Use this for initialization
	void Start () 
	{
		foreach(AnimationState a in animation)
		{
			a.speed = 2f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnFiresdf()
	{
		if(leftPart != null)
		{
			leftPart.Play("crossbow_back_left");
		}
		if(rightPart != null)
		{
			rightPart.Play("crossbow_back_right");
		}
	}

	void OnStart() {
		if(leftPart != null)
		{
			leftPart.Play("crossbow_left");
		}
		if(rightPart != null)
		{
			rightPart.Play("crossbow_right");
		}
	}
}
