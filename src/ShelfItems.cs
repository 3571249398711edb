/*
 * Builds and runs a scrolling shop shelf. On Start it parses an XML description asset into node
 * lists per item type, then creates one item element and one shelf row for each configured item of
 * the chosen type, and lays them out for the scroller. Item elements report taps back to this
 * component by method name. Each tap handler first rejects the tap while the shelf is scrolling,
 * outside the shelf click box, behind a popup or during a tutorial. Coin purchases are settled
 * here against ResourceMenu_Main.FullCoinsCount. Store purchases go through PurchaseController and
 * come back asynchronously to OnItemPurchase. Equipped weapon, robot and bonus items are mirrored
 * into slot scripts and saved through Config.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;

public class ShelfItems : MonoBehaviour {
  /// <summary>
  /// Parsed in Start. Its /Items/Item nodes carry a type attribute (weapon, bonus, robot, money or
  /// pack) and a tag child, which GetItemDescription matches against item names.
  /// </summary>
  public TextAsset xmlFileitemDescription;
  //Scripts
  MainScript tmpMainScript;
  Scroling tmpScrolling;
	//Elements
	public GameObject freeCoinsGO;//FreeCoinsElemen - бесплатные кредиты от SuperSonic
  public GameObject shelfObjectOriginal;
  public GameObject prefab_itemElement;
  public GameObject prefab_FoxWeapon;
	public GameObject prefab_NotMoney;
	public GameObject prefab_UnlockWeapon;
	public exAtlas atlasStaticElements;
  //остальные вещи
  public ItemProperty[] itemsDescription;
  /// <summary>
  /// Holds one shelf row per created item. CreateShelfElements builds it with the same count as
  /// arrayItems, and SetBeginPosition relies on the two lists having equal length.
  /// </summary>
  [HideInInspector]
  public List<GameObject> arrayShelf = null;//<-Shelf
  /// <summary>
  /// Only taps on items whose world x/y position lies inside this box's extent are accepted (see
  /// GetItemTouchInRect).
  /// </summary>
  public BoxCollider shelfClickRect;
	
	
	public GameObject      buttonUnlockAllWeaponGO;//- butDelete_remove
	public GameObject      buttonGetFreeCoinsGO;//- buttonAload
	public GameObject      buttonRemoveAds;//- buttonAdd_remove
	
  [HideInInspector]
  public List<GameObject> arrayItems = null;//Все элементы что есть на лотке

  public GameObject cabinetConteiner;

  private GameObject foxWeapon = null;//глаз лисы
  private GameObject foxWeaponTmp = null;//пистолет на руке лисы
	
	Rect       cabinetRect;//Размер шкафа
	float      prevScrollDirection;
	exClipping clip;
	Vector3    mouseButtonDown;//позиция при нажатии на кнопку мыши или тача
	
  private XmlDocument xmlDoc;
  /// <summary>
  /// Indexed by (int)SHOP_ITEMTYPE. Start allocates five entries and fills one per queried item
  /// type.
  /// </summary>
  private XmlNodeList[] xmlItems;
	
	/// <summary>
	/// Cleared by OnWeaponAnimationGetComplete. While it is true, GetWeapon, GetRobot and
	/// OnItemEventGet ignore taps.
	/// </summary>
	private bool       isWeaponChanged = false;//флаг что идет смена прицела  - нужно чтобы блочить нажатия на пистолеты
	
	//для новой смены прицела
	private bool isBondleLoad = false;
	private bool isAnimationEnd = false;
  
  
  //SLOTS
  public SlotItem_Script script_weaponSlot;
  public SlotItem_Script script_robotSlot;
  public SlotItem_Script[] script_bonus_Slots;

	/// <summary>
	/// Button to hide after a successful store purchase. Click handlers set it before buying;
	/// OnItemPurchase, or closing the unlock popup, clears it.
	/// </summary>
	GameObject   buttonToHide;
	
	//___________________________________
	void ShowHelp(int number){
    // The tutorial's shown flag is reset first so the tutorial displays again even if the player
    // has already seen it.
    Config.SetTutorialWasShown( number, false );
    TutorialHelper.instance.ShowTutorial( number );
	}
	//____________________________________________________________
	void ShowBonusTutorial(){
    // If another tab is active, the call switches to the bonus tab instead of showing help. The
    // tutorial appears only when this tab is already active.
    if ( tmpMainScript.bButtonActive != ShopDefines.BUTTON_BONUS ){
      tmpMainScript.OnClickButtonBonus();
    }else{
      ShowHelp(210);
    }
	}
  //____________________________________________________________
  void ShowRobotTutorial(){
    if ( tmpMainScript.bButtonActive != ShopDefines.BUTTON_ROBOT ){
      tmpMainScript.OnClickButtonRobot();
    }else{
      ShowHelp(211);
    }
  }
  //____________________________________________________________
  void ShowWeaponTutorial(){
    if ( tmpMainScript.bButtonActive != ShopDefines.BUTTON_WEAPON ){
      tmpMainScript.OnClickButtonWeapon();
    }else{
      ShowHelp(212);
    }
  }
  //____________________________________________________________
  bool GetItemTouchInRect( GameObject tapItem ){
    // Builds the collider's world rectangle as transform position plus center minus half size,
    // ignoring z and scale. Example: position x 0, center x 10 and size x 100 give a rect from -40
    // to 60 on x.
    Rect	rect = new Rect(shelfClickRect.gameObject.transform.position.x +
                          shelfClickRect.center.x - shelfClickRect.size.x / 2f,
            				      shelfClickRect.gameObject.transform.position.y +
                          shelfClickRect.center.y - shelfClickRect.size.y / 2f,
                          shelfClickRect.size.x,
                          shelfClickRect.size.y );
    return rect.Contains( tapItem.transform.position );
  }

  //____________________________________________________________
  void OnUnlockAllVideoClick( buttons3 _button )
  {
    buttonToHide = _button.gameObject;
    // Points the store's result callback at this object's OnItemPurchase before the purchase
    // starts, so the clicked button can be hidden on success.
    PurchasePlugin.SetObjForNotification(gameObject.name, "OnItemPurchase");
    PurchaseController.BuyItem ( "VIDEO_UNLOCK" );
  }
  void OnUnlockMashineGunClick( buttons3 _button )
  {
    buttonToHide = _button.gameObject;
    // Registers the purchase callback and opens the unlock popup instead of buying directly.
    PurchasePlugin.SetObjForNotification(gameObject.name, "OnItemPurchase");
		//NewUnlockWeaponPopUp_init
		GameObject tmp = Instantiate(prefab_UnlockWeapon) as GameObject;
  }
  void OnUnlockAllWeaponClick( buttons3 _button )
  {
    // Can be called with a null button, in which case buttonToHide keeps its current value.
    if(_button != null) buttonToHide = _button.gameObject;
    PurchasePlugin.SetObjForNotification(gameObject.name, "OnItemPurchase");

		//NewUnlockWeaponPopUp_init
		GameObject tmp = Instantiate(prefab_UnlockWeapon) as GameObject;
    // When the popup closes, the handler unsubscribes itself and clears buttonToHide. A purchase
    // result that arrives later therefore no longer hides this button.
    tmp.GetComponent<PopUp_SuperClass>().doPopupWasClosedAction += PopupWasClosedHandler;
  }
  private void PopupWasClosedHandler(PopUp_SuperClass popup) {
    popup.doPopupWasClosedAction -= PopupWasClosedHandler;
    buttonToHide = null;
  }
  
	void OnRemoveAdsClick( buttons3 _button )
  {
    buttonToHide = _button.gameObject;
    PurchasePlugin.SetObjForNotification(gameObject.name, "OnItemPurchase");
    PurchaseController.BuyItem ( "REMOVE_ADS" );
  }
	//____________________________________________________________
  void logDictionary( Dictionary<string,object> dict )
  {
    // Credits the coins named in the receivedCredits entry of a finished-ad event and plays the
    // buy sound only for a positive amount. The analytics event is logged for every call,
    // including an amount of zero.
    int coinsAmount = 0;
    coinsAmount += Convert.ToInt32( dict["receivedCredits"] ); 
    if ( coinsAmount > 0 ) {
      ResourceMenu_Main.FullCoinsCount += coinsAmount;
      bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopAfterBuy);
    }
    var logParams = new Dictionary<string,string>(){ { "coins_amount", coinsAmount.ToString() } };
    FlurryAgent.Instance.LogEvent("Increase_coins_for_SuperSonicView", logParams );
  }

  //____________________________________________________________
  //brandConnectNoMoreOffersEvents
  void brandConnectNoMoreOffersEvent()
  {
    // Hides the free coins button once the offer provider reports that it has no more offers.
    if ( buttonGetFreeCoinsGO != null )
    {
      buttonGetFreeCoinsGO.GetComponent<ShopHideButton>().HideButton();
    }
  }
  void brandConnectWindowDidCloseEvent()
  {
    // Restores the shop music, which OnGetFreeCoinsClick stopped before opening the offer window.
    bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.shopMenu);
  }
	//____________________________________________________________
  void brandConnectDidFinishAdEvent( Dictionary<string,object> dict )
  {
    logDictionary( dict );
  }
  void OnGetFreeCoinsClick( buttons3 _button )
  {
    bgMusicController.instance.StopSound();
    SuperSonicBinding.showBrandConnect();
  }

	//____________________________________________________________
  void OnItemPurchase( string retval )
  {
    // Store callback named in SetObjForNotification. "ERROR" means failure and any other value
    // counts as success. The in-progress flag is cleared first in both cases, so a new purchase
    // can start.
    PurchaseController.isBuyInProgress = false;
		if (retval == "ERROR") {
			buttonToHide = null;
			return;
		}
    bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopAfterBuy);
    PurchaseController.OnItemBuySuccess();
    if ( buttonToHide != null )
		{
			ShopHideButton tmp = buttonToHide.GetComponent<ShopHideButton>();
			if(tmp != null) tmp.HideButton();
			buttonToHide = null;
		}
    // Pack and weapon-unlock purchases change how several items look, so matching shelf elements
    // are rebuilt: PACK and BONUS elements after a pack, WEAPON elements after either weapon
    // unlock. Money purchases rebuild nothing.
    if ( (PurchaseController.GetPurchaseType() == PurchaseController.PURCHASE_PRODUCT_TYPE.weapon_unlock) ||
		    (PurchaseController.GetPurchaseType() == PurchaseController.PURCHASE_PRODUCT_TYPE.pack) ||
				(PurchaseController.GetPurchaseType() == PurchaseController.PURCHASE_PRODUCT_TYPE.weapon_unlockMashineGun)  
		)
    {
      foreach (GameObject tmpObj in arrayItems)
      {
        ItemToBuy_script tmpScript = tmpObj.GetComponent<ItemToBuy_script>();
        if ( ( tmpScript.ItemType == SHOP_ITEMTYPE.PACK &&
				       PurchaseController.GetPurchaseType() == PurchaseController.PURCHASE_PRODUCT_TYPE.pack) ||
             ( tmpScript.ItemType == SHOP_ITEMTYPE.BONUS &&
               PurchaseController.GetPurchaseType() == PurchaseController.PURCHASE_PRODUCT_TYPE.pack) ||
             ( tmpScript.ItemType == SHOP_ITEMTYPE.WEAPON &&
							 ( PurchaseController.GetPurchaseType() == PurchaseController.PURCHASE_PRODUCT_TYPE.weapon_unlock  ||
							   PurchaseController.GetPurchaseType() == PurchaseController.PURCHASE_PRODUCT_TYPE.weapon_unlockMashineGun
							 )
						 )
           )
        {
          tmpScript.CreateItem();
        }
      }
    }
  }
  
	//____________________________________________________________
	void OnSlotClick( SlotItem_Script script )
	{
    // Slot taps are ignored while a tutorial is on screen.
    if ( Tutorial.isShowing ) return;
    
    // A weapon slot tap leads to the weapon tutorial path whether or not the slot is filled. Only
    // bonus and robot slots are emptied below.
    if( script.slotType == SLOT_ITEM_TYPE.weapon ) ShowWeaponTutorial();
    
    
		// An empty bonus or robot slot opens its tab or tutorial instead of removing anything.
		if( script.isSlotEmpty() ){
      if( script.slotType == SLOT_ITEM_TYPE.bonus ) ShowBonusTutorial();
      else if( script.slotType == SLOT_ITEM_TYPE.robot ) ShowRobotTutorial();
      return;
    }
		
		if( script.getSlotType() == SLOT_ITEM_TYPE.bonus )
		{
      // Hidden bonus slots ignore taps.
      if ( script.IsHide ) return;
      // Returning a bonus adds one to its stored buy count, clears the saved slot and gives one
      // item back to the matching shelf element.
      Config.SetItemBuyCount(script.ItemName, Config.GetItemBuyCount(script.ItemName)+ 1);
      Config.SetItemInSlot(script.SlotID, Config.ITEM_SLOT_EMPTY);
			foreach (GameObject tmpObj in arrayItems)
			{
				ItemToBuy_script tmpScript = tmpObj.GetComponent<ItemToBuy_script>();
        string tmpString = tmpScript.ItemName;
        // Shelf names are mapped by replacing Pack with Bonus, so an element named XPack matches a
        // slot holding XBonus. Only the first match gets the extra item.
        tmpString = tmpString.Replace("Pack","Bonus");
        if ( tmpString == script.ItemName )
        {
          tmpScript.IItemsCount++;
          break;
        }
			}
			script.RemoveWithAnim();
		}else
    if( script.getSlotType() == SLOT_ITEM_TYPE.robot )
    {
      // Clears the current robot both in memory and in Config, then rebuilds the first shelf
      // element with the same name so its display is refreshed.
      ResourceMenu_Main.CurrenRobot = string.Empty;
      Config.SetRobotInSlot(string.Empty);
      script.RemoveWithAnim();
      foreach ( GameObject tmpObj in arrayItems ){
        ItemToBuy_script tmpScript = tmpObj.GetComponent<ItemToBuy_script>();
        if ( tmpScript.ItemName == script.ItemName ){
          tmpScript.CreateItem();
          break;
        }
      }
    }
	}
  //____________________________________________________________
  void GetRobot( ItemToBuy_script script ){
    // Uses the same input guards as the tap handlers, because GetRobot is also called directly
    // from the buy and unlock handlers.
    if ( tmpScrolling.scrollVelocity != 0 ) return;
    if ( isWeaponChanged ) return;
    if ( PopUp_SuperClass.isPopUpDisplayedNow ) return;
    if ( Tutorial.isShowing ) return;
    
    bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtunEquip);
    // Checks run in this order: already equipped, not bought (locked or still needing purchase),
    // then no plays left. Each case blinks the status icon, and every case except already equipped
    // also shows a tutorial.
    if( script.IsEquipped ){
      script.StatusIcoBlimk();
      return;
    }
    
    if( script.WeaponStatus != WEAPON_STATUS.BUY )
    {
      script.StatusIcoBlimk();
      if ( script.WeaponStatus == WEAPON_STATUS.LOCKED )
      {
        if ( script.isItemLockedByGremma ) ShowHelp(219);
        else ShowHelp(217);
      }
      else if ( script.WeaponStatus == WEAPON_STATUS.NEED_BUY ) ShowHelp(217);
      return;
    }
    // Only a count of exactly zero blocks equipping.
    if ( script.RemainingPlayCount == 0 ){
      script.StatusIcoBlimk();
      ShowHelp(216);
      return;
    }
    
    // Unequips and rebuilds the first other equipped element, so that only one robot shows as
    // equipped, then equips this one, saves it as the current robot and fades it into the robot
    // slot.
    foreach ( GameObject tmpObj in arrayItems ){
      ItemToBuy_script tmpScript = tmpObj.GetComponent<ItemToBuy_script>();
      if ( tmpScript.IsEquipped && script.ItemName != tmpScript.ItemName &&
           script.ItemType == SHOP_ITEMTYPE.ROBOT ){
        tmpScript.IsEquipped = false;
        tmpScript.CreateItem();
        break;
      }
    }
    
    script.IsEquipped = true;
    script.CreateItem();
    ResourceMenu_Main.CurrenRobot = script.ItemName;
    AddRobotToSlot( script.ItemName, true );
  }
  //____________________________________________________________
  void GetWeapon( ItemToBuy_script script ){
    // Same guards and status order as GetRobot, but with weapon tutorials and the weapon slot.
    if ( tmpScrolling.scrollVelocity != 0 ) return;
    if ( isWeaponChanged ) return;
    if ( PopUp_SuperClass.isPopUpDisplayedNow ) return;
    if ( Tutorial.isShowing ) return;
    
    bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtunEquip);
    SetFoxSprite( script.ItemName );
    if( script.IsEquipped ){
      script.StatusIcoBlimk();
      return;
    }

    if( script.WeaponStatus != WEAPON_STATUS.BUY ){
      script.StatusIcoBlimk();
      if ( script.WeaponStatus == WEAPON_STATUS.LOCKED ) ShowHelp(213);
      else if ( script.WeaponStatus == WEAPON_STATUS.NEED_BUY ) ShowHelp(214);
      return;
    }
    if ( script.RemainingPlayCount == 0 )
    {
      script.StatusIcoBlimk();
      ShowHelp(215);
      return;
    }
    
    // Unequips the first other equipped weapon before marking this one equipped, then saves it as
    // the current weapon.
    foreach ( GameObject tmpObj in arrayItems ){
      ItemToBuy_script tmpScript = tmpObj.GetComponent<ItemToBuy_script>();
      if ( tmpScript.IsEquipped && script.ItemName != tmpScript.ItemName && 
           script.ItemType == SHOP_ITEMTYPE.WEAPON )
      {
        tmpScript.IsEquipped = false;
        tmpScript.CreateItem();
        break;
      }
    }
    
    script.IsEquipped = true;
    script.CreateItem();
    ResourceMenu_Main.CurrenWeapon = script.ItemName;
    AddWeaponToSlot( script.ItemName, true );
  }
	//____________________________________________________________
  void GetBonus( ItemToBuy_script script ){
    // Has no input guards of its own and relies on those in OnItemEventGet. Moves one owned bonus
    // into the first empty bonus slot and saves it by slot index. Example: with slots 0 and 1
    // filled and slot 2 empty, a count of 3 becomes 2 and slot 2 receives the item.
    int tmpCounter = script.IItemsCount;
    bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtunEquip);
    if ( tmpCounter > 0 ){
      for ( int i = 0; i < script_bonus_Slots.Length; i++ ){
        if ( script_bonus_Slots[i].isSlotEmpty() ){
          script.IItemsCount--;
          Config.SetItemInSlot( i, script.ItemName );
          script_bonus_Slots[i].ItemName = script.ItemName;
          script_bonus_Slots[i].ChangeImageSimple();
          script_bonus_Slots[i].ShowWithAnim();
          return;
        }
      }
      // Every slot is filled, so the count is left unchanged and the item icon blinks.
      script.BlincItemIco();
		}else
    if ( script.WeaponStatus == WEAPON_STATUS.LOCKED )
		{
			// With no bonus owned, only a locked item shows help; any other status does nothing
			// beyond the sound.
			ShowHelp(218);
    }
  }
  //____________________________________________________________
	void OnItemEventGet( GameObject obj )
	{
		// Routes a get tap by item type. MONEY and PACK elements are not handled here.
		if( tmpScrolling.scrollVelocity != 0 ) return;
    if ( isWeaponChanged ) return;
    if ( !GetItemTouchInRect( obj ) ) return;
    if ( PopUp_SuperClass.isPopUpDisplayedNow ) return;
    if ( Tutorial.isShowing ) return;

    ItemToBuy_script tapItem = obj.GetComponent<ItemToBuy_script>();
    if( tapItem.ItemType == SHOP_ITEMTYPE.WEAPON ){
      GetWeapon( tapItem );
    }else
    if ( tapItem.ItemType == SHOP_ITEMTYPE.BONUS ){
      GetBonus( tapItem );
		}else
    if ( tapItem.ItemType == SHOP_ITEMTYPE.ROBOT ){
      GetRobot( tapItem );
    }
	}
  //____________________________________________________________
  void OnItemEventUnlock( GameObject obj ){
    // Bonus and weapon unlocks open the store unlock popup, and weapons queue the unlock-all
    // button for hiding. Other types pay CountMoneyToUnlock in coins.
    if( tmpScrolling.scrollVelocity != 0 ) return;
    if ( !GetItemTouchInRect( obj ) ) return;
    if ( PopUp_SuperClass.isPopUpDisplayedNow ) return;
    if ( Tutorial.isShowing ) return;

    ItemToBuy_script tapItem = obj.GetComponent<ItemToBuy_script>();
    if( (tapItem.ItemType == SHOP_ITEMTYPE.BONUS )||
      (tapItem.ItemType == SHOP_ITEMTYPE.WEAPON) ){
			if(tapItem.ItemType == SHOP_ITEMTYPE.WEAPON) buttonToHide = buttonUnlockAllWeaponGO;
			else buttonToHide = null;
      PurchasePlugin.SetObjForNotification(gameObject.name, "OnItemPurchase");
			GameObject tmp = Instantiate(prefab_UnlockWeapon) as GameObject;
			tmp.GetComponent<UnlockWeaponPopUp_main>().SetMessageText(tapItem.ItemType, tapItem.ItemName);

		}else{
      // Example: 300 coins against a price of 500 gives -200, so the popup asks for 200 more. With
      // 800 coins, 300 remain after the unlock.
      float money = ResourceMenu_Main.FullCoinsCount - tapItem.CountMoneyToUnlock;
      if ( money < 0 ){
        GameObject tmp = Instantiate( prefab_NotMoney ) as GameObject;
        tmp.GetComponent<NotMoneyPopUp_main>().needCoinsToBuy = (int) Mathf.Abs( money );
      }else{
        // The status is saved as BUY before CreateItem so the rebuilt element reflects it. The
        // coin total is written afterwards as the truncated difference.
        Config.SetWeaponStatus( tapItem.ItemName, WEAPON_STATUS.BUY );
        tapItem.CreateItem();
        if ( ResourceMenu_Main.instantiate != null ){
          ResourceMenu_Main.instantiate.GetComponent<ResourceMenu_Main>().OnInit();
        }
        ResourceMenu_Main.FullCoinsCount = (int) money;
        if ( tapItem.ItemType == SHOP_ITEMTYPE.WEAPON ){
          GetWeapon( tapItem );
          if ( IsGetAllWeaponUnlock() ){
            if ( buttonUnlockAllWeaponGO != null ){
              ShopHideButton tmp = buttonUnlockAllWeaponGO.GetComponent<ShopHideButton>();
              if ( tmp != null ) tmp.HideButton();
            }
          }
        }else
        if ( tapItem.ItemType == SHOP_ITEMTYPE.ROBOT ){
          GetRobot( tapItem );
        }
      }
    }
  }
  //____________________________________________________________
  void OnItemEventBuy( GameObject obj )
	{
		// Real-money items (MONEY, PACK) go to the store. Every other type is paid in coins using
		// CountMoneyToBuy.
		if( tmpScrolling.scrollVelocity != 0 ) return;
    if ( !GetItemTouchInRect( obj ) ) return;
    if ( PopUp_SuperClass.isPopUpDisplayedNow ) return;
    if ( Tutorial.isShowing ) return;
    bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtonBuyItem);
    ItemToBuy_script tapItem = obj.GetComponent<ItemToBuy_script>();
    if ( tapItem.ItemType == SHOP_ITEMTYPE.MONEY  ){
      PurchasePlugin.SetObjForNotification(gameObject.name, "OnItemPurchase");
      PurchaseController.BuyItem ( tapItem.ItemName );
      return;
    }else
    if ( tapItem.ItemType == SHOP_ITEMTYPE.PACK ){
      PurchasePlugin.SetObjForNotification(gameObject.name, "OnItemPurchase");
      PurchaseController.BuyItem ( tapItem.ItemName );
      return;
		}
		
		
		
		
    // Example: 1000 coins and a price of 250 give 750, which is stored with an int cast at the
    // end. The analytics event is logged only when coins suffice.
    double money = ResourceMenu_Main.FullCoinsCount - tapItem.CountMoneyToBuy;
		if ( money < 0 )
		{
			GameObject tmp = Instantiate( prefab_NotMoney ) as GameObject;
			tmp.GetComponent<NotMoneyPopUp_main>().needCoinsToBuy = (int) Mathf.Abs( (float) money );
			return;
		}else{
      var logParams = new Dictionary<string,string>(){ { "item_name", tapItem.ItemName } };
      FlurryAgent.Instance.LogEvent("BuyItem", logParams );
    }
		
		
		
		// Buying a bonus only adds one to its count. Other types are saved as BUY, rebuilt and
		// equipped at once through GetWeapon or GetRobot.
		if ( tapItem.ItemType == SHOP_ITEMTYPE.BONUS ) tapItem.IItemsCount++;
		else
		{
			Config.SetWeaponStatus( tapItem.ItemName, WEAPON_STATUS.BUY );
			tapItem.CreateItem();
      if ( tapItem.ItemType == SHOP_ITEMTYPE.WEAPON ) GetWeapon( tapItem );
      else
      if ( tapItem.ItemType == SHOP_ITEMTYPE.ROBOT ) GetRobot( tapItem );
		}
		
		if ( ResourceMenu_Main.instantiate != null )
    {
			ResourceMenu_Main.instantiate.GetComponent<ResourceMenu_Main>().OnInit();
		}
		
		ResourceMenu_Main.FullCoinsCount = (int)money;
	}

  //____________________________________________________________
	void OnItemEventFastRepear( GameObject obj )
	{
    // Pays CountMoneyToRepearNow, repairs every unit of the item through WeaponRepear_controller,
    // then rebuilds the element to refresh its display.
    if( tmpScrolling.scrollVelocity != 0 ) return;
    if ( !GetItemTouchInRect( obj ) ) return;
    if ( PopUp_SuperClass.isPopUpDisplayedNow ) return;
    if ( Tutorial.isShowing ) return;
    bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtonBuyItem);
    ItemToBuy_script tapItem = obj.GetComponent<ItemToBuy_script>();
        
		float money = ResourceMenu_Main.FullCoinsCount - obj.GetComponent<ItemToBuy_script>().CountMoneyToRepearNow;
		if ( money < 0 )
		{
			GameObject tmp = Instantiate( prefab_NotMoney ) as GameObject;
			tmp.GetComponent<NotMoneyPopUp_main>().needCoinsToBuy = (int) Mathf.Abs( money );
			return;
		}else{
			if ( ResourceMenu_Main.instantiate != null )
			{
				ResourceMenu_Main.instantiate.GetComponent<ResourceMenu_Main>().OnInit();
			}
			ResourceMenu_Main.FullCoinsCount = (int) money;
			WeaponRepear_controller.instance.AllUnitFastRepear(obj.GetComponent<ItemToBuy_script>().ItemName);
      
      tapItem.CreateItem();
		}
	}
	//____________________________________________________________
	void OnItemEventUpdate( GameObject obj )
	{
    // Pays CountMoneyToUpdate and applies the upgrade with OnItemUpdate before CreateItem, so the
    // rebuild reflects the new state.
    if( tmpScrolling.scrollVelocity != 0 ) return;
    if ( !GetItemTouchInRect( obj ) ) return;
    if ( PopUp_SuperClass.isPopUpDisplayedNow ) return;
    if ( Tutorial.isShowing ) return;
    bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtonBuyItem);
    ItemToBuy_script tapItem = obj.GetComponent<ItemToBuy_script>();
		float money = ResourceMenu_Main.FullCoinsCount - obj.GetComponent<ItemToBuy_script>().CountMoneyToUpdate;
		if ( money < 0 )
		{
			GameObject tmp = Instantiate( prefab_NotMoney ) as GameObject;
			tmp.GetComponent<NotMoneyPopUp_main>().needCoinsToBuy = (int) Mathf.Abs( money );
			return;		}else{
			if ( ResourceMenu_Main.instantiate != null )
			{
				ResourceMenu_Main.instantiate.GetComponent<ResourceMenu_Main>().OnInit();
			}
			ResourceMenu_Main.FullCoinsCount = (int) money;
      tapItem.OnItemUpdate();
      tapItem.CreateItem();
		}
	}
	//____________________________________________________________
	void OnWeaponAnimationGetComplete()
	{
		// Re-enables taps on weapons.
		isWeaponChanged = false;
	}
	//____________________________________________________________
	void OnWeaponAnimationRemoveComplete()
	{
		isAnimationEnd = true;
		SetSprite();
	}
    public void UpdateItemWithName(string itemname )
    {
        // Empty names are ignored. Otherwise only the first element with a matching name is
        // rebuilt.
        if (itemname == string.Empty) return;
        foreach ( GameObject tmpObj in arrayItems)
        {
            ItemToBuy_script tmpScript = tmpObj.GetComponent<ItemToBuy_script>();
            if (tmpScript.ItemName == itemname)
            {
                tmpScript.CreateItem();
                break;
            }
        }
    }
    //____________________________________________________________
  void SetNewSpriteComplete( GameObject obj )
  {
    isBondleLoad = true;
		SetSprite();
  }
	//____________________________________________________________
	void SetSprite()
	{
		// Once both flags are set, destroys the displayed fox weapon, resets the prepared one to
		// unit scale, makes it current and starts its show animation.
		if ( !isBondleLoad || !isAnimationEnd ) return;
		if( foxWeapon != null ) Destroy( foxWeapon );
		if(foxWeaponTmp != null){
			foxWeaponTmp.transform.localScale    = new Vector3( 1f, 1f, 1f );
			
			foxWeapon = foxWeaponTmp;
			foxWeapon.GetComponent<FoxWeapon_script>().ShowWeaponAnimation();
		}
	}
  //____________________________________________________________
  void SetFoxSprite( string itemName )
  {
  }
  //____________________________________________________________
  public void SetBeginPosition()
  {
    // Rows are placed 200 units apart starting 50 above the container. For example, rows 0, 1 and
    // 2 sit at +50, -150 and -350 relative to the container's y, and the x of 19 from
    // CreateShelfElements becomes -3.
    for ( int i = 0; i < arrayShelf.Count; i++ ){
      ItemToBuy_script tapItem = arrayItems[i].GetComponent<ItemToBuy_script>();
      arrayShelf[i].transform.position = new Vector3( arrayShelf[i].transform.position.x-22,
                                                      (50-200*i) + cabinetConteiner.transform.position.y,
                                                      arrayShelf[i].transform.position.z );
      // Each item is parented to the row named by its IPositionInSelf rather than its list index,
      // so the description order decides the layout. Every index must be below the row count.
      int idPosition = tapItem.IPositionInSelf;
      arrayItems[i].transform.parent = arrayShelf[idPosition].transform;
      arrayItems[i].transform.localPosition = new Vector3( 0, 0, -1f );
      tapItem.CreateItem();
      if ( tapItem.IsEquipped ) SetFoxSprite( tapItem.ItemName );
    }
    // Hands the rows to the scroller, which moves them as a group.
    GetComponent<Scroling>().SetArrayItems( arrayShelf );
  }
  //____________________________________________________________
  private void CreateShelfElements()
	{
		// Creates one row per item, parented to the container and parked at world x 19, z -3.1
		// until SetBeginPosition moves it.
		int count = arrayItems.Count;
    for ( int i = 0; i < count; i++ )
		{
			GameObject tmpObj = Instantiate( shelfObjectOriginal ) as GameObject;
			tmpObj.transform.parent = cabinetConteiner.transform;
      arrayShelf.Add( tmpObj );
      tmpObj.transform.position = new Vector3( 19, 0, -3.1f );
		}
	}
  //____________________________________________________________
  private XmlNode GetItemDescription( string itemTag, SHOP_ITEMTYPE type )
  {
    // Linear search of the type's nodes for a tag child equal to the item name. Returns null if no
    // node matches.
    foreach ( XmlNode xmlObj in xmlItems[(int) type] )
    {
      string eTag = xmlObj[ "tag" ].InnerText;
      if ( eTag == itemTag ) return xmlObj;
    }
    return null;
  }
	//____________________________________________________________
  private void CreateItems( SHOP_ITEMTYPE type )
	{
    // Instantiates one element for each matching description and wires all five item events to
    // handler methods on this object by name. Elements are appended to arrayItems in description
    // order.
    for ( int i = 0; i < itemsDescription.Length; i++ ){
      if ( itemsDescription[i].itemType != type ) continue;

      GameObject tmpObj = Instantiate( prefab_itemElement ) as GameObject;
      ItemToBuy_script tapItem = tmpObj.GetComponent<ItemToBuy_script>();
      
      tapItem.ItemName = itemsDescription[i].name;
      tapItem.IPositionInSelf = itemsDescription[i].idPositionInShelf;
      tapItem.ItemType = type;
      tapItem.ItemsXMLdata = GetItemDescription( itemsDescription[i].name, type );
      tapItem.SetEventGO( gameObject );
      tapItem.SendEventFunction( SHOP_ITEMS_EVENT.BUY, "OnItemEventBuy" );
      tapItem.SendEventFunction( SHOP_ITEMS_EVENT.FAST_REPEAR, "OnItemEventFastRepear" );
      tapItem.SendEventFunction( SHOP_ITEMS_EVENT.GET, "OnItemEventGet" );
      tapItem.SendEventFunction( SHOP_ITEMS_EVENT.UNLOCK, "OnItemEventUnlock" );
      tapItem.SendEventFunction( SHOP_ITEMS_EVENT.UPDATE, "OnItemEventUpdate" );
      arrayItems.Add( tmpObj );
    }
	}
  //____________________________________________________________
  public void EraceArrays()
  {
    // Removes entries back to front so the remaining indices stay valid while the list shrinks.
    // Unity's Destroy takes effect at the end of the frame, so the objects may still exist
    // briefly.
    for( int i=arrayItems.Count-1; i>=0; i-- ){
      Destroy( arrayItems[i] );
      arrayItems.Remove( arrayItems[i] );
    }
    for( int i=arrayShelf.Count-1; i>=0; i-- ){
      GameObject temp = arrayShelf[i];
      Destroy( temp );
      arrayShelf.Remove( temp );
    }
  }
  //____________________________________________________________
  public void CreateShelf ( SHOP_ITEMTYPE type ){
    // The order matters: old objects go first, shelf rows are counted from the new items, and the
    // layout needs both lists filled.
    EraceArrays();
  
    CreateItems( type );
    CreateShelfElements();
    SetBeginPosition();
  }
  //____________________________________________________________
  private void AddWeaponToSlot( string item, bool isFadeInOut )
	{
    script_weaponSlot.ItemName = item;
		// Fades the image when an item is equipped from a tap; at startup it changes the image
		// without a fade.
		if ( isFadeInOut ) script_weaponSlot.ChangeImageWithInOut();
    else script_weaponSlot.ChangeImageSimple();
	}
  //____________________________________________________________
  private void AddRobotToSlot( string item, bool isFadeInOut )
	{
    script_robotSlot.ItemName = item;
		if ( isFadeInOut ) script_robotSlot.ChangeImageWithInOut();
    else script_robotSlot.ChangeImageSimple();
	}
	private void AddBonusToSlot( string item, int num, bool isFadeInOut )
	{
    // Slot numbers beyond the slot array are ignored. Bonus slots always change their image
    // without a fade.
    if ( num >= script_bonus_Slots.Length ) return;
    script_bonus_Slots[num].ItemName = item;
    script_bonus_Slots[num].ChangeImageSimple();
	}
  //____________________________________________________________
	bool IsGetAllWeaponUnlock()
	{
		// True only if all ten listed weapons have status UPGRADE. Any other status, including
		// BUY, counts as not unlocked.
		if ( Config.GetWeaponStatus( Config.ITEM_WEAPON_PISTOLS ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_SHOTGUN ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_DOUBLE_SHOTGUN ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_UZI ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_RIFLE ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_GRANAGE_GUN ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_ELECTRO ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_PLASMA_GUN ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_BAZUKA ) != WEAPON_STATUS.UPGRADE ||
				 Config.GetWeaponStatus( Config.ITEM_WEAPON_PISTOLS_UPDATE ) != WEAPON_STATUS.UPGRADE )
		{
			return false;
		}
		return true;
	}
  
	//____________________________________________________________
	void Start()
	{
    // Setup order: subscribe to offer events, bind the three buttons and hide them by config,
    // parse the XML, create the lists, find sibling components, build the weapon shelf, then fill
    // the slots from Config. The lists and tmpScrolling must exist before CreateShelf runs.
    SuperSonicManager.brandConnectDidFinishAdEvent += brandConnectDidFinishAdEvent;
    SuperSonicManager.brandConnectNoMoreOffersEvent += brandConnectNoMoreOffersEvent;
    SuperSonicManager.brandConnectWindowDidCloseEvent += brandConnectWindowDidCloseEvent;
		
		buttonUnlockAllWeaponGO.GetComponent<buttons3>().doUpAction = OnUnlockAllWeaponClick;
		buttonGetFreeCoinsGO.GetComponent<buttons3>().doUpAction = OnGetFreeCoinsClick;
		buttonRemoveAds.GetComponent<buttons3>().doUpAction = OnRemoveAdsClick;
		
		// The unlock-all button is hidden when a weapon unlock was already bought or every weapon
		// is already at UPGRADE.
		if ( Config.isWeaponUnlock || IsGetAllWeaponUnlock() || Config.isWeaponMashineGunUnlock )
		{
			buttonUnlockAllWeaponGO.SetActive(false);
		}
		if ( !Config.isShowAds )
		{
			buttonRemoveAds.SetActive(false);
		}
		// Players under the configured age see neither the ad-removal button nor free coins. Free
		// coins are also hidden when no offer campaigns are available.
		if ( Config.ageOfGamer < Config.edgeAgeOfGamer )
		{
			buttonRemoveAds.SetActive(false);
		}
    if ( ( Config.ageOfGamer < Config.edgeAgeOfGamer ) ||
          ( SuperSonicManager.numberAvailableCampaigns == 0 ) )
    {
      buttonGetFreeCoinsGO.SetActive(false);
    }
			
    // Five entries, so each SHOP_ITEMTYPE cast below must map to an index from 0 to 4.
    xmlItems    = new XmlNodeList[ 5 ];
    xmlDoc = new XmlDocument();
    // A null resolver stops the parser from fetching external entities or DTDs while loading the
    // asset text.
    xmlDoc.XmlResolver = null;
    xmlDoc.LoadXml( xmlFileitemDescription.text );
    xmlItems[ (int) SHOP_ITEMTYPE.WEAPON ] = xmlDoc.SelectNodes( "/Items/Item[@type='weapon']" );
    xmlItems[ (int) SHOP_ITEMTYPE.BONUS ]  = xmlDoc.SelectNodes( "/Items/Item[@type='bonus']" );
    xmlItems[ (int) SHOP_ITEMTYPE.ROBOT ]  = xmlDoc.SelectNodes( "/Items/Item[@type='robot']" );
    xmlItems[ (int) SHOP_ITEMTYPE.MONEY ]  = xmlDoc.SelectNodes( "/Items/Item[@type='money']" );
    xmlItems[ (int) SHOP_ITEMTYPE.PACK ]   = xmlDoc.SelectNodes( "/Items/Item[@type='pack']" );
    
    arrayShelf = new List<GameObject>();//<-Shelf
    arrayItems = new List<GameObject>();
    
    tmpScrolling = gameObject.GetComponent<Scroling>();
    tmpMainScript = gameObject.GetComponent<MainScript>();
    
    CreateShelf( SHOP_ITEMTYPE.WEAPON );
    
    CrystalPlugin.DeactivateOffers();
    AddWeaponToSlot( Config.GetWeaponInSlot(0), false );
    
    AddRobotToSlot( Config.GetRobotInSlot() , false );
    // The loop bound comes from Config. AddBonusToSlot checks the index, but the next two lines
    // index script_bonus_Slots directly, so the configured maximum must not exceed the array
    // length.
    for ( int i = 0; i < Config.GetMaxSlotBonusCount(); i++ ) {
      AddBonusToSlot( Config.GetItemInSlot(i), i, false );
      script_bonus_Slots[i].OnSlotClick = OnSlotClick;
      script_bonus_Slots[i].SlotID = i;
    }
    // Weapon and robot slots share the click handler, which branches on slot type.
    script_robotSlot.OnSlotClick = OnSlotClick;
    script_weaponSlot.OnSlotClick = OnSlotClick;
  }
  
  //____________________________________________________________
  void OnDestroy() {
    // Unsubscribes from the static events so the manager stops calling into this destroyed
    // component.
    SuperSonicManager.brandConnectDidFinishAdEvent -= brandConnectDidFinishAdEvent;
    SuperSonicManager.brandConnectNoMoreOffersEvent -= brandConnectNoMoreOffersEvent;
    SuperSonicManager.brandConnectWindowDidCloseEvent -= brandConnectWindowDidCloseEvent;
  }
  
  //____________________________________________________________
  void Update() {
  }
  //____________________________________________________________
  void MeggageHandler( string _message ) {
    // "wasShown" refreshes the resource menu and then adds 50 coins. "notShown" and any other
    // message change nothing.
    if ( _message == "wasShown" ) {
      if ( ResourceMenu_Main.instantiate != null ) {
        ResourceMenu_Main.instantiate.GetComponent<ResourceMenu_Main>().OnInit();
      }
      ResourceMenu_Main.FullCoinsCount += 50;
    }else if ( _message == "notShown" ) {
    }
  }
}
