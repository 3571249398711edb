/*
 * Popup for when the player lacks coins. Start picks the first coin pack, in "Gold_Money" index
 * order, whose coin count covers needCoinsToBuy, or the last pack if none does. It then fills the
 * labels and slides the popup in over a dark plane. Buttons are wired only when the slide-in ends.
 * Closing slides the popup out, then destroys the plane and the popup; the base class's OnDestroy
 * clears the shared popup flag.
 */
using System;
using UnityEngine;

[Serializable]
public class NotMoneyPopUp_main : PopUp_SuperClass
{

	public int COINS_NOMINAL_COUNT = 5;
	public GameObject buttonCloseGO;
	public GameObject buttonBuyGO;

	public exSpriteFont textCaption;
	public exSpriteFont textCoins;
	public exSpriteFont textCost;

	public int needCoinsToBuy = 0;

	/// <summary>
	/// Static, so every instance of this popup shares one plane reference.
	/// </summary>
	private static GameObject plane;

	private string currentItemID;

	private void OnItemPurchase( string retval )
	{
		PurchaseController.isBuyInProgress = false;
		// A reply of "ERROR" only clears the in-progress flag and leaves the popup open. Any other
		// reply counts as success and closes it.
		if( retval == "ERROR" )
		{
			return;
		}
		PurchaseController.OnItemBuySuccess();
		OnCloseTap();
	}

	private void OnBuyTap()
	{
		// The plugin reports back by calling OnItemPurchase on the object with this name, which is
		// why it is registered before buying.
		PurchasePlugin.SetObjForNotification( gameObject.name, "OnItemPurchase" );
		PurchaseController.BuyItem( currentItemID );
	}

	private void OnCloseTap()
	{
		Hide();
	}

	void OnShowComplete()
	{
		buttonCloseGO.GetComponent<buttons2>().doUpAction = new buttons2.ClickHandler( OnCloseTap );
		buttonBuyGO.GetComponent<buttons2>().doUpAction = new buttons2.ClickHandler( OnBuyTap );
	}

	void Show()
	{
		bgMusicController.instance.PlayEffect( AudioEffect_.effect_shopMoneyPopup );
		iTween.MoveTo( gameObject, iTween.Hash( "islocal", true, "y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "oncomplete", "OnShowComplete" ) );
		plane = Instantiate( blackPlane ) as GameObject;
		plane.transform.position = new Vector3( plane.transform.position.x, plane.transform.position.y, gameObject.transform.position.z + 1.5f );
		plane.GetComponent<DarkPlane>().FadeIn();
	}


	void OnHideComplete()
	{
		if( plane != null )
		{
			Destroy( plane.GetComponent<DarkPlane>().plane );
			Destroy( plane );
			plane = null;
		}

		Destroy( gameObject );


	}

	void Hide()
	{
		if( plane != null )
		{
			plane.GetComponent<DarkPlane>().FadeOut();

		}
		iTween.MoveTo( gameObject, iTween.Hash( "islocal", true, "y", -540, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "oncomplete", "OnHideComplete" ) );

	}

	void Start()
	{

		for( int i = 1; i <= COINS_NOMINAL_COUNT; i++ )
		{
			currentItemID = "Gold_Money" + i.ToString();

			int cnt = Convert.ToInt32( PurchaseController.GetItemBuyCount( currentItemID ) );
			if( needCoinsToBuy <= cnt )
			{
				break;
			}
		}
					
				

		textCaption.text = Localization.GetText( "POPUP_NOT_MONEY" );
		textCoins.text = PurchaseController.GetItemBuyCount( currentItemID );
		textCost.text = PurchaseController.GetItemCost( currentItemID );
		PopUp_SuperClass.isPopUpDisplayedNow = true;
		transform.position = new Vector3( 0f, 540f, Camera.main.transform.position.z + 2.0f );
		Show();
	}

	void Update()
	{
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			OnCloseTap();
		}
	}





}
