/*
 * Turns a tap or a vertical drag on the handle into a spin. A press inside a box centred on the
 * object, sized like its BoxCollider, starts tracking. A release within 0.2 s, or vertical travel
 * of more than 30% of the box height while inside it, fires OnMouseProcessing, which switches
 * input off and plays the handle animation. HandleAnimationEnded then forwards to
 * ferma_bonus_level_01.HandlePressed on the main camera.
 */
using UnityEngine;
using System;

public class handleProcessing : MonoBehaviour
{
	private ferma_bonus_level_01 mainScript;

	private Boolean bMousePreesed;

	private Boolean _bNeedProcessing;

	[HideInInspector]
	public Boolean bNeedProcessing
	{
		get
		{
			return _bNeedProcessing;
		}
		set
		{
			// Any change drops a press in progress, so a drag cannot carry over a disable.
			_bNeedProcessing = value;
			bMousePreesed = false;
		}
	}

	private Vector3 v3FirstPressPos;

	private Single fStartTime;

	private void Start()
	{
		mainScript = Camera.main.GetComponent("ferma_bonus_level_01") as ferma_bonus_level_01;

		bNeedProcessing = true;
		bMousePreesed = false;
	}

	private void Update()
	{
		if (bNeedProcessing == false)
		{
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			Vector3 vMousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(vMousePos.x, vMousePos.y, gameObject.GetComponent<Transform>().position.z));

			Rect rect = new Rect(gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x / 2,
								gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y / 2,
								gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y);

			if (rect.Contains(worldPos))
			{
				bMousePreesed = true;
				v3FirstPressPos = worldPos;
				fStartTime = Time.time;
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			bMousePreesed = false;

			// A release soon after the last in-box press counts as a tap.
			if ((Time.time - fStartTime) < 0.2)
			{
				OnMouseProcessing();
			}
		}

		if (bMousePreesed == true)
		{
			Vector3 vMousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(vMousePos.x, vMousePos.y, gameObject.GetComponent<Transform>().position.z));

			Rect rect = new Rect(gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x / 2,
								gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y / 2,
								gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y);

			if (rect.Contains(worldPos))
			{
				// For example, a box 200 units high fires after 60 units of vertical travel.
				if (Mathf.Abs(worldPos.y - v3FirstPressPos.y) > gameObject.GetComponent<BoxCollider>().size.y * 0.3)
				{
					OnMouseProcessing();
					bMousePreesed = false;
				}
			}
		}
	}

	public void HandleAnimationEnded()
	{
		if (mainScript != null)
		{
			mainScript.HandlePressed();
		}
	}

	private void OnMouseProcessing()
	{
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_wellSpin);

		// Stays off until the main script re-enables input after the spin.
		bNeedProcessing = false;
		gameObject.GetComponent<exSpriteAnimation>().PlayDefault();

		infoButtonClickProcessing.bNeedProcessing = false;

		// With an empty overall coin total, the exit button is left as it was.
		if (Config.getFullCoinsCount() > 0)
		{
			GameObject.Find("exitButton").GetComponent<exitButtonProcessing>().bNeedProcessing = false;
		}
	}
}
