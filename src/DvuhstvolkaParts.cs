/*
 * Runs a sequence of parameterless steps that show and hide cap and cartridge sprites and switch
 * named clips on the weapon's and the hand's sprite animations. Start caches the weapon's own
 * animation and hides all four cap and cartridge sprites; _OnStartPatrons shows both cartridges
 * and starts their animations, and the _OnSetHand methods pick a clip on the hand.
 */
using UnityEngine;

public class DvuhstvolkaParts : MonoBehaviour 
{
	public GameObject patroncap_1;
	public GameObject patroncap_2;
	public GameObject patron_1;
	public GameObject patron_2;
	public GameObject hand;

	private exSpriteAnimation exAnim;

	// Use this for initialization
	void Start ()
	{
		// exAnim is only set here, so _OpenStvol and _OnCloseStvol need Start to have run first.
		exAnim = GetComponent<exSpriteAnimation>();
		patroncap_2.renderer.enabled = patron_1.renderer.enabled = patron_2.renderer.enabled = patroncap_1.renderer.enabled = false;
	}

	void _OnStartPatrons()
	{
		patron_1.renderer.enabled = true;
		patron_2.renderer.enabled = true;
		patron_1.animation.Play();
		patron_2.animation.Play();
	}

	void _OnShowCap_1()
	{
		patroncap_1.renderer.enabled = true;
	}

	void _OnShowCap_2()
	{
		patroncap_2.renderer.enabled = true;
	}

	void _OnHideCaps()
	{
		patroncap_1.renderer.enabled = patroncap_2.renderer.enabled  = false;
	}

	void _OpenStvol()
	{
		exAnim.Play("reload");
	}
	void _OnCloseStvol()
	{
		exAnim.Play("reloadClose");
	}

	void _OnHandStartOut()
	{
		// Starting the hand out is the same step as setting hand pose 1.
		_OnSetHand1 ();
	}

	void _OnSetHand0()
	{
		hand.GetComponent<exSpriteAnimation>().Play("blank");
	}
	void _OnSetHand1()
	{
		hand.GetComponent<exSpriteAnimation>().Play("handOut");
	}
	void _OnSetHand2()
	{
		hand.GetComponent<exSpriteAnimation>().Play("handPatron");
	}
	void _OnSetHand3()
	{
		hand.GetComponent<exSpriteAnimation>().Play("handPatronOut");
	}

}
