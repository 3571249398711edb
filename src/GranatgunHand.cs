/*
 * Switches a public hand sprite animation between four named clips and, in Show, enables both this
 * object's renderer and the hand's renderer.
 */
using UnityEngine;

public class GranatgunHand : MonoBehaviour {

	/// <summary>
	/// Nothing in this class assigns it, so it must be set before any SetFrame or Show call.
	/// </summary>
	public exSpriteAnimation spriteAnim = null;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void SetFrame1()
	{
		spriteAnim.Play ("Hand_1");
	}

	void SetFrame2()
	{
		spriteAnim.Play("Hand_2");
	}

	void SetFrame3()
	{
		spriteAnim.Play("Hand_3");
	}

	void SetFrame0()
	{
		spriteAnim.Play("Hand_0");
	}

	void Show()
	{
		renderer.enabled = true;
		spriteAnim.gameObject.renderer.enabled = true;
	}

	void onCompleteAnim()
	{

	}
}
