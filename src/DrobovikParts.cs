/*
 * Swaps a whole part for a hand-less part plus a separately animated hand, and repeats the 'loop'
 * animation until _OnLoop has been called maxLoops times, then plays 'finish_reload'.
 */
using UnityEngine;

public class DrobovikParts : MonoBehaviour 
{
	public GameObject noHandPart;
	public GameObject partWithHand;
	public exSpriteAnimation exHand;
	int loopCounter = 0;
	int maxLoops = 6;
	// Use this for initialization
	void Start () 
	{
		_OnSetHand0();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void _OnReload()
	{
	}

	void _OnSetHand0()
	{
		exHand.gameObject.renderer.enabled = false;
		noHandPart.renderer.enabled = false;
		partWithHand.SetActive(true);
	}

	void _OnSetHand1()
	{
		exHand.gameObject.renderer.enabled = true;
		noHandPart.renderer.enabled = true;
		partWithHand.SetActive(false);
		exHand.Play("hand_1");
	}
	void _OnSetHand2()
	{
		exHand.Play("hand_2");
	}

	void _OnSStartLoop()
	{
		animation.Play("loop");
	}

	void _OnLoop()
	{
		loopCounter++;
		// With maxLoops at 6, the sixth _OnLoop call plays finish_reload and resets the counter
		// for the next reload.
		if(loopCounter >= maxLoops)
		{
			animation.Play("finish_reload");
			loopCounter = 0;
		}
	}
}
