/*
 * Handles a weapon object's effects, driven by method names: it spawns a scratch effect fixed to
 * the camera, slides itself down out of view and then destroys itself, and plays its action clip
 * when sounds are on.
 */
using UnityEngine;

public class AngryWeapon : MonoBehaviour
{

	public GameObject scratch;
	
	public AudioClip actionAudio;

	void OnScratchStart()
	{
		if(scratch != null)
		{
			GameObject newGO = Instantiate(scratch) as GameObject;
			// z is forced to -100 and the scratch is parented to the camera, so it follows the
			// camera.
			newGO.transform.position = new Vector3(transform.position.x, transform.position.y, -100);
			newGO.transform.parent = Camera.main.transform;
		}
	}

	void OnStartHide()
	{
		// Moves down 1.3 screen heights over 8 seconds; DestroyWeapon runs once the move
		// completes.
		iTween.MoveBy(gameObject, iTween.Hash("y", -Config.HEIGHT * 1.3,
													"easetype", iTween.EaseType.easeInSine,
													"time", 8,
													"islocal", true,
													"oncompletetarget", gameObject,
													"oncomplete", "DestroyWeapon"));
	}

	void OnStartFastHide()
	{
		// The same exit as OnStartHide but over 0.3 seconds.
		iTween.MoveBy(gameObject, iTween.Hash("y", -Config.HEIGHT * 1.3,
													"easetype", iTween.EaseType.easeInSine,
													"time", 0.3f,
													"islocal", true, 
													"oncompletetarget", gameObject,
													"oncomplete", "DestroyWeapon"));
	}
	
	void DestroyWeapon()
	{
		Destroy(gameObject);
	}
	
	void OnSound()
	{
		//playSound
		
		if(!Config.soundsIsOn) return;
		
		if(actionAudio == null) return;
		
		// An AudioSource is added on first use, so the clip plays without one set up in advance.
		if(audio == null) gameObject.AddComponent<AudioSource>();
		
		audio.playOnAwake = false;
		audio.loop = false;
		
		audio.clip = actionAudio;
		
		audio.Play();

	}
}
