/*
 * Sets up a fox sprite for a named shop weapon and plays that weapon's show or hide clip,
 * reporting completion to an event object through SendMessage. CreateFox must run first: it fills
 * the bundle loader, stores the event target, and picks the atlas and clips from the info table by
 * item name.
 */
using UnityEngine;

 //auxiliary struct
[System.Serializable]  
public class WeaponAtlas_struct
{ 
	public string name;
	public string itemName;
	public exAtlas atlas;
	public exSpriteAnimClip animGet;
	public exSpriteAnimClip animRemove;
}

public class FoxWeapon_script : MonoBehaviour
{
	/// <summary>
	/// Inspector table; CreateFox uses the first entry whose itemName matches.
	/// </summary>
	public WeaponAtlas_struct[] info;

	private string currentWeapon;

	public string CurrentWeapon
	{
		get { return currentWeapon; }
		set { currentWeapon = value;}
	}

	GameObject eventGO;

	exSpriteAnimClip showWeaponAnim;
	exSpriteAnimClip hideWeaponAnim;

	private void OnWeaponGetComplete()
	{
		eventGO.SendMessage("OnWeaponAnimationGetComplete");
	}

	private void OnWeaponRemoveComplete()
	{
		// Passes this GameObject so the receiver can tell which fox finished.
		eventGO.SendMessage("OnWeaponAnimationRemoveComplete", gameObject);
	}

	public void ShowWeaponAnimation()
	{
		// With no clip, completion is reported at once, so callers waiting on the event still
		// proceed.
		if (showWeaponAnim == null)
		{
			OnWeaponGetComplete();
			return;
		}

		exSpriteAnimation spriteAnim = gameObject.GetComponent<exSpriteAnimation>();
		spriteAnim.AddAnimation(showWeaponAnim);
		spriteAnim.defaultAnimation = showWeaponAnim;
		spriteAnim.PlayDefault();
	}

	public void HideWeaponAnimation()
	{
		if (hideWeaponAnim == null)
		{
			OnWeaponRemoveComplete();
			return;
		}

		exSpriteAnimation spriteAnim = gameObject.GetComponent<exSpriteAnimation>();
		spriteAnim.AddAnimation(hideWeaponAnim);
		spriteAnim.defaultAnimation = hideWeaponAnim;
		spriteAnim.PlayDefault();
	}

	public void CreateFox(string weaponName, GameObject _eventGO, string eventFunction)
	{
		currentWeapon = weaponName;

		//get fox atlas
		exSprite spriteFox = gameObject.GetComponent<exSprite>();
		TextureFromBundle texturefromBundle = gameObject.GetComponent<TextureFromBundle>();

		// A weapon named Gun gives bundle iShopMenu_Fox_Gun, atlas ShopMenu_Fox_Gun and first
		// sprite ShopMenu_Fox_Gun_01.
		texturefromBundle.bundleName = "iShopMenu_Fox_" + weaponName;
		texturefromBundle.AtlasName = "ShopMenu_Fox_" + weaponName;
		texturefromBundle.eventGO = _eventGO;
		texturefromBundle.eventFunction = eventFunction;
		eventGO = _eventGO;

		//get animation
		foreach (WeaponAtlas_struct aStruct in info)
		{
			// If nothing matches, the sprite and both clips keep their earlier values.
			if (aStruct.itemName == weaponName)
			{
				spriteFox.SetSprite(aStruct.atlas, aStruct.atlas.GetIndexByName(texturefromBundle.AtlasName + "_01"), false);
				showWeaponAnim = aStruct.animGet;
				hideWeaponAnim = aStruct.animRemove;
				break;
			}
		}
	}
}
