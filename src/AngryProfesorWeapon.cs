/*
 * When OnPrefessorWeaponStart is called, spawns fxPrefab as a child of pos at its local origin,
 * then destroys it one second later through Invoke.
 */
using UnityEngine;

public class AngryProfesorWeapon : MonoBehaviour {
	public GameObject fxPrefab;
	public GameObject pos;
	
	GameObject fx;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnPrefessorWeaponStart()
	{
		fx = Instantiate(fxPrefab) as GameObject;
		fx.transform.parent = pos.transform;
		fx.transform.localPosition = Vector3.zero;
		Invoke("StopFX", 1.0f);
	}
	
	void StopFX()
	{
		Destroy(fx);
	}
}
