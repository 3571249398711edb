/*
 * Shows a slot sprite either fully opaque or at alpha 55/255, and hides or shows its child text
 * object TextAddOne_New. The Set methods either apply the alpha at once or set a flag that makes
 * Update raise the sprite's alpha by 0.1 per frame up to the target. Only one flag is handled per
 * frame, with the full-opacity fade checked first.
 */
using UnityEngine;

public class WeaponSlot : MonoBehaviour
{		
	
	GameObject textGO;
	
	bool isActiveSlotAnim = false;
	bool isHalfVisible = false;
	
	/// <summary>
	/// The animated path leaves the current alpha and lets Update raise it, e.g. from 0.3 to 1 in
	/// about seven frames.
	/// </summary>
	public void SetActiveSlot(bool isAnim)
	{				
		if (textGO == null)
		{
			FindObject();
		}		
		if (!isAnim)
		{
			gameObject.SetActive(true);
			textGO.SetActive(false);
			exSprite mySprite = gameObject.GetComponent<exSprite>();
			mySprite.color = new Color(mySprite.color.r, mySprite.color.g, mySprite.color.b, 1.0f);
		}
		else
		{
			gameObject.SetActive(true);
			textGO.SetActive(false);
			isActiveSlotAnim = true;
		}
	}
	
	/// <summary>
	/// Without animation the text keeps its active state and is dimmed along with the sprite; with
	/// animation it is hidden until Update settles the sprite.
	/// </summary>
	public void SetHalfVisible(bool isAnim)
	{
		if (textGO == null)
		{
			FindObject();
		}		
		if (!isAnim)
		{
			gameObject.SetActive(true);
			exSprite mySprite = gameObject.GetComponent<exSprite>();
			MapString myLabel = textGO.GetComponent<MapString>();
			mySprite.color = new Color(mySprite.color.r, mySprite.color.g, mySprite.color.b, 55.0f/255.0f);
			myLabel.color = new Color(myLabel.color.r, myLabel.color.g, myLabel.color.b, 55.0f/255.0f);
		}
		else
		{
			gameObject.SetActive(true);
			textGO.SetActive(false);
			exSprite mySprite = gameObject.GetComponent<exSprite>();
			MapString myLabel = textGO.GetComponent<MapString>();
			mySprite.color = new Color(mySprite.color.r, mySprite.color.g, mySprite.color.b, 55.0f/255.0f);
			myLabel.color = new Color(myLabel.color.r, myLabel.color.g, myLabel.color.b, 55.0f/255.0f);
			isHalfVisible = true;
		}
	}
	
	void FindObject()
	{
		// Requires a direct child named TextAddOne_New; the Set methods call this first if textGO
		// is still null, e.g. when they run before Start.
		textGO = gameObject.transform.FindChild("TextAddOne_New").gameObject;	
	}
	
	void Start ()
	{
		FindObject();
	}
	
	void Update ()
	{
		if (isActiveSlotAnim)
		{		
			exSprite mySprite = gameObject.GetComponent<exSprite>();
			MapString myLabel = textGO.GetComponent<MapString>();
			if (mySprite.color.a < 1.0f)
			{
				mySprite.color = new Color(mySprite.color.r, mySprite.color.g, mySprite.color.b, mySprite.color.a +0.1f);
			}
			else
			{
				mySprite.color = new Color(mySprite.color.r, mySprite.color.g, mySprite.color.b, 1.0f);
			}		
			// The clamp above sets alpha to exactly 1.0, so this exact comparison ends the
			// animation in the same frame.
			if (mySprite.color.a == 1.0f)
			{
				isActiveSlotAnim = false;
			}
		}
		else
		if (isHalfVisible)
		{
			exSprite mySprite = gameObject.GetComponent<exSprite>();
			MapString myLabel = textGO.GetComponent<MapString>();
			// Only raises alpha; a sprite already above 55/255 is set straight to it.
			if (mySprite.color.a < 55.0f/255.0f)
			{
				mySprite.color = new Color(mySprite.color.r, mySprite.color.g, mySprite.color.b, mySprite.color.a +0.1f);
			}
			else
			{
				mySprite.color = new Color(mySprite.color.r, mySprite.color.g, mySprite.color.b, 55.0f/255.0f);
			}		
			if (mySprite.color.a == 55.0f/255.0f)
			{
				// The text appears only once the sprite has settled at half visibility.
				textGO.SetActive(true);
				isHalfVisible = false;
			}
		}
	}
	
}
