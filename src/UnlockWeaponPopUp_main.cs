/*
 * Shows a purchase popup that unlocks all weapons or buys a bonus pack. SetMessageText chooses the
 * store item and the texts, Start shows that item's price, and the popup then slides in over a
 * dark backdrop. Buy asks PurchaseController to buy the item and hides the popup. SetDescription
 * wraps the description to a width by measuring each word with a hidden font object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnlockWeaponPopUp_main : PopUp_SuperClass
{
	public GameObject buttonCloseGO;
	public GameObject buttonBuyGO;
	
	public exSpriteFont captionFont;
	public exSpriteFont infoFont;
	public exSpriteFont costText;
	private static GameObject plane;
	
	private bool isButtonTap = false;
	/// <summary>
	/// The item defaults to unlocking all weapons and is replaced only for bonus items. Because
	/// Start runs on the first frame, a SetMessageText call made right after creation changes the
	/// item before its price is looked up.
	/// </summary>
	private string strItemBuy = Config.PURCHASES_UNLOCK_ALL_WEAPON;
	
	public exSpriteFont font_test;
	
	public void SetMessageText(SHOP_ITEMTYPE itemType, string item)
	{
		buttonLang lang = null;
		// Any buttonLang component on the two labels is disabled before this method sets their
		// text.
		lang = captionFont.GetComponent<buttonLang>();
		if (lang != null)
		{
			lang.enabled = false;
		}
		
		lang = infoFont.GetComponent<buttonLang>();
		if (lang != null)
		{
			lang.enabled = false;
		}
		string captionText, infoText;
		string countBonus = string.Empty;
		if (itemType == SHOP_ITEMTYPE.WEAPON)
		{
			captionText = Localization.GetText("POPUP_UNLOCK_ALL_WEAPON_CAPTION");
			if (Config.isWeaponMashineGunUnlock)
			{
				infoText = Localization.GetText("POPUP_UNLOCK_WEAPON2");
			}
			else 
			{
				infoText = Localization.GetText("POPUP_UNLOCK_WEAPON");
			}
		}
		else
		{
			// A bonus item name becomes a pack name by replacing "Bonus" with "Pack". The pack's
			// buy count plus its localized description then fill the %s in the bonus text.
			strItemBuy = item.Replace("Bonus", "Pack");
			captionText = Localization.GetText("POPUP_UNLOCK_BONUS_CAPTION");
			infoText = Localization.GetText("POPUP_UNLOCK_BONUS");
			string itemCount = PurchaseController.GetItemBuyCount(strItemBuy);
			countBonus = itemCount + Localization.GetText("ITEM_DESCRIPTION_" + strItemBuy);
		}
		
		captionFont.text = captionText.ToUpper();
		SetDescription(infoText, infoFont , font_test ,countBonus, 700);
	}
	
	void OnBuyTap(){
		// The flag lets a second tap during the hide animation do nothing, so only one purchase is
		// started.
		if (isButtonTap)
			return;
		isButtonTap = true;
		
		PurchaseController.BuyItem (strItemBuy);
		Hide ();
	}
	void SendBuySuccesMessage()
	{
		// The shop menu is found by its clone name, and nothing is sent when it is not open.
		GameObject go = GameObject.Find("ShopMenu_prefab(Clone)");
		if (go != null)
		{
			go.SendMessage("OnItemPurchase", "OK");
		}
	}
	void SendBuyFailMessage()
	{
		GameObject go = GameObject.Find("ShopMenu_prefab(Clone)");
		if (go != null)
		{
			go.SendMessage("OnItemPurchase", "ERROR");
		}
	}
	
	
	void OnCloseTap(){
		Hide ();
	}
	void OnShowComplete(){
		buttonCloseGO.GetComponent<buttons2> ().doUpAction = OnCloseTap;
		buttonBuyGO.GetComponent<buttons2> ().doUpAction = OnBuyTap;
	}
	
	void Show(){
		iTween.MoveTo (gameObject, iTween.Hash("islocal", true, "y", 0, "easetype", iTween.EaseType.easeOutElastic,"time", 0.5f, "oncomplete", "OnShowComplete"));
		plane = Instantiate(blackPlane) as GameObject;
		plane.transform.position = new Vector3(plane.transform.position.x, plane.transform.position.y, gameObject.transform.position.z + 1.5f);
		plane.GetComponent<DarkPlane>().FadeIn();
	}
	void OnHideComplete(){
		if (plane != null)
		{
			Destroy(plane.GetComponent<DarkPlane>().plane);
			Destroy(plane);
			plane = null;
		}
		Destroy (gameObject);
	}
	void Hide(){
		plane.GetComponent<DarkPlane>().FadeOut();
		iTween.MoveTo (gameObject, iTween.Hash( "islocal", true, "y", -540, "easetype", iTween.EaseType.easeInBack,"time", 0.5f, "oncomplete", "OnHideComplete" ));
	}
	
	void Start () {
		string cost = PurchaseController.GetItemCost(strItemBuy);
		// An empty price string leaves the label's existing text in place.
		if (cost != string.Empty)
		{
			costText.text = cost;
		}
		PopUp_SuperClass.isPopUpDisplayedNow = true;
		transform.position = new Vector3(0, 540, Camera.main.transform.position.z + 2);
		Show ();
	}
	
	//═══════════════════════════════════════════ UTILITIES ═════════════════════════════════════
	private void SetDescription(string str , exSpriteFont fontToShow , exSpriteFont tmpFont , string substring = "" , float MAX_WIDTH = 330)
	{
		// The %s substitution is made only when a substring is given.
		if (substring != string.Empty)
		{
			str = str.Replace("%s", substring);
		}
		List<string> stringList = new List<string>();
		int textLen = 0;
		// Splits the text at single spaces, so "Buy 5 packs" becomes "Buy", "5" and "packs"; two
		// spaces in a row produce an empty word, and a trailing empty piece is skipped by the
		// break.
		do{
			int ind = str.IndexOf(" ", textLen);
			if (ind == -1)
			{
				ind = str.Length;
				if (ind - textLen <= 0)
				{
					break;
				}
			}
			string tmpStr = str.Substring(textLen, ind - textLen);
			stringList.Add(tmpStr);
			textLen = ind + 1;
		}
		while(textLen < str.Length);
		
		// The measuring font is active only while words are measured.
		tmpFont.gameObject.SetActive(true);
		fontToShow.text = string.Empty;
		float newStringWidth = 0;
		fontToShow.Commit();
		for(int i = 0; i < stringList.Count; i++)
		{
			string tmpStr = stringList[i];
			tmpStr = tmpStr + " ";
			tmpFont.text = tmpStr;
			tmpFont.Commit();
			
			// A word that would push the line past MAX_WIDTH starts a new line, unless the line is
			// still empty, so a single over-wide word stays on its own line. With MAX_WIDTH 700
			// and word widths 400 and 350, the second word wraps because 750 is over 700, and the
			// new line starts at 350.
			if ((newStringWidth + tmpFont.boundingRect.width) > MAX_WIDTH && newStringWidth > 0)
			{
				fontToShow.text += "\n";
				newStringWidth = tmpFont.boundingRect.width;
			}
			else
			{
				newStringWidth += tmpFont.boundingRect.width;
			}
			fontToShow.text += tmpStr;
		}
		tmpFont.gameObject.SetActive(false);
		
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape closes the popup without buying.
			OnCloseTap();
		}
	}
}
