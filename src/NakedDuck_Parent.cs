/*
 * Shared base for the falling-duck behaviours: bang prefabs, the end animation name, and bonus
 * creation through BonusDuplicator.
 */
using UnityEngine;

public class NakedDuck_Parent : MonoBehaviour {
	
	
	
	/// <summary>
	/// Type of the naked.
	/// </summary>
	public BonusType nakedType;


	public string endAnimations;

	public GameObject[] firstBangPrefab;
	public GameObject[] finalBangPrefab;

	/// <summary>
	/// Hidden from the Inspector, so these are set from script; isNeedCreateBonus chooses a bonus
	/// over the final bang.
	/// </summary>
	[HideInInspector]
	public Vector2 parentOffset;

	[HideInInspector]
	public exSpriteAnimation parentAnimation;

	[HideInInspector]
	public bool isNeedCreateBonus = false;

	public exAtlas BonusAtlas; 
	public string BonusAtlasName; 
	public string BonusBundleName;


	/// <summary>
	/// Bonuses the creator.
	/// </summary>
	public void BonusCreator(){

		exSprite spriteVero = gameObject.GetComponent<exSprite> ();
		

		BonusDuplicator.giveBonusNackedDuckMy(this.gameObject.transform, this.gameObject.transform.localScale, nakedType, spriteVero, BonusAtlasName, BonusBundleName, BonusAtlas);
	}		

}
