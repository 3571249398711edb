/*
 * Shows one playing card as an exSprite and flips it. startAnim squashes the x scale to 0.03 over
 * fFlipDelay. continueAnimation, scheduled for when the squash ends, swaps in the sprite named by
 * sCardTextureName and scales x back to 1. The setters change the type, value or picture name;
 * with bActivate true they show the new sprite at once, and with false the new face appears only
 * at the next flip's midpoint. A click inside a card's collider box flips it, reports its iCardNum
 * to the main camera's westernCamScript and clears the shared press flag.
 */
using System;
using UnityEngine;

public class card_prefab_script : MonoBehaviour 
{
	/// <summary>
	/// Shared by every card: the first accepted press clears it, so no card reacts again until
	/// westernCamScript.starter sets it true for the next deal.
	/// </summary>
	public static bool bGlobalNeedPressProcessing = true;
	const float fFlipDelay = 0.15f;
	
	public exAtlas exA;
	public cardType cType;
	public cardValue cValue;
	public bool bNeedPressProcessing;
	public int iCardNum;
	
	/// <summary>
	/// Picture applied at the flip midpoint; names have the form BonusLevelWestern_Card_TT_VV, or
	/// are the card back name.
	/// </summary>
	string sCardTextureName;
	
	public bool bSide;
	
	// Use this for initialization
	void Start () 
	{
		bSide = false;
		iCardNum = -1;
		bNeedPressProcessing = true;
	}
	
	public void starFliptWithDelay(float fStartDelay)
	{
		Invoke("startAnim", fStartDelay);
	}
	
	public void startAnim()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.03f,
	                                    "time", fFlipDelay,
	                                    "islocal", true));
		Invoke("continueAnimation",fFlipDelay);
	}
	
	void continueAnimation()
	{
		exSprite sprt = gameObject.GetComponent<exSprite>() as exSprite;
		if(sprt != null)
		{
  			sprt.SetSprite(sprt.atlas, sprt.atlas.GetIndexByName(sCardTextureName), false);
		}			
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1,
     	                               "time", fFlipDelay,
                                       "islocal", true));
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if(bGlobalNeedPressProcessing)
			if (Input.GetMouseButtonDown (0) && bNeedPressProcessing) 
			{
		        Vector2 touchPos = Input.mousePosition;
		        Vector3 world = Camera.main.ScreenToWorldPoint (new Vector3 (touchPos.x, touchPos.y, gameObject.GetComponent<Transform>().position.z));
		        // Hit box centred on the card's position, as wide and tall as its BoxCollider's
		        // size.
		        Rect gameObjectRect = new Rect (
			            gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x / 2.0f,
			            gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y / 2.0f,
			            gameObject.GetComponent<BoxCollider>().size.x,
			            gameObject.GetComponent<BoxCollider>().size.y);
					if(gameObjectRect.Contains(world))
					{
						//Проиграем анимацию переворачивания
						startAnim();
						//Скрипт главной камеры
						westernCamScript camScript = ((westernCamScript)Camera.main.GetComponent("westernCamScript"));
						if(camScript != null)
						{
							camScript.cardPressed(iCardNum);
						}
						bGlobalNeedPressProcessing = false;
					}
			}
	}
	
	public void setType(cardType cNewType, bool bActivate)
	{
		cType= cNewType;
	    if(bActivate)
		{
			exSprite sprt = gameObject.GetComponent<exSprite>() as exSprite;
			if(sprt != null)
			{
				if(cType == cardType.typeShit)
					sCardTextureName = "BonusLevelWestern_CardShirt";
				else
					sCardTextureName = string.Format("BonusLevelWestern_Card_{0:00}_{1:00}", (int)cType, (int)cValue); 
	  			sprt.SetSprite(sprt.atlas, sprt.atlas.GetIndexByName(sCardTextureName), false);
			}
		}
	}
	
	public void setValue(cardValue cNewValue, bool bActivate)
	{
		cValue = cNewValue;
	    if(bActivate)
		{
			exSprite sprt = gameObject.GetComponent<exSprite>() as exSprite;
			if(sprt != null && cType != cardType.typeShit)
			{
				sCardTextureName = string.Format("BonusLevelWestern_Card_{0:00}_{1:00}", (int)cType, (int)cValue); 
	  			sprt.SetSprite(sprt.atlas, sprt.atlas.GetIndexByName(sCardTextureName), false);
			}
		}

	}
	
	
	public void setCardPict(string sNew, bool bActivate)
	{
		sCardTextureName = sNew;
		if(sCardTextureName != "BonusLevelWestern_CardShirt")
		{
			// Reads the two-digit fields back out of the name: in BonusLevelWestern_Card_02_11 the
			// type starts at index 23 (02) and the value at index 26 (11).
			cType = (cardType)Convert.ToInt32(sCardTextureName.Substring(23, 2));
			cValue = (cardValue)Convert.ToInt32(sCardTextureName.Substring(26, 2));
		}
		else
		    cType = cardType.typeShit;
		if(bActivate)
		{
			exSprite sprt = gameObject.GetComponent<exSprite>() as exSprite;
			if(sprt != null)
			{
	  			sprt.SetSprite(sprt.atlas, sprt.atlas.GetIndexByName(sCardTextureName), false);
			}
		}
	}
	
	/// <summary>
	/// Orders cards by cValue only and ignores the type; returns 1, -1 or 0.
	/// </summary>
	public static int Compare(card_prefab_script cardOne, card_prefab_script cardTwo)
	{
	    if (cardOne.cValue > cardTwo.cValue)
	        return 1;
	    else if (cardOne.cValue < cardTwo.cValue)
	        return -1;
	    else
	        return 0;
	}
}
