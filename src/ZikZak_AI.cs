/*
 * Drives one spawned ZikZak enemy. On start it rises 300 units into place. When
 * ZikZakHittingYourFace runs, it throws a weapon prefab toward the camera; 0.15 seconds later it
 * records an attack with GameCompleteController and slides 300 units down before destroying
 * itself. A tap plays the kill animation. ZikZak_Dublicator reads life and score when the enemy is
 * shot, and destruction removes the enemy from that class's shared list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZikZak_AI : MonoBehaviour
{
	public GameObject weaponPrefab;
	
	private GameObject weapon;
	
	[HideInInspector]
	public bool isStartHide=false;
	
	void Start()
	{
		// Dropped 300 units first so the tween brings it back up to where it was placed.
		this.transform.position=new Vector3(this.transform.position.x,this.transform.position.y-300,this.transform.position.z);
		iTween.MoveTo (gameObject,iTween.Hash("x", this.transform.position.x, "y",this.transform.position.y+300, "z", this.transform.position.z, "time",0.2f, "easeType", iTween.EaseType.easeInExpo));
	}
	
	void ZikZakHittingYourFace()
	{
		weapon = Instantiate(weaponPrefab) as GameObject;
		SpriteTexturesController.ChangeTexturesAllChild(weapon);
		// Offsets and the final weapon scale follow the enemy's x scale, so a smaller enemy throws
		// from a proportionally closer point.
		weapon.transform.position= new Vector3(gameObject.transform.position.x+60*gameObject.transform.localScale.x,gameObject.transform.position.y+165*gameObject.transform.localScale.x,gameObject.transform.position.z);
		weapon.transform.parent=Camera.main.transform;
		
		float timeWeaponInterval=0.15f;
		
		iTween.MoveTo (
			weapon,iTween.Hash("x", Camera.main.transform.position.x, 
							   "y",Camera.main.transform.position.y,
							   "z", Camera.main.transform.position.z+100, 
							   "time",timeWeaponInterval, 
							   "easeType", iTween.EaseType.easeInSine));
		iTween.ScaleTo (weapon,iTween.Hash("scale",new Vector3(1*gameObject.transform.localScale.x,1*gameObject.transform.localScale.x,1*gameObject.transform.localScale.x), 
										   "time",timeWeaponInterval, 
										   "easeType", iTween.EaseType.easeInSine));
		Invoke("RemoveSelf", timeWeaponInterval);
	}
	
	public float life=1;
	public float score=40;
	public void tap()
	{
		GetComponent<exSpriteAnimation>().Play("ZikZak_kill");
		SpriteTexturesController.ChangeTextures(this.gameObject);
	}
	
	void animationKillFinished()
	{
		Destroy(gameObject);
	}
	
	void OnRemove()
	{
		Destroy(gameObject);
	}
	
	void RemoveSelf()
	{
		GameCompleteController.addAttack(ZikZak_Dublicator._zikZakPrefab);
		iTween.MoveBy (gameObject,iTween.Hash("local", true, "time", .25f, "y", -300, "oncomplete","OnRemove"));
	}
	
	void Update()
	{
	
	}
	
	void OnDestroy()
	{
		ZikZak_Dublicator.ducks.Remove(gameObject);
	}
}
