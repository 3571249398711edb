/*
 * Drives one shop card: it reads an item's costs and upgrade levels from an XML node and from
 * Config, picks a status (LOCKED, NEED_BUY or BUY), and shows the matching icon, texts, price
 * button, upgrade stars and repair progress. A caller sets ItemName, ItemType and ItemsXMLdata,
 * registers handler names with SendEventFunction and SetEventGO, then calls CreateItem, which runs
 * OnInit, LoadItemInfo, SetStatus and SetLevelUpdate in that order. Taps on the pay and equip
 * buttons change no purchase state here; they only send a message to the registered handler. While
 * an owned item is not fully repaired, the card polls WeaponRepear_controller once a second until
 * the item is full, then rebuilds itself.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

public class ItemToBuy_script : MonoBehaviour {

		/// <summary>
		/// Number of star slots that SetLevelUpdate looks up (Star_01 to Star_05). Levels above
		/// this count are never drawn.
		/// </summary>
		int MAX_LEVEL_UPDATE_GENERAL = 5;
		public bool isCanTap = true;
		
		/// <summary>
		/// Size of eventFunction, which is indexed by (int)SHOP_ITEMS_EVENT, so every event value
		/// must be below 5.
		/// </summary>
		int SHOP_MAX_EVENT = 5;
		string itemName;
		string itemPNG;
		private string itemHeaderText = "description";
		int iPositionInSelf; 
		bool			isEquipped = true;
		public GameObject itemIcoGO;
		public exSprite itemIcoSprite;
		public GameObject itemCaptionGO;
		public GameObject itemDescriptionGO;
		public GameObject buttonPayGO;
		public GameObject bgGO;
		public GameObject equipButtonGO;
		public GameObject updateStarContainerGO;
		public GameObject progressBarGO;
		public GameObject starsGO;
		public exSprite starsLogoSprite;
		public GameObject recoveryTextGO;
		public GameObject unlockNowTextGo;
		public GameObject unlockNowTextInButtonGo;
		public GameObject extraGO;
		public exSpriteFont font_test;
		private ShopProgress_script script_ShopProgress;
		private exSpriteFont buttonPayTextGOtext;
		
		GameObject eventGO;
		/// <summary>
		/// Method name to call through SendMessage for each event. An empty entry means no handler,
		/// and SendEvent then does nothing.
		/// </summary>
		string[] eventFunction;
		/// <summary>
		/// Stays 5 until XML is read. After that it is the number of &lt;update&gt; nodes minus
		/// one, and it caps both upgrades and drawn stars.
		/// </summary>
		int iMaxLevelUpdate = 5;
		/// <summary>
		/// Current upgrade level read from Config. It also selects which &lt;update&gt; node
		/// supplies the upgrade price and the icon name.
		/// </summary>
		int iLevelUpdate;
		int iItemsCount;
		/// <summary>
		/// These cost defaults stay in use when the XML has no matching cost node.
		/// </summary>
		float countStarsToUnlock = 12;
		float countMoneyToUnlock = 2000;
		double countMoneyToBuy = 200;
		int countMoneyToUpdate = 10;
		/// <summary>
		/// Mirrored from WeaponRepear_controller. A maxPlayCount of -1 makes SetRecoveryStatus show
		/// the "can't break" text in place of a progress bar.
		/// </summary>
		int remainingPlayCount = 0;
		int maxPlayCount = 0;
		float countMoneyToRepearNow = 0;
		WEAPON_STATUS weaponStatus = WEAPON_STATUS.BUY;
		XmlNode itemsXMLdata = null;
		Rect itemIcoRect;
		Rect buttonPayRect;
		
		GameObject buttonPayTextGO;
		
		GameObject starsToUnlockTextGO;
		GameObject itemStatusIcoGO;
		public exSpriteFont recoveryTimerTextGO;
		exSprite itemStatusIcoSprite;
		exSprite bgSprite;
		exSprite spriteButtonPayBg;		
		GameObject itemStatusTextGO;
		
		GameObject itemUpdateContainerGO;
		
		SHOP_ITEMTYPE itemType;
		/// <summary>
		/// Guards OnInit so child lookups and button hooks happen once, however many times
		/// CreateItem or SendEventFunction run.
		/// </summary>
		bool isInit = false;	
		/// <summary>
		/// True while StatusIcoBlimk's two tweens run. OnBlinkComplete clears it, so extra calls
		/// during the pulse are ignored.
		/// </summary>
		bool isBlimk = false;
		/// <summary>
		/// Set by OnItemUpdate so the next CreateItem animates the newly lit star. SetLevelUpdate
		/// always clears it.
		/// </summary>
		bool isItemUpdate = false;
		
		[HideInInspector]
		public bool		isItemLockedByGremma = false;
		
		Vector3 pointTapBegin;
		
		public bool IsItemLockedByGremma
		{
			get {
				return isItemLockedByGremma;
			}
			set {
				isItemLockedByGremma = value;
			}
		}
		
		public WEAPON_STATUS WeaponStatus
		{
			get {
				return weaponStatus;
			}
			set {
				weaponStatus = value;
			}
		}
		
		public int RemainingPlayCount
		{
			get {
				return remainingPlayCount;
			}
			set {
				remainingPlayCount = value;
			}
		}
		
		public bool IsEquipped
		{
			get {
				return isEquipped;
			}
			set {
				// Setting this also writes to Config. WEAPON items occupy weapon slot 0 and ROBOT
				// items the robot slot, and an empty name clears the slot. Other item types only
				// change the flag.
				isEquipped = value;
				
				if(itemType == SHOP_ITEMTYPE.WEAPON)
				{
					if (isEquipped)
						Config.SetWeaponInSlot(0, itemName);
					else
						Config.SetWeaponInSlot(0, string.Empty);
				} else if (itemType == SHOP_ITEMTYPE.ROBOT)
				{
					if (isEquipped)
						Config.SetRobotInSlot(itemName);
					else
						Config.SetRobotInSlot(string.Empty);
				}
					
			}
		}
		
		public int IItemsCount
		{
			get {
				return iItemsCount;
			}
			set {
				// The count is persisted under a shared name: a PACK item's name has "Pack"
				// replaced by "Bonus", so "FirePack" reads and writes the count of "FireBonus".
				// LoadItemInfo applies the same mapping. itemStatusTextGO is looked up in OnInit,
				// so this setter needs OnInit to have run.
				iItemsCount = value;
				string _itemName = itemName;
				if(itemType == SHOP_ITEMTYPE.PACK)
				{
					_itemName = _itemName.Replace("Pack","Bonus");
				}
				Config.SetItemBuyCount(_itemName, iItemsCount);
				
				if(iItemsCount == 0)
				{
					equipButtonGO.SetActive(false);
				}else
				{
					equipButtonGO.SetActive(true);
				}
				
				if(iItemsCount<100)
				{
					itemStatusTextGO.GetComponent<exSpriteFont>().text = iItemsCount.ToString();
				}
				else
				{
					itemStatusTextGO.GetComponent<exSpriteFont>().text = "99+";
				}
					
			}
		}
		
		public int CountMoneyToUpdate
		{
			get {
				return countMoneyToUpdate;
			}
			set {
				countMoneyToUpdate = value;
			}
		}
		
			
		public float CountMoneyToRepearNow
		{
			get {
				return countMoneyToRepearNow;
			}
			set {
				countMoneyToRepearNow = value;
			}
		}
		
		public double CountMoneyToBuy
		{
			get {
				return countMoneyToBuy;
			}
			set {
				countMoneyToBuy = value;
			}
		}
		
		public float CountMoneyToUnlock
		{
			get {
				return countMoneyToUnlock;
			}
			set {
				countMoneyToUnlock = value;
			}
		}
		
		public XmlNode ItemsXMLdata
		{
			get {
				return itemsXMLdata;
			}
			set {
				itemsXMLdata = value;
			}
		}
		
		public int IPositionInSelf
		{
			get {
				return iPositionInSelf;
			}
			set {
				iPositionInSelf = value;
			}
		}
		
		public string ItemPNG
		{
			get {
				return itemPNG;
			}
			set {
				itemPNG = value;
			}
		}
		
		public string ItemName
		{
			get {
				return itemName;
			}
			set {
				itemName = value;
			}
		}
		
		public SHOP_ITEMTYPE ItemType
		{
			get {
				return itemType;
			}
			set {
				itemType = value;
			}
		}
		
		/// <summary>
		/// Only writes the next level to Config and marks the star for animation. The card's own
		/// fields stay unchanged until CreateItem reloads them. Nothing happens at the top level.
		/// </summary>
		public void OnItemUpdate()
		{
			if (iLevelUpdate >= iMaxLevelUpdate)
				return;
			
			Config.SetLevelUpdate(itemName, iLevelUpdate+1);
			isItemUpdate = true;
		}
		private void LoadItemInfo()
		{
			// Rebuilds every item field from localization, Config and the XML node, then decides
			// weaponStatus. It must run before SetStatus, which only reads these fields.
			itemHeaderText = Localization.GetText("ITEM_NAME_"+itemName);
			itemCaptionGO.GetComponent<exSpriteFont>().text = itemHeaderText;
			
			if(itemType == SHOP_ITEMTYPE.WEAPON)
			{
				// The field is assigned directly rather than through IsEquipped, so loading does
				// not write the slot back to Config.
				isEquipped = Config.GetWeaponInSlot(0) == itemName;
			}else if (itemType == SHOP_ITEMTYPE.ROBOT)
			{
				isEquipped = Config.GetRobotInSlot() == itemName;
			}
			iLevelUpdate = Config.GetLevelUpdate(itemName);
			
			// With no XML node, the method stops here. Costs, level cap, buy count, icon,
			// description and weaponStatus keep their previous values.
			if(itemsXMLdata == null) 
				return;
			iMaxLevelUpdate = 0;
			
			// Each cost node must carry a "type" attribute. Unrecognised types are skipped.
			foreach(XmlNode node in itemsXMLdata.SelectNodes("cost"))
			{
				if(node.Attributes["type"].Value == "countStarsToUnlock")
				{
					countStarsToUnlock = Convert.ToInt32(node.InnerText);
				}else if(node.Attributes["type"].Value == "countMoneyToUnlock")
				{
					countMoneyToUnlock = Convert.ToInt32(node.InnerText);
				}else if(node.Attributes["type"].Value == "countMoneyToBuy")
				{
					string str = node.InnerText;
					// The en-US culture makes a value such as "1.99" parse the same on any device
					// culture. If parsing fails, TryParse leaves countMoneyToBuy at 0, which
					// SetStatus treats as free for WEAPON and ROBOT items.
					double.TryParse(str, NumberStyles.Any, new CultureInfo("en-US"), out countMoneyToBuy);
				}else if(node.Attributes["type"].Value == "lockedByGremma")
				{
					// A lockedByGremma node marks the item whatever its text holds.
					IsItemLockedByGremma = true;
				}
			}
			
			// Every update node counts toward the level cap, but only the node whose value equals
			// the current level supplies the upgrade price and icon. Example: nodes valued 0, 1, 2
			// and 3 give a count of 4, so iMaxLevelUpdate becomes 3, and at level 1 the node
			// valued 1 sets the price.
			foreach(XmlNode node in itemsXMLdata.SelectNodes("update"))
			{
				iMaxLevelUpdate++;
				int valueNext = Convert.ToInt32(node.Attributes["value"].Value);
				
				if(valueNext == iLevelUpdate)
				{
					XmlNodeList nodeList = node.ChildNodes;
					if (nodeList == null)
						continue;
					
					foreach(XmlNode _node in nodeList)
					{
						if(_node.Name == "countMoneyToUpdate")
						{
							countMoneyToUpdate = Convert.ToInt32(_node.InnerText);
						}else if (_node.Name == "itemPNG")
						{
							itemPNG = _node.InnerText;
						}
					}				
				}
			}
			// With no update nodes at all, this leaves -1, so SetLevelUpdate hides every star.
			iMaxLevelUpdate--;
			
			string _itemName = itemName;
			if(itemType == SHOP_ITEMTYPE.PACK)
			{
				_itemName = _itemName.Replace("Pack","Bonus");
			}
			iItemsCount = Config.GetItemBuyCount (_itemName);
			
			
			SetItemIco(itemPNG);
			
			SetItemDescription(Localization.GetText("ITEM_DESCRIPTION_"+itemName));
			
			// Gremma items take their status from Config, but a BONUS item whose stored status has
			// an enum value greater than BUY is shown as purchasable again.
			if(IsItemLockedByGremma)
			{
				weaponStatus = (WEAPON_STATUS)Config.GetWeaponStatus(itemName);
				if(weaponStatus > WEAPON_STATUS.BUY && itemType == SHOP_ITEMTYPE.BONUS)
				{
					weaponStatus = WEAPON_STATUS.NEED_BUY;
				}
			}else if(itemType != SHOP_ITEMTYPE.WEAPON && itemType != SHOP_ITEMTYPE.ROBOT)
			{
				// Items that are not WEAPON or ROBOT and not Gremma-locked always stay buyable, so
				// consumables can be bought repeatedly.
				weaponStatus = WEAPON_STATUS.NEED_BUY;
			}else{				
				
				weaponStatus = (WEAPON_STATUS)Config.GetWeaponStatus(itemName);
				
				// Config.ITEM_WEAPON_ROGATKA is always shown as owned, whatever Config stores for
				// it.
				if(itemName == Config.ITEM_WEAPON_ROGATKA)
				{
					weaponStatus = WEAPON_STATUS.BUY;
				}
				
				// A locked item unlocks by itself once the player's total stars reach the
				// requirement. For example, 12 needed and 12 held gives NEED_BUY. The new status
				// is saved so it persists.
				if(weaponStatus == WEAPON_STATUS.LOCKED)
				{			
					if(ResourceMenu_Main.FullStarCount >= countStarsToUnlock)
					{
						weaponStatus = WEAPON_STATUS.NEED_BUY;
						Config.SetWeaponStatus(itemName, weaponStatus);						
					}
				}
			}
			
		}	
		
		private void SetItemDescription(string str)
		{
			// Wraps at 297 units, which is narrower than SetDescription's default of 330.
			SetDescription(str, itemDescriptionGO.GetComponent<exSpriteFont>(), font_test, -1, 297);
		}
		
		private void SetItemRecovery(string str)
		{
			SetDescription(str, recoveryTextGO.GetComponent<exSpriteFont>(), font_test, -1, 297);
		}
		
		/// <summary>
		/// For each of the five slots: slots at or past iMaxLevelUpdate are hidden, and slots below
		/// iLevelUpdate get their "enable" child shown. Example: cap 3 and level 2 light Star_01
		/// and Star_02, leave Star_03 as it was, and hide Star_04 and Star_05. With isAnim set,
		/// only the highest lit star scales in from zero and the icon pulses.
		/// </summary>
		private void SetLevelUpdate(bool isAnim)
		{
			GameObject star = null;
			for(int i = 0; i < MAX_LEVEL_UPDATE_GENERAL; i++)
			{
				star = updateStarContainerGO.transform.FindChild("Star_0" + (i+1).ToString()).gameObject;
				GameObject enStar = star.transform.FindChild("enable").gameObject;
				if(i >= iMaxLevelUpdate)
				{
					star.SetActive(false);
				}
				else if(i <= iLevelUpdate - 1)
				{
					enStar.SetActive(true);
					if(isAnim && i == iLevelUpdate - 1)
					{
						iTween.ScaleFrom (enStar, iTween.Hash("islocal", true, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "x", 0, "y", 0, "z", 0));
					}
				}
			}
			if(isAnim)
			{
				BlincItemIco();
			}
			isItemUpdate = false;
			
		}
		
		public void BlincItemIco()
		{
			// The second tween is delayed 0.21 s, just past the first tween's 0.2 s, so the icon
			// grows to 1.1 and then returns to 1.0 in sequence.
			iTween.ScaleTo (itemIcoSprite.gameObject, iTween.Hash("islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInQuad, "x", 1.1f, "y", 1.1f, "z", 1.1f));
			iTween.ScaleTo (itemIcoSprite.gameObject, iTween.Hash("delay", 0.21f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.easeInQuad, "x", 1.0f, "y", 1.0f, "z", 1.0f));
		}
		
		private void UpdateRecoveryStatus()
		{
			// Keeps the count from before this tick so the code below can detect the moment it
			// rises from zero.
			int remainingPlayCountTmp = RemainingPlayCount;
			
			int recoveryTime = WeaponRepear_controller.instance.GetTimeToRepear(itemName);
			int TimeRecoveryUnit = WeaponRepear_controller.instance.TimeRecoveryUnit;
			int CountMoneyToRepear = WeaponRepear_controller.instance.CountMoneyToRepear;
			
			maxPlayCount = WeaponRepear_controller.instance.MaxPlayCount;
			
			RemainingPlayCount = WeaponRepear_controller.instance.RemainingPlayCount; 
			CountMoneyToRepearNow = WeaponRepear_controller.instance.GetCostToFastRepearNow();
			
			// Once fully repaired, the card is rebuilt and no further Invoke is scheduled, which
			// ends the once-a-second loop.
			if(remainingPlayCount == maxPlayCount)
			{
				CreateItem();
				return;
			}
			
			// Splits the remaining seconds for display. Example: 3725 s gives 1 h, 2 min and 5 s,
			// shown as "01:02" (hours:minutes). Under an hour, the display is minutes:seconds.
			int hours = Mathf.FloorToInt(recoveryTime/3600f);
			int minutes = Mathf.FloorToInt ((recoveryTime - hours*3600f)/60f);
			int seconds = Mathf.FloorToInt(recoveryTime - hours*3600f - minutes*60f);
			
			if(hours == 0)
			{
				recoveryTimerTextGO.text = string.Format("{0:00}:{1:00}",minutes,seconds);
			}else{
				recoveryTimerTextGO.text = string.Format("{0:00}:{1:00}",hours,minutes);
			}
			
			if(buttonPayTextGOtext == null){
				buttonPayTextGOtext = buttonPayTextGO.GetComponent<exSpriteFont>();
			}
			// While the previous count was not full, the button shows the fast-repair price.
			// Otherwise it shows the upgrade price, or it is hidden at the top level.
			if(remainingPlayCountTmp != maxPlayCount){
				buttonPayTextGOtext.text = CountMoneyToRepearNow.ToString();
			}else if(iLevelUpdate < iMaxLevelUpdate)
			{
				buttonPayTextGOtext.text = CountMoneyToUpdate.ToString();
			}else{
				unlockNowTextGo.SetActive(false);
				buttonPayGO.SetActive(false);
			}
			
			// When the first point comes back after the count was 0, the repair icon is hidden,
			// the pay button returns, and its label depends on whether the item is now full.
			if(remainingPlayCountTmp == 0 && remainingPlayCountTmp != RemainingPlayCount)
			{
				itemStatusIcoGO.SetActive(false);
				buttonPayGO.SetActive(true);
				if(RemainingPlayCount == maxPlayCount)
				{
					unlockNowTextGo.GetComponent<exSpriteFont>().text = Localization.GetText("SHOP_FAST_UPDATE");
				}else{
					unlockNowTextGo.GetComponent<exSpriteFont>().text = Localization.GetText("SHOP_FAST_REPEAR");
				}
			}
			
			if(script_ShopProgress == null)
			{
				script_ShopProgress = progressBarGO.GetComponent<ShopProgress_script>();
			}
			script_ShopProgress.CreateProgress    (WeaponRepear_controller.instance.MaxPlayCount, WeaponRepear_controller.instance.RemainingPlayCount, false);
			
			// Schedules the next poll one second later. The chain continues until the full-repair
			// branch above returns early.
			Invoke("UpdateRecoveryStatus", 1);
		}		
		
		/// <summary>
		/// Sets the controller's current weapon and level first, so that MaxPlayCount and
		/// RemainingPlayCount then refer to this item. isNotMax ends up true when
		/// remainingPlayCount is at least maxPlayCount.
		/// </summary>
		private void SetRecoveryStatus()
		{
			
			if(WeaponRepear_controller.instance != null)
			{
				WeaponRepear_controller.instance.CurWeapon = itemName;
				WeaponRepear_controller.instance.CurLevelUpdate = iLevelUpdate;
				maxPlayCount = WeaponRepear_controller.instance.MaxPlayCount;
				RemainingPlayCount = WeaponRepear_controller.instance.RemainingPlayCount; 
			}
			bool isNotMax = true;
			if(remainingPlayCount < maxPlayCount)
			{
				isNotMax = false;
			}else{
				starsGO.SetActive(false);
			}
			
			unlockNowTextGo.SetActive(!isNotMax);
			buttonPayGO.SetActive(!isNotMax);
			
				// A maxPlayCount of -1 shows the "can't break" text for weapons or robots in place
				// of the progress bar and stars.
				if(maxPlayCount == -1)
				{
					progressBarGO.SetActive(false);
					starsGO.SetActive(false);
					if(itemType == SHOP_ITEMTYPE.WEAPON)
						SetItemRecovery(Localization.GetText("SHOP_WEAPON_CANT_BREAK_WEAPON"));
					else
						SetItemRecovery(Localization.GetText("SHOP_WEAPON_CANT_BREAK_ROBOT"));
				}else{
					progressBarGO.SetActive(true);
					
					starsLogoSprite.gameObject.SetActive(false);
					SetItemRecovery(Localization.GetText("SHOP_WEAPON_STRENGTH"));
					
					if(isNotMax)
					{
						progressBarGO.GetComponent<ShopProgress_script>().CreateProgress(WeaponRepear_controller.instance.MaxPlayCount,
							WeaponRepear_controller.instance.RemainingPlayCount, false);	
					}
				}
			
			// A broken item (count 0) gets the repair status icon. A partly or fully broken item
			// gets the fast-repair label. A full item below the level cap offers an upgrade at
			// countMoneyToUpdate, and a full item at the cap hides the button.
			if(RemainingPlayCount != maxPlayCount)
			{
				if(RemainingPlayCount == 0)
				{
					itemStatusIcoSprite.SetSprite(itemStatusIcoSprite.atlas, itemStatusIcoSprite.atlas.GetIndexByName("ShopMenu_Repear"),false);
					itemStatusIcoSprite.gameObject.SetActive(true);
				}
			
				unlockNowTextGo.GetComponent<exSpriteFont>().text = Localization.GetText("SHOP_FAST_REPEAR");
			}
			else if(iLevelUpdate < iMaxLevelUpdate)
			{
				unlockNowTextGo.GetComponent<exSpriteFont>().text = Localization.GetText("SHOP_FAST_UPDATE");
					buttonPayTextGO.GetComponent<exSpriteFont>().text = countMoneyToUpdate.ToString ();
					unlockNowTextGo.SetActive(true);
					buttonPayGO.SetActive(true);
			}else{
				
				unlockNowTextGo.SetActive(false);
				buttonPayGO.SetActive(false);
			}
				
				// Polling starts only when the item is not full. UpdateRecoveryStatus then keeps
				// the timer and progress bar current.
				if(!isNotMax)
				{
					UpdateRecoveryStatus();
				}
		}
		
		/// <summary>
		/// Each case sets up the shared widgets for one status. Widgets a case does not touch keep
		/// whatever an earlier call left.
		/// </summary>
		private void SetStatus(WEAPON_STATUS status)
		{
			switch(status)
			{
			case WEAPON_STATUS.LOCKED:
				buttonPayGO.SetActive(true);
				recoveryTextGO.SetActive(false);
				progressBarGO.SetActive(false);		
				unlockNowTextGo.SetActive(true);
				unlockNowTextGo.GetComponent<exSpriteFont>().text = Localization.GetText("SHOP_WEAPON_UNLOCK");
				itemStatusIcoGO.SetActive(true);		
				itemStatusIcoSprite.SetSprite(itemStatusIcoSprite.atlas, itemStatusIcoSprite.atlas.GetIndexByName("ShopMenu_Item_Close"),false);
				
				starsToUnlockTextGO.GetComponent<exSpriteFont>().text = countStarsToUnlock.ToString();
				buttonPayTextGO.GetComponent<exSpriteFont>().text = countMoneyToUnlock.ToString ();
				if(itemType == SHOP_ITEMTYPE.WEAPON)
				{
					SetItemDescription(Localization.GetText("ITEM_DESCRIPTION_WEAPON_LOCKED"));
				}else if(itemType == SHOP_ITEMTYPE.ROBOT)
				{
					SetItemDescription(Localization.GetText("ITEM_DESCRIPTION_ROBOT_LOCKED"));
				}
				
				// Gremma-locked items hide the star requirement. A BONUS item already held also
				// shows its count (capped at "99+") and the equip button.
				if(IsItemLockedByGremma) // если это пинками выдаваемый анлок
				{
					starsGO.SetActive(false);
					
					if(itemType == SHOP_ITEMTYPE.BONUS && iItemsCount > 0)
					{
						itemStatusIcoSprite.SetSprite(itemStatusIcoSprite.atlas, itemStatusIcoSprite.atlas.GetIndexByName("ShopMenu_Item_Empty"),false);
						itemStatusTextGO.SetActive(true);
						
						if(iItemsCount<100)
						{
							itemStatusTextGO.GetComponent<exSpriteFont>().text = iItemsCount.ToString();
						}
						else
						{
							itemStatusTextGO.GetComponent<exSpriteFont>().text = "99+";
						}
						
						equipButtonGO.SetActive(true);
					}
				}
				else
				{
					starsGO.SetActive(true);
				}
				// WEAPON and BONUS items show the unlock text inside the button in place of the coin
				// price.
				if(itemType == SHOP_ITEMTYPE.WEAPON || itemType == SHOP_ITEMTYPE.BONUS
					)
				{
					unlockNowTextGo.SetActive(false);
					buttonPayTextGO.SetActive(false);
					unlockNowTextInButtonGo.SetActive(true);
					buttonPayGO.transform.FindChild("Ico").gameObject.SetActive(false);
				}else
				{
					unlockNowTextInButtonGo.SetActive(false);
				}
				break;
				
			// The button's inner unlock text and coin icon are reset first, because a previous
			// LOCKED pass may have hidden them.
			case WEAPON_STATUS.NEED_BUY:
				unlockNowTextInButtonGo.SetActive(false);
				buttonPayTextGO.SetActive(true);
				buttonPayGO.transform.FindChild("Ico").gameObject.SetActive(true);
				
				// A free WEAPON or ROBOT item is marked as owned and the card is rebuilt; the rebuild
				// reads the new BUY status back from Config, so the break stops this pass from
				// drawing the buy state over it. Other items always come back as NEED_BUY.
				if(countMoneyToBuy <= 0 && (itemType == SHOP_ITEMTYPE.WEAPON || itemType == SHOP_ITEMTYPE.ROBOT))
				{
					Config.SetWeaponStatus(ItemName,WEAPON_STATUS.BUY);
					CreateItem ();
					break;
				}
				
				buttonPayGO.SetActive(true);
				starsGO.SetActive(false);
				recoveryTextGO.SetActive(false);
				progressBarGO.SetActive(false);
				unlockNowTextGo.SetActive(true);
				unlockNowTextGo.GetComponent<exSpriteFont>().text = Localization.GetText("SHOP_ITEM_BUY");
				
				itemStatusIcoGO.SetActive(true);
				
				if(itemType == SHOP_ITEMTYPE.WEAPON || itemType == SHOP_ITEMTYPE.ROBOT)
				{
					itemStatusIcoSprite.SetSprite(itemStatusIcoSprite.atlas, itemStatusIcoSprite.atlas.GetIndexByName("ShopMenu_Item_NeedBuy"),false);
					
					if(itemType == SHOP_ITEMTYPE.WEAPON)
					{
						SetItemDescription(Localization.GetText("ITEM_DESCRIPTION_NEEDBUY"));
					}else{
						SetItemDescription(Localization.GetText("ITEM_DESCRIPTION_NEEDBUY_ROBOT"));
					}
					
				}else if(itemType == SHOP_ITEMTYPE.MONEY)
				{
					
					buttonPayGO.transform.FindChild("Ico").gameObject.SetActive(false);
					itemStatusIcoGO.SetActive(false);
					
					SetItemDescription(PurchaseController.GetItemBuyCount(itemName) + Localization.GetText("ITEM_DESCRIPTION_"+itemName));
					// Config.ITEM_MONEY_4 and ITEM_MONEY_5 show the extra badge, and ITEM_MONEY_5
					// switches it to the ShopMenu_Extra2 sprite.
					if (ItemName == Config.ITEM_MONEY_4 || ItemName == Config.ITEM_MONEY_5) 
					{
						extraGO.SetActive(true);
						if (ItemName == Config.ITEM_MONEY_5) 
						{
							exSprite spr5= extraGO.GetComponent<exSprite>();
							spr5.SetSprite(spr5.atlas, spr5.atlas.GetIndexByName("ShopMenu_Extra2"),false);
						}
					}
				}else{
								
								// Any remaining item type shows its held count on the status icon.
								// A held BONUS item also gets the equip button, and a PACK item
								// gets the PurchaseController description and no coin icon.
								if(itemType == SHOP_ITEMTYPE.BONUS && iItemsCount > 0)
								{
									// кнопка экипировки
									equipButtonGO.SetActive(true);
								}else if(itemType == SHOP_ITEMTYPE.PACK)
								{
									SetItemDescription(PurchaseController.GetItemBuyCount(itemName) + Localization.GetText("ITEM_DESCRIPTION_"+itemName));
									equipButtonGO.SetActive(false);
									buttonPayGO.transform.FindChild("Ico").gameObject.SetActive(false);
								}
								
								itemStatusIcoSprite.SetSprite(itemStatusIcoSprite.atlas, itemStatusIcoSprite.atlas.GetIndexByName("ShopMenu_Item_Empty"),false);
								itemStatusTextGO.SetActive(true);
								if(iItemsCount<100)
								{
									itemStatusTextGO.GetComponent<exSpriteFont>().text = iItemsCount.ToString();
								}
								else
								{
									itemStatusTextGO.GetComponent<exSpriteFont>().text = "99+";
								}
				}
				
				// The coin price is written first. MONEY and PACK items then replace it with
				// PurchaseController's cost string, centred by anchor and x = 0 because they have
				// no coin icon.
				buttonPayTextGO.GetComponent<exSpriteFont>().text = countMoneyToBuy.ToString ();
				if(itemType == SHOP_ITEMTYPE.MONEY || itemType == SHOP_ITEMTYPE.PACK)
				{
					buttonPayTextGO.GetComponent<exSpriteFont>().text = PurchaseController.GetItemCost(itemName);
					((exPlane)buttonPayTextGO.GetComponent<exSpriteFont>()).anchor = exPlane.Anchor.MidCenter;
					buttonPayTextGO.transform.localPosition = new Vector3(0,buttonPayTextGO.transform.localPosition.y, buttonPayTextGO.transform.localPosition.z);
				}
				
				break;
				
			// An owned item hides the pay button here. SetRecoveryStatus may show it again for
			// repair or upgrade.
			case WEAPON_STATUS.BUY:
				unlockNowTextInButtonGo.SetActive(false);
				buttonPayTextGO.SetActive(true);
				buttonPayGO.transform.FindChild("Ico").gameObject.SetActive(true);
				buttonPayGO.SetActive(false);
				recoveryTextGO.SetActive(true);
				updateStarContainerGO.SetActive(true);
				
				// Equipped items show the equipped badge and hide the equip button. Unequipped
				// ones get the button.
				itemStatusIcoGO.SetActive(isEquipped);
				if(isEquipped)
				{			
					itemStatusIcoSprite.SetSprite(itemStatusIcoSprite.atlas, itemStatusIcoSprite.atlas.GetIndexByName("ShopMenu_ItemEqiped"),false);
					equipButtonGO.SetActive(false);
				}else
				{
					equipButtonGO.SetActive(true);
				}
				
				unlockNowTextGo.SetActive(false);
				itemDescriptionGO.SetActive(false);
				
				SetRecoveryStatus();
				break;
			}
		}
		
		/// <summary>
		/// Builds world-space tap rects from the sprite sizes. The pay rect is centred on the
		/// button. The icon rect is centred horizontally but starts at the icon's y position. Each
		/// rect is rebuilt only while its object is active and its sprite is set.
		/// </summary>
		private void GetRectCoord()
		{
			if(buttonPayGO.activeSelf && spriteButtonPayBg != null)
			{
				
				buttonPayRect = new Rect(
					buttonPayGO.transform.position.x - spriteButtonPayBg.width/2,
					buttonPayGO.transform.position.y - spriteButtonPayBg.height/2,
					spriteButtonPayBg.width, 
					spriteButtonPayBg.height);
			}
			
			if(itemIcoGO.activeSelf && itemIcoSprite != null)
			{
				itemIcoRect = new Rect(
						itemIcoGO.transform.position.x - itemIcoSprite.width/2,
						itemIcoGO.transform.position.y,
						itemIcoSprite.width,
						itemIcoSprite.height);
			}
		}
		
		/// <summary>
		/// Caches child objects by their fixed names (StatusIco, CountText, text_Count) and hooks
		/// the equip and pay buttons. Every method that touches these objects depends on this
		/// having run.
		/// </summary>
		private void OnInit()
		{
			if(isInit) return;
			isInit = true;
			
			// Every slot starts empty, so SendEvent ignores events that have no registered
			// handler.
			eventFunction = new string[SHOP_MAX_EVENT];			
			for(int i = 0; i < eventFunction.Length; i++)
			{
				eventFunction[i] = string.Empty;
			}
			
			bgSprite = bgGO.GetComponent<exSprite>();
			
			itemStatusIcoGO = itemIcoGO.transform.FindChild("StatusIco").gameObject;
			itemStatusIcoSprite = itemStatusIcoGO.GetComponent<exSprite>();
			itemStatusTextGO = itemStatusIcoGO.transform.FindChild("CountText").gameObject;
			starsToUnlockTextGO = starsGO.transform.FindChild("text_Count").gameObject;
			buttonPayTextGO = buttonPayGO.transform.FindChild("text_Count").gameObject;
			spriteButtonPayBg = buttonPayGO.GetComponent<exSprite>();
			
			equipButtonGO.GetComponent<buttons3>().doUpAction = OnIcoTap;
			buttonPayGO.GetComponent<buttons3>().doUpAction = OnButtonPayTap;
		}
		
		/// <summary>
		/// Sends the message to eventGO when one is set, or to this card otherwise, passing the
		/// card's GameObject so the receiver can read its properties.
		/// </summary>
		private void SendEvent(SHOP_ITEMS_EVENT type)
		{
			if(eventFunction[(int)type] == string.Empty)
				return;
			GameObject realEvent = this.gameObject;
			if(eventGO != null) realEvent = eventGO;
			
			realEvent.SendMessage(eventFunction[(int)type], this.gameObject);
		}
		
		/// <summary>
		/// Switches the sprite by atlas name, then sets local y to half the new sprite's height.
		/// For example, a 120-unit-high sprite gets y = 60, which keeps icons of different heights
		/// on a common line.
		/// </summary>
		private void SetItemIco(string png)
		{
			
			itemIcoSprite.SetSprite(itemIcoSprite.atlas, itemIcoSprite.atlas.GetIndexByName(png),false); 			
			itemIcoSprite.gameObject.transform.localPosition = new Vector3(itemIcoSprite.gameObject.transform.localPosition.x,
				0 + itemIcoSprite.height / 2, 
				itemIcoSprite.gameObject.transform.localPosition.z);
		}
		
		// Events
		
		public void SetEventGO(GameObject obj)
		{
			eventGO = obj;
		}

		/// <summary>
		/// Calls OnInit so the array exists even before CreateItem. Registering the same event
		/// again replaces the earlier name.
		/// </summary>
		public void SendEventFunction(SHOP_ITEMS_EVENT type, string str)
		{
			OnInit();
			
			eventFunction[(int)type] = str;
		}
			
        private void OnBlinkComplete()
        {
            isBlimk = false;
        }

		public void StatusIcoBlimk()
		{
            if (isBlimk)
                return;

            isBlimk = true;
            // Scales to 1.2 in 0.1 s, then back to 1 after a 0.1 s delay. The second tween's
            // oncomplete calls OnBlinkComplete on this object to clear isBlimk.
            iTween.ScaleTo(itemStatusIcoGO, iTween.Hash("islocal", true, "time", 0.1f, "easetype", iTween.EaseType.linear, "x", 1.2f,"y", 1.2f,"z", 1.2f));
			iTween.ScaleTo(itemStatusIcoGO, iTween.Hash("delay", 0.1f,"islocal", true, "time", 0.1f, "easetype", iTween.EaseType.linear, "x", 1f,"y", 1f,"z", 1f, "oncomplete", "OnBlinkComplete", "oncompletetarget", this.gameObject));
		}
		
		void Start () {
			
		}
		
		/// <summary>
		/// Can be called again at any time to rebuild the card from Config, for example after a
		/// purchase. UpdateRecoveryStatus and SetStatus's free-item branch both call it.
		/// </summary>
		public  void CreateItem()
		{
			OnInit ();
			LoadItemInfo();
			
			SetStatus(weaponStatus);
			SetLevelUpdate(isItemUpdate);
		}
		
		/// <summary>
		/// Taps are ignored while the pay button is hidden. An owned item sends UPDATE when it is
		/// full and FAST_REPEAR while it is still recovering.
		/// </summary>
		void OnButtonPayTap(buttons3 _button)
		{
			if(!buttonPayGO.activeSelf)
				return;
			
			switch(weaponStatus)
			{
			case WEAPON_STATUS.LOCKED:
				SendEvent(SHOP_ITEMS_EVENT.UNLOCK);
				break;
				
			case WEAPON_STATUS.NEED_BUY:
				
				SendEvent(SHOP_ITEMS_EVENT.BUY);	
				
				break;
				
			case WEAPON_STATUS.BUY:
	
				if(RemainingPlayCount == maxPlayCount)
				{
					SendEvent(SHOP_ITEMS_EVENT.UPDATE);
				}else{
					SendEvent(SHOP_ITEMS_EVENT.FAST_REPEAR);
				}
				break;
			}
		}
		
		void OnButtonUpdateTap()
		{
			// Blocks the upgrade event once the level cap is reached.
			if (iLevelUpdate >= iMaxLevelUpdate)
				return;
			
			SendEvent(SHOP_ITEMS_EVENT.UPDATE);
		}
		
		void OnIcoTap(buttons3 _button)
		{
			SendEvent(SHOP_ITEMS_EVENT.GET);
		}
		
		/// <summary>
		/// Word-wraps str into fontToShow by measuring each word plus a trailing space with
		/// tmpFont, which is active only during measuring. A new line starts when adding the word
		/// would exceed MAX_WIDTH, unless the line is still empty, so an overly long word sits on
		/// its own line. Example with MAX_WIDTH 297 and words 120, 100 and 90 wide: 120 + 100 = 220
		/// fits, 220 + 90 = 310 does not, so the third word starts a line at width 90.
		/// </summary>
		void SetDescription(string str, exSpriteFont fontToShow, exSpriteFont tmpFont,int count, float MAX_WIDTH = 330)
		{
			List <string> splitedStr = new List<string>();
			int strStart = 0;
	        
			do
			{
		        // Splits only on single spaces, so two spaces in a row yield an empty word that is
		        // measured as a lone space.
		        int strEnd = str.IndexOf(" ", strStart);
		        if(strEnd == -1)
		        {
		            strEnd = str.Length;
		            // Stops when no text remains after the last space. An empty string yields no
		            // words at all.
		            if(strEnd - strStart <= 0)
		                break;
		        }
		        string currStr = str.Substring(strStart, strEnd-strStart);
		        splitedStr.Add(currStr);        
					strStart = strEnd + 1;
		        
			}while(strStart < str.Length);
	    
			tmpFont.gameObject.SetActive(true);   
			fontToShow.text = string.Empty;    
			float currWidth = 0;    
			fontToShow.Commit();
			for(int i = 0; i < splitedStr.Count; i++)
			{
			    string _str = splitedStr[i];        
			    _str = _str + " ";
			    tmpFont.text = _str;
			    tmpFont.Commit();
			    if(currWidth + tmpFont.boundingRect.width > MAX_WIDTH && currWidth > 0)
			    {
			        fontToShow.text = fontToShow.text + "\n";
			        currWidth = tmpFont.boundingRect.width;
			    }            
			    else
			    {
			        currWidth += tmpFont.boundingRect.width;
			    }
			    fontToShow.text = fontToShow.text + _str;
			}
	    
			tmpFont.gameObject.SetActive(false);	
		}
		
		
		void Update () {
		}
}
