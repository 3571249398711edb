/*
 * Relays weapon events to a Gun script. Firing either launches a bullet and reports OnFire after
 * the bullet's time, or reports it at once when no start point is set, and a muzzle flash is shown
 * for 0.1 seconds. Pause and Resume hold the 'reload' animation so it lasts the gun's reloadDelay.
 */
using UnityEngine;

public class GunMainPartsController : MonoBehaviour {

	public Gun gunScript;
	public GameObject hand;
	public GameObject fireFX;
	public Transform buletStartPoint;

	private BulletFromNormalPrefab bulletScript;
	float reloadDelay = 0.0f;

	// Use this for initialization
	void Start () 
	{
		reloadDelay = gunScript.reloadDelay;
		HideFireFX();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void FireHandler()
	{
		if(buletStartPoint != null)
		{
			bulletScript = GetComponent<BulletFromNormalPrefab>();
			bulletScript.Fire( GunController._curentGun.GetComponent<Gun>().rearSight.transform.position, buletStartPoint.position);
			// OnFire is delayed by bulletScript.time instead of running at once.
			Invoke("OnFire", bulletScript.time);
			gunScript.OnCircleFire();
		}
		else
		{
			OnFire();
			gunScript.OnCircleFire();
		}
		if(fireFX != null)
		{
			fireFX.renderer.enabled = true;
			Invoke("HideFireFX", 0.1f);
		}
	}

	void Reload()
	{
		if(hand != null)
		{
			hand.animation.Play();
		}
	}

	void _Pause()
	{
		Pause();
	}

	void _Resume()
	{
		Resume();
	}

	void Pause()
	{
		if(reloadDelay > 0.0f)
		{
			foreach (AnimationState state in animation)
			{	
				if(state.name == "reload")
				{
					state.speed = 0.0f;
					// Resume is scheduled for reloadDelay plus the clip's current time minus its
					// length; e.g. delay 2, time 0.3 and length 1 give 1.3 seconds.
					Invoke("Resume", reloadDelay + state.time - state.length);
				}
			}
		}
	}

	void Resume()
	{
		foreach (AnimationState state in animation)
		{	
			state.speed = 1.0f;
		}
	}

	void OnReload()
	{
		gunScript.OnReload();
	}

	void OnReloaded()
	{
		gunScript.OnReloaded();
	}

	void OnFire()
	{
		gunScript.OnFire();
	}

	void HideFireFX()
	{
		if(fireFX != null)
		{
			fireFX.renderer.enabled = false;

		}
	}
}
