/*
 * Makes the gift wobble when a unit touches it. Each accepted touch calls
 * GameCompleteController.addAttack, tilts the gift by 20 degrees in 0.25 s, then bounces it back
 * to 0 over 0.75 s. Touches are ignored until the bounce-back ends.
 */
using UnityEngine;

public class winterBL05_gift : MonoBehaviour
{
	/// <summary>
	/// Set for the whole tilt-and-return sequence and cleared by OnShakeComplete.
	/// </summary>
	private bool isGiftSake;
	
	void OnShakeComplete()
	{
		isGiftSake = false;
	}
	void OnUpComplete()
	{
		iTween.RotateTo(gameObject, iTween.Hash("time", 0.75, "islocal", true, "z", 0, "easetype", "easeOutBounce", "oncomplete", "OnShakeComplete"));
	}
	
	
	public void OnTouch(bool toLeft)
	{
		if(isGiftSake) return;
		isGiftSake = true;
		GameCompleteController.addAttack(null);
		//Наклоняем подарок в сторону
		exSprite spr = gameObject.GetComponent<exSprite>();
		
		if(toLeft)
		{
			if(spr.anchor == exPlane.Anchor.BotLeft)
			{
				gameObject.transform.position = new Vector3(gameObject.transform.position.x + spr.width*gameObject.transform.localScale.x,gameObject.transform.position.y, gameObject.transform.position.z);
			}
			// The anchor moves to the bottom-right corner for this tilt; the shift above keeps the
			// sprite on screen in place.
			spr.anchor = exPlane.Anchor.BotRight;
			iTween.RotateTo(gameObject, iTween.Hash("time", 0.25, "islocal", true, "z", -20, "easetype", "easeOutQuad", "oncomplete", "OnUpComplete"));
		}
		else
		{
			if(spr.anchor == exPlane.Anchor.BotRight)
			{
				// Shifts left one scaled width so the switch to a bottom-left anchor leaves the
				// sprite where it was.
				gameObject.transform.position = new Vector3(gameObject.transform.position.x - spr.width*gameObject.transform.localScale.x,gameObject.transform.position.y, gameObject.transform.position.z);
			}

			spr.anchor = exPlane.Anchor.BotLeft;
			iTween.RotateTo(gameObject, iTween.Hash("time", 0.25, "islocal", true, "z", 20, "easetype", "easeOutQuad", "oncomplete", "OnUpComplete"));
		}
	}	
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
