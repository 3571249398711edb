using UnityEngine;

/// <summary>
/// The weapon the professor fires onto the screen; pausing freezes its animation and tweens like
/// the other objects of the level.
/// </summary>
public class spaceBL10_weapon : MonoBehaviour 
{
	public void SetGamePause(bool flag)
	{
		exSpriteAnimation anim = gameObject.GetComponent<exSpriteAnimation>();
		if(flag)
		{
			if(anim != null)
				anim.Pause();
			iTween.Pause(gameObject);
		}
		else
		{
			if(anim != null)
				anim.Resume();
			iTween.Resume(gameObject);
		}
	}
}
