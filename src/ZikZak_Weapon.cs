/*
 * Plays the animation on the object tagged blackLayer after 0.1 seconds and destroys this weapon
 * after 0.15.
 */
using UnityEngine;

public class ZikZak_Weapon : MonoBehaviour
{
	void Start ()
	{
		Invoke("PlayBlack",0.1f);
		Invoke("Remove",0.15f);
	}
	
	void PlayBlack()
	{
		GameObject AnimationBlack=GameObject.FindGameObjectWithTag("blackLayer");
			AnimationBlack.animation.Play ();
	}
	
	void Remove()
	{
		Destroy(gameObject);
	}
	
	void Update ()
	{
	
	}
}
