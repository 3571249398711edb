/*
 * Shop tests that build the shop's shelf, cards, slots and popups by hand, then press buttons and
 * check what Config saved. Shop builds the whole menu in one call and runs a frame so the shelf
 * and slots start; Card, Popup and Slot make templates under an inactive holder, which the shelf
 * copies for each item. Tap calls a button's release action directly, and each test then reads
 * coins, weapon states, slots and the popups that came up. The prices, star counts and coins used
 * below come from the item description data the shelf loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The shop (J23, J24, J25, J28): ShelfItems with its cards, slots and popups, set up as the shop prefab has them.</summary>
	public class ShopTests : World
	{
		/// <summary>
		/// Item names used both as Config keys and, with a prefix, as atlas element names for the
		/// card icons.
		/// </summary>
		const string Pistols = "Weapon_Pistols", ShotGun = "Weapon_ShotGun", Rogatka = "Weapon_Rogatka";
		const string Wood = "Robot_Wood", Dinamite = "Bonus_Dinamite";

		/// <summary>
		/// Shared by every sprite made for the current shop, so all cards find their icons by name
		/// in one atlas.
		/// </summary>
		exAtlas atlas;
		GameObject prefabs;   // an inactive holder: its children are templates, as prefabs are outside the scene

		ShelfItems Shop()
		{
			GameObject cam = Make("Main Camera", typeof(Camera));
			cam.tag = "MainCamera";
			Music();
			Make("WeaponRepear", typeof(WeaponRepear_controller)).GetComponent<WeaponRepear_controller>().xmlFileitemDescription = Data("Data/itemDescription.xml");

			atlas = new exAtlas();
			// Each item's icon is a 100 by 100 element named after the item, so a card can show
			// any of the five.
			atlas.elements = new[] { Rogatka, Pistols, ShotGun, Wood, Dinamite }
				.Select(n => new exAtlas.Element { name = "ShopMenu_Item_" + n, trimRect = new Rect(0, 0, 100, 100) }).ToArray();
			prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);

			GameObject root = new GameObject("ShopMenu_prefab(Clone)");
			Scroling scroll = root.AddComponent<Scroling>();
			// The tap zone's collider is where the scroller recognises taps.
			scroll.tapRecogniceZone = Child(root, "TapZone", typeof(BoxCollider));
			ShelfItems shelf = root.AddComponent<ShelfItems>();
			shelf.xmlFileitemDescription = Data("Data/itemDescription.xml");
			shelf.buttonUnlockAllWeaponGO = Child(root, "UnlockAll", typeof(buttons3), typeof(ShopHideButton));
			shelf.buttonGetFreeCoinsGO = Child(root, "FreeCoins", typeof(buttons3));
			shelf.buttonRemoveAds = Child(root, "RemoveAds", typeof(buttons3));
			shelf.shelfObjectOriginal = Child(prefabs, "Shelf", typeof(exSprite));
			shelf.cabinetConteiner = Child(root, "Cabinet");
			shelf.shelfClickRect = Child(root, "ClickRect", typeof(BoxCollider)).GetComponent<BoxCollider>();
			// A 2000 by 2000 click rectangle covers the whole screen, so clicks anywhere count as
			// on the shelf.
			shelf.shelfClickRect.size = new Vector3(2000, 2000, 10);
			shelf.prefab_itemElement = Card();
			shelf.prefab_NotMoney = Popup(typeof(NotMoneyPopUp_main));
			shelf.prefab_UnlockWeapon = Popup(typeof(UnlockWeaponPopUp_main));
			// The shelf knows these six items, each with its type and place on its shelf; the
			// money item is the only one a real payment sells.
			shelf.itemsDescription = new[] {
				Item(Rogatka, SHOP_ITEMTYPE.WEAPON, 0), Item(Pistols, SHOP_ITEMTYPE.WEAPON, 1), Item(ShotGun, SHOP_ITEMTYPE.WEAPON, 2),
				Item(Wood, SHOP_ITEMTYPE.ROBOT, 0), Item(Dinamite, SHOP_ITEMTYPE.BONUS, 0),
				Item(Config.ITEM_MONEY_1, SHOP_ITEMTYPE.MONEY, 0) };
			shelf.script_weaponSlot = Slot(root, "WeaponSlot", SLOT_ITEM_TYPE.weapon);
			shelf.script_robotSlot = Slot(root, "RobotSlot", SLOT_ITEM_TYPE.robot);
			shelf.script_bonus_Slots = Enumerable.Range(0, 4).Select(i => Slot(root, "BonusSlot" + i, SLOT_ITEM_TYPE.bonus)).ToArray();
			// One frame runs Start, which builds the weapon shelf and fills the slots from Config.
			Host.Frame();   // Start: the weapon shelf and the slots
			return shelf;
		}

		static ItemProperty Item(string name, SHOP_ITEMTYPE type, int pos)
		{
			return new ItemProperty { name = name, itemType = type, idPositionInShelf = pos };
		}

		exSprite Sprite(GameObject parent, string name)
		{
			exSprite s = Child(parent, name, typeof(exSprite)).GetComponent<exSprite>();
			s.atlas = atlas;
			return s;
		}

		static exSpriteFont Font(GameObject parent, string name)
		{
			return Child(parent, name, typeof(exSpriteFont)).GetComponent<exSpriteFont>();
		}

		GameObject Card()
		{
			GameObject card = Child(prefabs, "ItemElement", typeof(ItemToBuy_script));
			ItemToBuy_script s = card.GetComponent<ItemToBuy_script>();
			s.bgGO = Sprite(card, "Bg").gameObject;
			s.itemIcoSprite = Sprite(card, "Ico");
			s.itemIcoGO = s.itemIcoSprite.gameObject;
			// Children are named as the card script looks them up: the count text under the status
			// icon, the text and icon under the pay button.
			Font(Sprite(s.itemIcoGO, "StatusIco").gameObject, "CountText");
			s.itemCaptionGO = Font(card, "Caption").gameObject;
			s.itemDescriptionGO = Font(card, "Description").gameObject;
			s.buttonPayGO = Sprite(card, "ButtonPay").gameObject;
			s.buttonPayGO.AddComponent<buttons3>();
			Font(s.buttonPayGO, "text_Count");
			Child(s.buttonPayGO, "Ico");
			s.equipButtonGO = Child(card, "Equip", typeof(buttons3));
			s.updateStarContainerGO = Child(card, "UpdateStars");
			// Five stars, Star_01 to Star_05, each with an enable child, show the upgrade level.
			for (int i = 1; i <= 5; i++)
				Child(Child(s.updateStarContainerGO, "Star_0" + i), "enable");
			s.progressBarGO = Child(card, "Progress", typeof(ShopProgress_script));
			s.progressBarGO.GetComponent<ShopProgress_script>()._prefab_Segment = Sprite(prefabs, "Segment").gameObject;
			s.starsGO = Child(card, "Stars");
			Font(s.starsGO, "text_Count");
			s.starsLogoSprite = Sprite(card, "StarsLogo");
			s.recoveryTextGO = Font(card, "Recovery").gameObject;
			s.unlockNowTextGo = Font(card, "UnlockNow").gameObject;
			s.unlockNowTextInButtonGo = Child(card, "UnlockNowInButton");
			s.extraGO = Sprite(card, "Extra").gameObject;
			s.font_test = Font(card, "FontTest");
			s.recoveryTimerTextGO = Font(card, "Timer");
			return card;
		}

		GameObject Popup(Type type)
		{
			GameObject popup = Child(prefabs, type.Name, type);
			PopUp_SuperClass p = (PopUp_SuperClass)popup.GetComponent(type);
			// Each popup gets its own dark plane template to put behind it.
			p.blackPlane = Child(prefabs, "BlackPlane", typeof(DarkPlane));
			foreach (string f in new[] { "buttonCloseGO", "buttonBuyGO" })
				type.GetField(f).SetValue(p, Child(popup, f, typeof(buttons2)));
			foreach (string f in new[] { "textCaption", "textCoins", "textCost", "captionFont", "infoFont", "costText", "font_test" })
				if (type.GetField(f) != null) type.GetField(f).SetValue(p, Font(popup, f));
			return popup;
		}

		SlotItem_Script Slot(GameObject parent, string name, SLOT_ITEM_TYPE type)
		{
			SlotItem_Script slot = Child(parent, name, typeof(SlotItem_Script)).GetComponent<SlotItem_Script>();
			slot.slotType = type;
			slot.itemGO = Sprite(slot.gameObject, "Item");
			// The fade starts stopped, so the slot picture does not loop on its own.
			slot.itemGO.gameObject.AddComponent<SpriteFadeInOut>().isAutomaticlyPlayLoop = false;
			return slot;
		}

		static ItemToBuy_script Card(ShelfItems shelf, string name)
		{
			// Single throws if the shelf has no card with that name or more than one, so a test
			// fails at once on a wrong shelf.
			return shelf.arrayItems.Select(g => g.GetComponent<ItemToBuy_script>()).Single(c => c.ItemName == name);
		}

		// What buttons3 calls when its spring-back ends after a tap.
		static void Tap(GameObject button)
		{
			buttons3 b = button.GetComponent<buttons3>();
			// The release action is called with the button itself, as buttons3 does at the end of
			// its spring-back; one frame lets the result show.
			b.doUpAction(b);
			Host.Frame();
		}

		static NotMoneyPopUp_main NotMoneyPopup()
		{
			return (NotMoneyPopUp_main)UnityEngine.Object.FindObjectOfType(typeof(NotMoneyPopUp_main));
		}

		[Fact]
		public void J23_BuyingAWeaponTakesItsPriceAndEquipsIt_TooFewCoinsOpensTheNotMoneyPopup()
		{
			Config.setFullCoinsCount(600);
			Config.SetWeaponStatus(Pistols, WEAPON_STATUS.NEED_BUY);
			Config.SetWeaponStatus(ShotGun, WEAPON_STATUS.NEED_BUY);
			ShelfItems shelf = Shop();

			Tap(Card(shelf, Pistols).buttonPayGO);
			Assert.Equal(WEAPON_STATUS.BUY, Config.GetWeaponStatus(Pistols));
			// 600 coins less the pistols' price leaves 100, and the bought pistols go into weapon
			// slot 0.
			Assert.Equal(100, Config.getFullCoinsCount());
			Assert.Equal(Pistols, Config.GetWeaponInSlot(0));
			Assert.Null(NotMoneyPopup());

			Tap(Card(shelf, ShotGun).buttonPayGO);   // costs 1000
			Host.Run(1f);
			Assert.NotNull(NotMoneyPopup());
			// The popup asks for the missing amount: 1000 less the 100 left is 900.
			Assert.Equal(900, NotMoneyPopup().needCoinsToBuy);
			Assert.Equal(WEAPON_STATUS.NEED_BUY, Config.GetWeaponStatus(ShotGun));
			Assert.Equal(100, Config.getFullCoinsCount());
			Assert.Equal(Pistols, Config.GetWeaponInSlot(0));
			NoExceptions();
		}

		[Fact]
		public void J24_EquipAndUnequipWeaponRobotAndBonusSlots()
		{
			// First start settings put the slingshot in the weapon slot, so equipping the pistols
			// must take its place.
			LoadController.FirstStartSettings();   // the slingshot in the weapon slot
			Config.SetWeaponStatus(Pistols, WEAPON_STATUS.BUY);
			Config.SetWeaponStatus(Wood, WEAPON_STATUS.BUY);
			Config.SetItemBuyCount(Dinamite, 2);
			ShelfItems shelf = Shop();
			Assert.True(Card(shelf, Rogatka).IsEquipped);

			Tap(Card(shelf, Pistols).equipButtonGO);
			Host.Run(1f);
			Assert.Equal(Pistols, Config.GetWeaponInSlot(0));
			Assert.False(Card(shelf, Rogatka).IsEquipped);
			Assert.Equal(Pistols, shelf.script_weaponSlot.ItemName);
			Assert.False(shelf.script_weaponSlot.isSlotEmpty());

			shelf.CreateShelf(SHOP_ITEMTYPE.ROBOT);
			Tap(Card(shelf, Wood).equipButtonGO);
			Host.Run(1f);
			Assert.Equal(Wood, Config.GetRobotInSlot());
			Assert.False(shelf.script_robotSlot.isSlotEmpty());
			// Clicking a filled slot empties it; the robot slot then reads as an empty string.
			shelf.script_robotSlot.OnSlotClick(shelf.script_robotSlot);
			Host.Run(1f);
			Assert.Equal("", Config.GetRobotInSlot());
			Assert.True(shelf.script_robotSlot.isSlotEmpty());

			shelf.CreateShelf(SHOP_ITEMTYPE.BONUS);
			Tap(Card(shelf, Dinamite).equipButtonGO);
			Host.Run(1f);
			Assert.Equal(Dinamite, Config.GetItemInSlot(0));
			// Equipping a bonus takes one of the two bought, and emptying its slot gives it back,
			// so the count goes 2, 1, 2.
			Assert.Equal(1, Config.GetItemBuyCount(Dinamite));
			shelf.script_bonus_Slots[0].OnSlotClick(shelf.script_bonus_Slots[0]);
			Host.Run(1f);
			Assert.Equal("", Config.GetItemInSlot(0));
			Assert.Equal(2, Config.GetItemBuyCount(Dinamite));
			Assert.True(shelf.script_bonus_Slots[0].isSlotEmpty());
			NoExceptions();
		}

		[Fact]
		public void J25_UpgradeRaisesTheLevelAndTakesItsPrice()
		{
			Config.setFullCoinsCount(150);
			Config.SetWeaponStatus(Pistols, WEAPON_STATUS.BUY);
			ShelfItems shelf = Shop();

			Tap(Card(shelf, Pistols).buttonPayGO);   // level 0 -> 1 costs 100
			Assert.Equal(1, Config.GetLevelUpdate(Pistols));
			Assert.Equal(50, Config.getFullCoinsCount());
			// After level 1 the next step costs 200.
			Assert.Equal(200, Card(shelf, Pistols).CountMoneyToUpdate);

			Tap(Card(shelf, Pistols).buttonPayGO);   // 200 is more than 50
			Host.Run(1f);
			// 200 less the 50 left is 150 still needed; the level and coins stay as they were.
			Assert.Equal(150, NotMoneyPopup().needCoinsToBuy);
			Assert.Equal(1, Config.GetLevelUpdate(Pistols));
			Assert.Equal(50, Config.getFullCoinsCount());
			NoExceptions();
		}

		[Fact]
		public void ANewPlayersWeaponsAndRobotsStartLocked_StarsOpenThemForCoins_ALockedRobotUnlocksForCoins()
		{
			// Two sub-quests done on each of three levels give 6 stars: enough for the pistols,
			// which need 5, and not for the shotgun, which needs 10.
			for (int s = 1; s <= 3; s++) { Config.setLevelSubQuestStatus(s, 1, true); Config.setLevelSubQuestStatus(s, 2, true); }   // 6 stars
			Config.setFullCoinsCount(2500);
			ShelfItems shelf = Shop();

			Assert.Equal(WEAPON_STATUS.NEED_BUY, Card(shelf, Pistols).WeaponStatus);   // 5 stars to unlock
			Assert.Equal(WEAPON_STATUS.LOCKED, Card(shelf, ShotGun).WeaponStatus);     // 10 stars
			Tap(Card(shelf, Pistols).buttonPayGO);
			Assert.Equal(WEAPON_STATUS.BUY, Config.GetWeaponStatus(Pistols));
			// The unlock costs 500, leaving 2000 for the robot below.
			Assert.Equal(2000, Config.getFullCoinsCount());

			shelf.CreateShelf(SHOP_ITEMTYPE.ROBOT);
			Assert.Equal(WEAPON_STATUS.LOCKED, Card(shelf, Wood).WeaponStatus);        // 10 stars, or 2000 coins
			Tap(Card(shelf, Wood).buttonPayGO);
			Host.Run(1f);
			Assert.Equal(WEAPON_STATUS.BUY, Config.GetWeaponStatus(Wood));
			// The robot is locked by stars but can be bought for 2000 coins, which leaves 0, and
			// it goes straight into the robot slot.
			Assert.Equal(0, Config.getFullCoinsCount());
			Assert.Equal(Wood, Config.GetRobotInSlot());
			NoExceptions();
		}

		[Fact]
		public void ALockedWeaponOffersTheUnlockPopupInWords_AlsoAfterTheMachineGunUnlock()
		{
			Config.isWeaponMashineGunUnlock = true;   // as a bought machine-gun unlock leaves it
			Config.SetWeaponStatus(ShotGun, WEAPON_STATUS.LOCKED);
			ShelfItems shelf = Shop();

			Tap(Card(shelf, ShotGun).buttonPayGO);
			UnlockWeaponPopUp_main popup = (UnlockWeaponPopUp_main)UnityEngine.Object.FindObjectOfType(typeof(UnlockWeaponPopUp_main));
			Assert.NotNull(popup);
			// The popup must show translated text, not a raw POPUP_ key, and not an empty line.
			Assert.DoesNotContain("POPUP_", popup.infoFont.text);
			Assert.NotEqual("", popup.infoFont.text.Trim());
			NoExceptions();
		}

		[Fact]
		public void J28_ARealMoneyPurchaseComesBackUnpaidAndGrantsNothing()
		{
			Config.setFullCoinsCount(10);
			ShelfItems shelf = Shop();
			shelf.CreateShelf(SHOP_ITEMTYPE.MONEY);

			Tap(Card(shelf, Config.ITEM_MONEY_1).buttonPayGO);
			Assert.Contains("ShowMessage Error: No network connection", Host.Log);
			Assert.Equal(10, Config.getFullCoinsCount());
			// A failed purchase leaves the coins as they were and clears the in-progress flag, so
			// another purchase can start.
			Assert.False(PurchaseController.isBuyInProgress);

			// the settings screen's restore button: the billing stand-in answers with no product
			Settings_cameraScript settings = Make("SettingsMenu", typeof(Settings_cameraScript)).GetComponent<Settings_cameraScript>();
			// OnRestorePurchase is private, so it is called through reflection as the restore
			// button would call it.
			typeof(Settings_cameraScript).GetMethod("OnRestorePurchase", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(settings, null);
			Assert.Equal(10, Config.getFullCoinsCount());
			Assert.False(Config.isWeaponUnlock);
			NoExceptions();
		}
	}
}
