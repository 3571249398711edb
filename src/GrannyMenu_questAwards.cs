/*
 * Shows and grants one quest award. An empty type means coins, added to
 * ResourceMenu_Main.FullCoinsCount. Any other type is an item whose buy count grows by the count,
 * and which is first marked NEED_BUY when needUnlock is set. SetAwardsIco must run before
 * SetAwardsCount, which reads the stored type to decide on the "x" suffix.
 */
using UnityEngine;

public class GrannyMenu_questAwards : MonoBehaviour {
	
	public exSprite awardsIcoSprite;
	public exSpriteFont awardsText;
	
	bool isInit = false;
	
	string curType;
	int curCount;
	
	[HideInInspector]
	public bool needUnlock;
	
	public void SetAwardsIco(string type)
	{
		curType = type;
		if(type==string.Empty)
		{
			return;
		}
		int ind = -1;
		ind = awardsIcoSprite.atlas.GetIndexByName(curType);

		if(ind == -1)
		{
			return;
		}

		awardsIcoSprite.SetSprite(awardsIcoSprite.atlas,ind,false);
	}
	
	public void GetAwards()
	{
		if(curType==string.Empty)
		{
			ResourceMenu_Main.FullCoinsCount+=curCount;
			return;
		}

		if(needUnlock)
		{
			Config.SetWeaponStatus (curType,WEAPON_STATUS.NEED_BUY);
		}
		if(curCount>0)
		{
			Config.SetItemBuyCount(curType,Config.GetItemBuyCount(curType)+curCount);
		}
	}
	
	public void SetAwardsCount(int count)
	{
		float interval = 10;
		curCount = count;
		awardsText.text = count.ToString();
		if(curType!=string.Empty)
		{	
			awardsText.text+="x";
		}
		if(count==0)
		{
			awardsText.gameObject.SetActive(false);
			return;
		}
		awardsText.gameObject.SetActive(true);
		// Places the count text the icon's width plus 10 units left of the icon's position,
		// keeping the text's own y and z.
		awardsText.gameObject.transform.position=new Vector3(
			awardsIcoSprite.gameObject.transform.position.x-awardsIcoSprite.width-interval,
			awardsText.gameObject.transform.position.y,
			awardsText.gameObject.transform.position.z);
	}
}
