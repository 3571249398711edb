/*
 * Switches the weapon's own sprite animation between reload, close and 'baraban' clips and the
 * hand's between three clips, showing the bullets object on opening and hiding it at hand step 2.
 */
using UnityEngine;

public class KoltPerts : MonoBehaviour {

	exSpriteAnimation exPistol;
	public exSpriteAnimation hand;
	public GameObject bullets;

	// Use this for initialization
	void Start()
	{
		exPistol = GetComponent<exSpriteAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void _OnOpenPistol()
	{
		exPistol.Play("reload");
		bullets.SetActive(true);
	}

	void _OnClosePistol()
	{
		exPistol.Play("close");
	}

	void _OnRollPistol()
	{
		exPistol.Play("baraban");
	}

	void _OnSetHand_1()
	{
		hand.Play("hand_1");
	}

	void _OnSetHand_2()
	{
		hand.Play("hand_2_loop");
		bullets.SetActive(false);
	}

	void _OnSetHand_3()
	{
		hand.Play("hand_3");
	}

}
