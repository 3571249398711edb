/*
 * Starts the inherited sprite fade-out and destroys this object once timeFadeOut seconds have
 * passed.
 */
using UnityEngine;

public class Angry_YetiCarapini_fadeOut : SpriteFadeInOut {
	
	void OnStartFadeOut()
	{
		StartFadeOut();
		Invoke("DestroyWeapon", timeFadeOut);
	}
	
	void DestroyWeapon()
	{
		if(gameObject != null)
		{
			Destroy(gameObject);
		}
	}
}
