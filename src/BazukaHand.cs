/*
 * Steps a hand sprite and a bullet through a sequence: both start hidden, SetFrame2 switches the
 * hand pose and starts and shows the bullet, and onCompleteAnim hides both again.
 */
using UnityEngine;

public class BazukaHand : MonoBehaviour 
{
	exSpriteAnimation spriteAnim = null;
	public GameObject bullet = null;

	// Use this for initialization
	void Start () 
	{
		// spriteAnim is only set here, so SetFrame1 and SetFrame2 need Start to have run first.
		spriteAnim = GetComponent<exSpriteAnimation> ();
		Hide ();

		bullet.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void SetFrame1()
	{
		spriteAnim.Play ("HandPos1");
	}

	void SetFrame2()
	{
		spriteAnim.Play("HandPos2");

		bullet.animation.Play();
		bullet.renderer.enabled = true;
	}

	void Show()
	{
		renderer.enabled = true;
	}

	void Hide()
	{
		renderer.enabled = false;
	}

	void onCompleteAnim()
	{
		Hide ();

		bullet.renderer.enabled = false;

	}

}
