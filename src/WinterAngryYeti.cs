/*
 * When OnStartHideYeti is called, drops this object by 250 local units times its y scale in a
 * quick 0.1 s tween.
 */
using UnityEngine;

public class WinterAngryYeti : MonoBehaviour {
	
	float height = 250;
	
	
	void OnStartHideYeti()
	{
		iTween.MoveTo(gameObject, 
			iTween.Hash(
				"y",transform.localPosition.y - height*transform.localScale.y,
				"easetype",iTween.EaseType.easeInSine,
				"time",0.1f,
				"islocal",true
		));
		
	}
}
