/*
 * Holds the display and data of one bonus slot. SetBonusItem swaps its sprite to the atlas entry
 * named by the item. SetItemCost stores the cost and prints it on the costs label. The getters
 * return what was stored. AnimationView scales the whole object, and a scale-down to zero removes
 * it.
 */
using UnityEngine;

public class BonusItemContainer : MonoBehaviour
{

	public GameObject bonusGO;
	public GameObject costsGO;
	public GameObject costsContainerGO;
	public GameObject containerGO;

	int iItemCost = 0;
	string sItemName;
	string sConfigName;

	/// <summary>
	/// iTween calls this when a scale tween ends. The object is destroyed only when the x scale is
	/// exactly zero, so AnimationView(1f, 0f, …) acts as a remove animation.
	/// </summary>
	void OnAnimationComplete()
	{
		if( gameObject.transform.localScale.x == 0f )
		{
			Destroy( gameObject );
		}
	}

	public void AnimationView( float start, float end, iTween.EaseType type )
	{
		gameObject.transform.localScale = new Vector3( start, start, start );
		iTween.ScaleTo( gameObject, iTween.Hash( "time", 0.25f, "islocal", true, "x", end, "y", end, "z", end, "easetype", type, "oncomplete", "OnAnimationComplete", "oncompletetarget", gameObject ) );

	}

	public void CostBlink()
	{
	
	}

	public void SetVisibleContainer( bool flag )
	{
		costsGO.SetActive( flag );
		costsContainerGO.SetActive( flag );
	}

	public void SetVisibleCost( bool flag )
	{	
		containerGO.SetActive( flag );
	}

	public void SetBonusConfigName( string item )
	{
		sConfigName = item;
	}

	public void SetBonusItem( string item )
	{

		sItemName = item;
		exSprite ss = bonusGO.GetComponent<exSprite>();
		ss.SetSprite( ss.atlas, ss.atlas.GetIndexByName( item ) );
	}

	public void SetItemCost( int cost )
	{		

		iItemCost = cost;
		exSpriteFont text = costsGO.GetComponent<exSpriteFont>();
		text.text = cost.ToString();
	}

	public int GetItemCost()
	{		
		return iItemCost;
	}

	public string GetItemName()
	{
		return sItemName;
	}

	public string GetBonusConfigName()
	{
		return sConfigName;
	}
}
