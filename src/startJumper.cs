/*
 * Slides an object into place from off screen, or out again, using iTween. Start shows or hides it
 * depending on isShowing. DoShow first shifts the object delta units away from its target, then
 * tweens it back by delta and on completion calls OnShowEnd, which raises OnJumpEnd with this
 * object. DoHide moves it away by delta over a third of the jump time with no callback, and does
 * nothing when isSkipHide is set.
 */
using UnityEngine;

public class startJumper : MonoBehaviour 
{
	public delegate void actionEndJump(GameObject self);
	public actionEndJump OnJumpEnd = null;
	public bool isSkipHide = false;
	public _JumpDirection JumpDirection = _JumpDirection.down;
	public float delta = 250f;
	public float timeToJump = 1.25f;
	public bool isShowing = true;
	public float startDelay = 0.1f;
	public iTween.EaseType easeType = iTween.EaseType.easeInOutBack;
	
	void Start () 
	{
		// A zero delay is replaced with 0.1 seconds, so a start delay of exactly zero cannot be
		// set.
		if(startDelay == 0) startDelay = 0.1f;
		if(isShowing)DoShow();
		else		DoHide ();
	}

	/// <summary>
	/// Called through the oncomplete message of DoShow's tweens; hide tweens have no callback, so
	/// OnJumpEnd fires only after a show.
	/// </summary>
	void OnShowEnd()
	{
		if(OnJumpEnd != null)OnJumpEnd(gameObject);
	}
	
	public void DoShow ()
	{
		isShowing = true;
		switch(JumpDirection)
		{
		case _JumpDirection.down:
			// With direction down and delta 250, the object is placed 250 above its position and
			// then falls 250 back to it after startDelay.
			gameObject.transform.localPosition += Vector3.up * delta;
			iTween.MoveBy(gameObject, iTween.Hash("time", timeToJump, 
			                                      "delay", startDelay, 
			                                      "islocal", true, 
			                                      "y", -1f * delta, 
			                                      "EaseType", easeType, 
			                                      "oncomplete", "OnShowEnd"));
			break;
		case _JumpDirection.up:
			gameObject.transform.localPosition += Vector3.down * delta;
			iTween.MoveBy(gameObject, iTween.Hash("time", timeToJump, 
			                                      "delay", startDelay, 
			                                      "islocal", true, 
			                                      "y", delta, 
			                                      "EaseType", easeType, 
			                                      "oncomplete", "OnShowEnd"));
			break;
			
		case _JumpDirection.left:
			gameObject.transform.localPosition += Vector3.right * delta;
			iTween.MoveBy(gameObject, iTween.Hash("time", timeToJump, 
			                                      "delay", startDelay, 
			                                      "islocal", true, 
			                                      "x", -1f * delta, 
			                                      "EaseType", easeType, 
			                                      "oncomplete", "OnShowEnd"));
			break;
			
		case _JumpDirection.right:
			gameObject.transform.localPosition += Vector3.left * delta;
			iTween.MoveBy(gameObject, iTween.Hash("time", timeToJump, 
			                                      "delay", startDelay, 
			                                      "islocal", true, 
			                                      "x", delta, 
			                                      "EaseType", easeType, 
			                                      "oncomplete", "OnShowEnd"));
			break;
		}
	}

	public void DoHide ()
	{
		// With isSkipHide set, isShowing and the position stay unchanged.
		if(isSkipHide)return;

		isShowing = false;
		switch(JumpDirection)
		{
		case _JumpDirection.down:
			// Each hide case moves the opposite way from the matching show move and takes a third
			// of timeToJump, so 1.25 seconds becomes about 0.42.
			iTween.MoveBy(gameObject, iTween.Hash("time", timeToJump/3f,
			                  "delay", startDelay, 
			                  "islocal", false, 
			                  "y", delta, 
			                  "EaseType", easeType));
			break;
		case _JumpDirection.up:
			iTween.MoveBy(gameObject, iTween.Hash("time", timeToJump/3f, 
			                  "delay", startDelay, 
			                  "islocal", false, 
			                  "y", -1f * delta, 
			                  "EaseType", easeType));
			break;
			
		case _JumpDirection.left:
			iTween.MoveBy(gameObject, iTween.Hash("time", timeToJump/3f, 
			                  "delay", startDelay, 
			                  "islocal", false, 
			                  "x", delta, 
			                  "EaseType", easeType));
			break;
			
		case _JumpDirection.right:
			iTween.MoveBy(gameObject, iTween.Hash("time", timeToJump/3f, 
			                  "delay", startDelay, 
			                  "islocal", false, 
			                  "x", -1f * delta, 
			                  "EaseType", easeType));
			break;
		}
	}
	
	
}
