using UnityEngine;

/// <summary>
/// On OnStart, plays the roll and both side animations, skipping any that is not assigned.
/// </summary>
public class crossbow : MonoBehaviour {

	public exSpriteAnimation roll;
	public exSpriteAnimation leftPart;
	public exSpriteAnimation rightPart;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnStart() {
		if(roll != null)
		{
			roll.Play("roll");
		}
		if(rightPart != null)
		{
			rightPart.Play("right_part");
		}
		if(leftPart != null)
		{
			leftPart.Play("left_part");
		}
	}
}
