/*
 * Plays named clips on the weapon's own sprite animation, on the hand object's sprite animation,
 * and 'reload' on the Animation component, each as a separate callable step.
 */
using UnityEngine;

public class RogatkaParts : MonoBehaviour {
	public GameObject hand;
	
	private exSpriteAnimation exAnim;
	
	// Use this for initialization
	void Start () {

		// exAnim is only set here, so OnStartFire and StartMoveGumUp need Start to have run first.
		exAnim = GetComponent<exSpriteAnimation> ();
	}

	// Update is called once per frame
	void Update () {
	}

	void OnSetHand0()
	{
		hand.GetComponent<exSpriteAnimation>().Play("hand_0");
	}

	void OnStartFire()
	{
		exAnim.Play ("fire");
	}
	
	void OnHandOut()
	{

	}
	
	void OnReload()
	{
		animation.Play ("reload");
	}
	
	void StartMoveGumUp()
	{
		exAnim.Play ("reload");
	}
	
	void OnHandStartReload()
	{
		// Starting the hand's reload is the same step as setting hand pose 2.
		OnSetHand2 ();
	}

	void OnSetHand1()
	{
		hand.GetComponent<exSpriteAnimation>().Play("hand_1");
	}
	
	void OnSetHand2()
	{
		hand.GetComponent<exSpriteAnimation>().Play("hand_2");
	}
	
}
