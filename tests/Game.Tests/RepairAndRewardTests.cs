/*
 * Builds the menu, shop, granny room and level loadout scenes in code and checks the daily reward,
 * global quest awards, weapon repair, bonus buying, offer wall credits and bonus slots against the
 * values Config stores. Each scene helper makes GameObjects, adds the game's components and fills
 * the fields a scene would set, hanging template objects under one inactive holder. A test then
 * builds a scene, advances time through Host.Frame or Host.Run, and asserts on Config, on
 * component fields and on which objects are active. NewStart clears the holder and resets between
 * two starts of the game, while the assertions show that Config's saved values survive it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Repair, bonuses bought with coins, the offer wall, the daily reward and the granny room's quests.</summary>
	public class RepairAndRewardTests : World
	{
		GameObject prefabs;   // an inactive holder: what hangs under it stands for the scene's prefabs

		/// <summary>
		/// The new modifier hides an inherited member of the same name. The holder is made lazily
		/// on first use and deactivated before anything is parented to it. A child of an inactive
		/// object is inactive in the hierarchy, so Unity calls no Awake, Start or Update on it, and
		/// the object only serves as a template to be copied.
		/// </summary>
		new GameObject Prefab(string name, params Type[] components)
		{
			if (prefabs == null)
			{
				prefabs = new GameObject("prefabs");
				prefabs.SetActive(false);
			}
			// Parenting happens after Make returns, so the object is active for that moment. Any
			// work it does in that span happens before it becomes inactive under the holder.
			GameObject go = Make(name, components);
			go.transform.parent = prefabs.transform;
			return go;
		}

		GameObject DarkPlanePrefab()
		{
			return Prefab("DarkPlane", typeof(DarkPlane));
		}

		// ---------------------------------------------------------------- J3 daily reward

		/// <summary>The menu scene: its camera with MenuAll_cameraScript and the prefabs it is given.</summary>
		MenuAll_cameraScript MenuScene()
		{
			// Music and the camera come first, so a menu component that looks them up at start can
			// find them.
			Music();
			GameObject cam = MainCamera(-10);
			MenuAll_cameraScript menu = cam.AddComponent<MenuAll_cameraScript>();

			GameObject black = Prefab("BlackLayers", typeof(Animation));
			menu._prefab_BlackLayers = black;

			GameObject res = Prefab("ResourceMenu");
			GameObject coins = Child(res, "Coins", typeof(exSpriteFont));
			GameObject stars = Child(res, "Stars", typeof(exSpriteFont));
			// The resource menu gets two text children for the coin and star counts, wired into
			// ResourceMenu_Position.
			ResourceMenu_Position pos = res.AddComponent<ResourceMenu_Position>();
			pos.CoinsContainerGO = coins;
			pos.StarContainerGO = stars;
			menu._prefab_ResourceMenu = res;

			GameObject bg = Prefab("BackGround", typeof(exSprite));
			foreach (string n in new[] { "SpriteRoads", "SpriteField", "SpriteGrass", "Duck", "Ray" })
				Child(bg, n, typeof(exSprite));
			// The sky child gets an empty cloud array, so code that walks _goSky finds no elements
			// and does not meet a null.
			Child(bg, "Sky", typeof(BackGroundsClouds_script)).GetComponent<BackGroundsClouds_script>()._goSky = new GameObject[0];
			GameObject fox = Child(bg, "SpriteFox", typeof(exSprite));
			Child(fox, "SpriteFoxEyesTwink", typeof(exSprite));
			Child(fox, "SpriteLegAnim", typeof(exSprite));
			bg.AddComponent<BackGrounds_script>();
			menu._prefab_BackGround = bg;

			menu._prefab_MainMenu = Prefab("MainMenu");

			GameObject day = Prefab("DayAwards");
			DailyWin_main daily = day.AddComponent<DailyWin_main>();
			daily.blackPlane = DarkPlanePrefab();
			daily.buttonCloseGO = Child(day, "ButtonClose", typeof(buttons2));
			daily.textCaption = Child(day, "Caption", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			daily.textDay = Child(day, "Day", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			daily.textAwards = Child(day, "Awards", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			daily.textCoins = Child(day, "Coins", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			// Five day marks, Mark0 to Mark4, one child each under the reward popup.
			daily.dayMarkGO = Enumerable.Range(0, 5).Select(i => Child(day, "Mark" + i)).ToArray();
			menu._prefab_DayAwards = day;
			return menu;
		}

		/// <summary>
		/// Dropping the holder makes the next Prefab call build a fresh one for the next scene. The
		/// assertions that follow show that Config's coins, daily day and date, and quest progress
		/// outlive ResetStatics and Host.Reset.
		/// </summary>
		void NewStart()
		{
			prefabs = null;
			ResetStatics();
			Host.Reset();
		}

		static DailyWin_main[] DailyPopups()
		{
			// Returns every DailyWin_main in the scene, so a test can count the popups as well as
			// read their text.
			return UnityEngine.Object.FindObjectsOfType(typeof(DailyWin_main)).Cast<DailyWin_main>().ToArray();
		}

		[Fact]
		public void J3_TheDailyRewardIsGivenOnceADayAndItsDayAdvancesOnTheNextDay()
		{
			MenuScene();
			// One second of frames lets the menu decide whether to show the popup.
			Host.Run(1f);
			DailyWin_main[] shown = DailyPopups();
			Assert.Single(shown);
			Assert.Equal("Day 1", shown[0].textDay.text);
			Assert.Equal(100, Config.getFullCoinsCount());
			Assert.Equal(1, Config.GetDailyWinDay());
			// The saved date is an OLE Automation double. Only its date part is compared, so the
			// time of day does not matter.
			Assert.Equal(DateTime.Now.Date, DateTime.FromOADate(Config.GetDailyWinDate()).Date);

			// the same day, a new start of the game: no reward
			NewStart();
			MenuScene();
			Host.Run(1f);
			Assert.Empty(DailyPopups());
			Assert.Equal(100, Config.getFullCoinsCount());

			// the next day: day 2 of the series
			Config.SetDailyWinDate(DateTime.Now.AddDays(-1).ToOADate());
			NewStart();
			MenuScene();
			Host.Run(1f);
			shown = DailyPopups();
			Assert.Single(shown);
			Assert.Equal("Day 2", shown[0].textDay.text);
			Assert.Equal(250, Config.getFullCoinsCount());
			Assert.Equal(2, Config.GetDailyWinDay());
			NoExceptions();
		}

		// ---------------------------------------------------------------- J30 global quests

		static globalQuests Quests()
		{
			// A fresh globalQuests component with its XML data loaded. The tests then reach it
			// through globalQuests.instance after one frame.
			globalQuests q = Make("globalQuests").AddComponent<globalQuests>();
			q.globalQuestsXML = Data("StreamingAssets/globalQuests.xml");
			return q;
		}

		/// <summary>An ex2D sprite as a scene has it: with its MeshRenderer, and an atlas.</summary>
		static exSprite Sprite(GameObject parent, string name)
		{
			exSprite s = Child(parent, name, typeof(MeshRenderer), typeof(exSprite)).GetComponent<exSprite>();
			// Each sprite gets its own empty atlas, so code that reads the atlas of a sprite meets
			// no null.
			s.atlas = new exAtlas();
			return s;
		}

		/// <summary>An ex2D text object as a scene has it: with its MeshRenderer.</summary>
		static exSpriteFont Font(GameObject parent, string name)
		{
			return Child(parent, name, typeof(MeshRenderer), typeof(exSpriteFont)).GetComponent<exSpriteFont>();
		}

		/// <summary>The granny room: its camera with GrannyMenu_camScript and the quest card prefab.</summary>
		GrannyMenu_camScript GrannyRoom()
		{
			GameObject cam = MainCamera(-10);
			GameObject zone = Make("TapZone", typeof(BoxCollider));
			// Scroling gets a BoxCollider object as its tap zone, which the room's scroll handling
			// can test taps against.
			Scroling scroll = cam.AddComponent<Scroling>();
			scroll.tapRecogniceZone = zone;
			GrannyMenu_camScript room = cam.AddComponent<GrannyMenu_camScript>();
			room._buttonBackGO = Make("ButtonBack", typeof(startJumper));
			room.scrollContainer = Make("ScrollContainer");

			GameObject card = Prefab("QuestDescription");
			GrannyMenu_questDescription d = card.AddComponent<GrannyMenu_questDescription>();
			d.questQuestBgSprite = Sprite(card, "Bg");
			d.questPictureIcoSprite = Sprite(card, "Pict");
			d.questPictureBgSprite = Sprite(card, "PictBg");
			d.questTextCaption = Font(card, "Caption");
			d.questTextDescription = Font(card, "Description");
			d.test_text = Font(card, "TestText");
			d.awardsIcoSprite = Sprite(card, "AwardsIco");
			d.buttonsGetAwardsGO = Child(card, "ButtonGetAwards", typeof(buttons3));
			d.buttonsFbGO = Child(card, "ButtonFb", typeof(buttons3));
			d.buttonsTwGO = Child(card, "ButtonTw", typeof(buttons3));
			GameObject awards = Child(card, "Awards");
			GrannyMenu_questAwards a = awards.AddComponent<GrannyMenu_questAwards>();
			a.awardsIcoSprite = Sprite(awards, "Ico");
			a.awardsText = Font(awards, "Text");
			d.script_GrannyMenu_questAwards = a;
			GameObject progress = Child(card, "Progress");
			GrannyMenu_questProgress p = progress.AddComponent<GrannyMenu_questProgress>();
			p.countText = Font(progress, "Count");
			p.progressGO = Child(progress, "Bar");
			d.script_GrannyMenu_questProgress = p;
			// Three stars, Star0 to Star2. The J30 test reads index 2 as the gold star.
			d.questStarsInner = Enumerable.Range(0, 3).Select(i => Child(card, "Star" + i)).ToArray();
			room._prefab_QuestDescription = card;
			return room;
		}

		static GrannyMenu_questDescription Card(int questId)
		{
			// Single throws if no card or more than one card shows the quest id, so each call also
			// checks that the id is unique.
			return UnityEngine.Object.FindObjectsOfType(typeof(GrannyMenu_questDescription)).Cast<GrannyMenu_questDescription>()
				.Single(c => c.QuestInfo.id == questId);
		}

		[Fact]
		public void J30_AKillQuestReachingItsTaskPaysItsCoinsInTheGrannyRoom()
		{
			Music();
			Quests();
			Host.Frame();
			// a level's kills: ten simple ducks (the quest's first task)
			globalQuests.instance.AddKill("Duck-Simple", 10);
			System.Threading.Thread.Sleep(300);   // AddKill saves on a thread of its own
			Assert.Equal(1, Config.globalQuestsAwardsCount);
			// quest 4 done too (its award: 2 pills, one owned), and quest 6 done up to its last (gold) level
			Config.SetItemBuyCount("Bonus_Health1", 1);
			globalQuests.instance.AddGathering(BonusType.bonus_healthSmall, 5);
			// n takes the values 3, 6 and 12, then stops at 24. Each pass takes quest 6's current
			// award before adding that many shield uses, 21 in total, and walks the quest up its
			// levels.
			for (int n = 3; n <= 12; n *= 2)
			{
				globalQuests.instance.GetGlobalQuest(6).TakeAward();
				globalQuests.instance.AddUsage(BonusType.bonus_shield, n);
			}

			GrannyRoom();
			Host.Frame();
			GrannyMenu_questDescription card = Card(1);
			Assert.True(card.buttonsGetAwardsGO.activeSelf);
			Assert.Equal("10/10", card.script_GrannyMenu_questProgress.countText.text);
			// Calls doUpAction directly with the button itself, as buttons3 would on release, so
			// no tap or spring animation has to be played.
			Action<GrannyMenu_questDescription> take = c => c.buttonsGetAwardsGO.GetComponent<buttons3>().doUpAction(c.buttonsGetAwardsGO.GetComponent<buttons3>());

			take(card);
			Host.Frame();

			// From 0 coins, quest 1's first award brings the total to 100.
			Assert.Equal(100, Config.getFullCoinsCount());
			Assert.Equal(1, card.QuestInfo.currLevel);
			Assert.False(card.buttonsGetAwardsGO.activeSelf);      // the next task (20 more) is open
			Assert.Equal("0/20", card.script_GrannyMenu_questProgress.countText.text);

			take(Card(4));
			// The award of 2 pills is added to the 1 already owned: 1 + 2 = 3.
			Assert.Equal(3, Config.GetItemBuyCount("Bonus_Health1"));   // added to the one owned
			take(Card(6));
			Assert.NotNull(Card(6).questStarsInner[2].GetComponent<iTween>());   // the gold star pulses
			// After quests 1, 4 and 6 are taken, no award is left waiting.
			Assert.Equal(0, Config.globalQuestsAwardsCount);
			NoExceptions();
		}

		[Fact]
		public void QuestProgressAndATakenLevelSurviveANewStart()
		{
			Quests();
			Host.Frame();
			globalQuests.instance.AddGathering(BonusType.bonus_healthSmall, 5);   // quest 4: its first task
			// Taking the first award moves quest 4 to level 1. The two later pickups still add to
			// itemCount, so after the new start it reads 5 + 2 = 7.
			globalQuests.instance.GetGlobalQuest(4).TakeAward();
			globalQuests.instance.AddGathering(BonusType.bonus_healthSmall, 2);
			NoExceptions();

			NewStart();
			Quests();
			Host.Frame();
			OneGLobalQuest q = globalQuests.instance.GetGlobalQuest(4);
			Assert.Equal(7, q.itemCount);
			Assert.Equal(1, q.currLevel);
			Assert.Equal("bonus_healthSmall", q.item);
		}

		// ---------------------------------------------------------------- the shop (J26, J27, J29)

		static WeaponRepear_controller Repairs()
		{
			// The repair controller reads item data from the same item description XML that the
			// shop uses.
			WeaponRepear_controller r = Make("WeaponRepear").AddComponent<WeaponRepear_controller>();
			r.xmlFileitemDescription = Data("Data/itemDescription.xml");
			return r;
		}

		static SlotItem_Script Slot(GameObject parent, string name, SLOT_ITEM_TYPE type)
		{
			GameObject slot = Child(parent, name, typeof(exSprite));
			SlotItem_Script s = slot.AddComponent<SlotItem_Script>();
			s.slotType = type;
			s.itemGO = Sprite(slot, "Item");
			// Each slot holds a child sprite named Item with SpriteFadeInOut on it.
			s.itemGO.gameObject.AddComponent<SpriteFadeInOut>();
			return s;
		}

		/// <summary>The shop card prefab of ItemToBuy_script with the children it looks up by name.</summary>
		GameObject CardPrefab()
		{
			GameObject card = Prefab("ItemToBuy");
			ItemToBuy_script c = card.AddComponent<ItemToBuy_script>();
			exSprite ico = Sprite(card, "Ico");
			c.itemIcoGO = ico.gameObject;
			c.itemIcoSprite = ico;
			// The count text sits two levels down, under Ico and then StatusIco. Only the name
			// path matters, since the card finds these children by name.
			Font(Sprite(ico.gameObject, "StatusIco").gameObject, "CountText");
			c.itemCaptionGO = Font(card, "Caption").gameObject;
			c.itemDescriptionGO = Font(card, "Description").gameObject;
			exSprite pay = Sprite(card, "ButtonPay");
			pay.gameObject.AddComponent<buttons3>();
			Font(pay.gameObject, "text_Count");
			Child(pay.gameObject, "Ico");
			c.buttonPayGO = pay.gameObject;
			c.bgGO = Sprite(card, "Bg").gameObject;
			c.equipButtonGO = Child(card, "ButtonEquip", typeof(buttons3));
			c.updateStarContainerGO = Child(card, "UpdateStars");
			for (int i = 1; i <= 5; i++)
				Child(Child(c.updateStarContainerGO, "Star_0" + i), "enable");
			GameObject progress = Child(card, "Progress");
			ShopProgress_script bar = progress.AddComponent<ShopProgress_script>();
			// The segment template gets its own Animation and an exSprite with an atlas, and sits
			// under the inactive holder like the other templates.
			bar._prefab_Segment = Prefab("Segment", typeof(Animation));
			bar._prefab_Segment.AddComponent<exSprite>().atlas = new exAtlas();
			c.progressBarGO = progress;
			c.starsGO = Child(card, "Stars");
			Font(c.starsGO, "text_Count");
			c.starsLogoSprite = Sprite(card, "StarsLogo");
			c.recoveryTextGO = Font(card, "Recovery").gameObject;
			c.unlockNowTextGo = Font(card, "UnlockNow").gameObject;
			c.unlockNowTextInButtonGo = Font(card, "UnlockNowInButton").gameObject;
			c.extraGO = Sprite(card, "Extra").gameObject;
			c.font_test = Font(card, "FontTest");
			c.recoveryTimerTextGO = Font(card, "Timer");
			return card;
		}

		static ItemProperty Item(string name, SHOP_ITEMTYPE type, int position)
		{
			// The item has a single level: one name equal to its own and a cost of 0 in these
			// arrays. The price the tests check comes from the XML data, not from this array.
			return new ItemProperty { name = name, itemType = type, idPositionInShelf = position, sItemName = new[] { name }, iCost = new[] { 0 } };
		}

		/// <summary>The shop scene: the music, the repair controller, MainScript with ShelfItems and Scroling, the fields the scene sets.</summary>
		MainScript Shop()
		{
			Music();
			MainCamera(-10);
			Repairs();
			GameObject shop = new GameObject("ShopMenu");
			GameObject letter = Prefab("Letter", typeof(exSprite));
			letter.GetComponent<exSprite>().atlas = new exAtlas();
			MapString counter = Child(Child(shop, "coinsRect"), "TextCoinCounter_New", typeof(MapString)).GetComponent<MapString>();
			counter.spritePrefab = letter;
			counter._text = "0";          // a serialized string: never null in a scene
			Sprite(shop, "SpriteCabinet").height = 600;
			GameObject container = Child(shop, "Container");
			GameObject cabinet = Child(container, "Cabinet");

			MainScript main = shop.AddComponent<MainScript>();
			ShelfItems shelf = shop.AddComponent<ShelfItems>();
			Scroling scroll = shop.AddComponent<Scroling>();
			// MainScript and ShelfItems are given the same XML asset.
			main.xmlFileitemDescription = shelf.xmlFileitemDescription = Data("Data/itemDescription.xml");

			// x is raised by 150 before each use, so the five buttons sit at x = -250, -100, 50,
			// 200 and 350, with y = 280.
			int x = -400;
			foreach (string n in new[] { "Bonus", "Weapon", "Robot", "Update", "Money" })
			{
				GameObject b = Sprite(shop, "Button" + n).gameObject;
				b.AddComponent<BoxCollider>().size = new Vector3(100, 50, 1);
				b.transform.position = new Vector3(x += 150, 280, 0);
				// GetField with only a name finds public instance fields. If a name such as
				// button_Money is not a public field of MainScript, it returns null and SetValue
				// throws.
				typeof(MainScript).GetField("button_" + n).SetValue(main, b);
			}
			main._buttonBackGO = Sprite(shop, "ButtonBack").gameObject;
			main._buttonBackGO.AddComponent<buttons_prefab>();
			main._buttonNextGO = Sprite(shop, "ButtonNext").gameObject;
			main._buttonNextGO.AddComponent<buttons_prefab>();
			main.containerShelf = container;
			main.slotWeapon = shelf.script_weaponSlot = Slot(shop, "SlotWeapon", SLOT_ITEM_TYPE.weapon);
			main.slotRobot = shelf.script_robotSlot = Slot(shop, "SlotRobot", SLOT_ITEM_TYPE.robot);
			// Four bonus slots, SlotBonus0 to SlotBonus3, are handed to ShelfItems.
			shelf.script_bonus_Slots = Enumerable.Range(0, 4).Select(i => Slot(shop, "SlotBonus" + i, SLOT_ITEM_TYPE.bonus)).ToArray();
			main._prefab_BlackLayers = Prefab("BlackLayers", typeof(Animation));

			GameObject res = Prefab("ResourceMenu");
			GameObject coins = Font(res, "Coins").gameObject;
			GameObject stars = Font(res, "Stars").gameObject;
			ResourceMenu_Main rm = res.AddComponent<ResourceMenu_Main>();
			ResourceMenu_Position rp = res.AddComponent<ResourceMenu_Position>();
			// ResourceMenu_Main and ResourceMenu_Position share the same two text objects.
			rm.CoinsContainerGO = rp.CoinsContainerGO = coins;
			rm.StarContainerGO = rp.StarContainerGO = stars;
			main._prefab_ResourceMenu = res;

			shelf.shelfObjectOriginal = Prefab("Shelf", typeof(exSprite));
			shelf.shelfObjectOriginal.GetComponent<exSprite>().height = 150;
			shelf.prefab_itemElement = CardPrefab();
			// Two weapons and two bonuses, each at shelf position 0 or 1 within its type.
			shelf.itemsDescription = new[] {
				Item(Config.ITEM_WEAPON_ROGATKA, SHOP_ITEMTYPE.WEAPON, 0), Item(Config.ITEM_WEAPON_PISTOLS, SHOP_ITEMTYPE.WEAPON, 1),
				Item("Bonus_ClockG", SHOP_ITEMTYPE.BONUS, 0), Item("Bonus_Dinamite", SHOP_ITEMTYPE.BONUS, 1) };
			GameObject clickRect = Child(shop, "ShelfClickRect");
			shelf.shelfClickRect = clickRect.AddComponent<BoxCollider>();
			// A huge collider, so a tap anywhere on the plane falls inside the shelf's click
			// rectangle.
			shelf.shelfClickRect.size = new Vector3(100000, 100000, 1);
			shelf.buttonUnlockAllWeaponGO = Sprite(shop, "ButtonUnlockAll").gameObject;
			shelf.buttonUnlockAllWeaponGO.AddComponent<buttons3>();
			shelf.buttonGetFreeCoinsGO = Sprite(shop, "ButtonFreeCoins").gameObject;
			shelf.buttonGetFreeCoinsGO.AddComponent<buttons3>();
			shelf.buttonGetFreeCoinsGO.AddComponent<ShopHideButton>();
			shelf.buttonRemoveAds = Sprite(shop, "ButtonRemoveAds").gameObject;
			shelf.buttonRemoveAds.AddComponent<buttons3>();
			shelf.cabinetConteiner = cabinet;

			scroll.tapRecogniceZone = clickRect;
			scroll.scrollConteiner = container;
			return main;
		}

		static ItemToBuy_script ShelfCard(MainScript shop, string item)
		{
			// Searches only the cards ShelfItems has built into arrayItems. Single fails if the
			// item has no card or has more than one.
			return shop.GetComponent<ShelfItems>().arrayItems.Select(g => g.GetComponent<ItemToBuy_script>()).Single(c => c.ItemName == item);
		}

		/// <summary>The pay button's release, as buttons3 hands it on after its spring animation.</summary>
		static void TapPay(ItemToBuy_script card)
		{
			buttons3 b = card.buttonPayGO.GetComponent<buttons3>();
			b.doUpAction(b);
		}

		[Fact]
		public void J26_UsesWearTheWeaponTimeRepairsOneAndCoinsRepairTheRest()
		{
			Config.SetWeaponStatus(Config.ITEM_WEAPON_PISTOLS, WEAPON_STATUS.BUY);
			Config.SetWeaponInSlot(0, Config.ITEM_WEAPON_PISTOLS);
			Config.setFullCoinsCount(1000);
			Repairs();
			Host.Frame();
			// Each level load with the pistols in slot 0 adds one use, giving the count of 2
			// checked below.
			Config.LoadLevel(2);                 // two levels started with the pistols
			Config.LoadLevel(2);
			Host.Frame();
			Assert.Equal(2, Config.GetWeaponUsesCount(Config.ITEM_WEAPON_PISTOLS));

			// one recovery unit (300 s) later, back in the shop
			Config.SetWeaponTimeRepear(Config.ITEM_WEAPON_PISTOLS, DateTime.Now.AddSeconds(-310).ToOADate());
			MainScript shop = Shop();
			Host.Run(2f);
			ItemToBuy_script pistols = ShelfCard(shop, Config.ITEM_WEAPON_PISTOLS);
			Assert.Equal(1, Config.GetWeaponUsesCount(Config.ITEM_WEAPON_PISTOLS));
			Assert.Equal(4, pistols.RemainingPlayCount);
			Assert.True(pistols.buttonPayGO.activeSelf);
			Assert.Equal(10f, pistols.CountMoneyToRepearNow);   // 50 coins for 5 uses, one use to repair

			TapPay(pistols);
			Host.Frame();
			// Paying for the one remaining use costs 10 coins: 1000 - 10 = 990. The uses drop to 0
			// and all 5 plays are back.
			Assert.Equal(990, Config.getFullCoinsCount());
			Assert.Equal(0, Config.GetWeaponUsesCount(Config.ITEM_WEAPON_PISTOLS));
			Assert.Equal(5, pistols.RemainingPlayCount);
			NoExceptions();
		}

		[Fact]
		public void J27_ABonusBoughtWithCoinsRaisesItsCount()
		{
			Config.setFullCoinsCount(1000);
			MainScript shop = Shop();
			Host.Run(2f);
			// Switches the shelf to the bonus tab. The two seconds of frames that follow give the
			// cards time to be built before ShelfCard looks them up.
			shop.OnClickButtonBonus();
			Host.Run(2f);
			ItemToBuy_script clock = ShelfCard(shop, "Bonus_ClockG");
			Assert.True(clock.buttonPayGO.activeSelf);

			TapPay(clock);
			Host.Frame();
			Assert.Equal(1, Config.GetItemBuyCount("Bonus_ClockG"));
			Assert.Equal(1, clock.IItemsCount);
			// One ClockG costs 50 coins: 1000 - 50 = 950. After the purchase the equip button is
			// shown.
			Assert.Equal(950, Config.getFullCoinsCount());
			Assert.True(clock.equipButtonGO.activeSelf);

			// The card's own XML node is edited in place and CreateItem rebuilds the card from it.
			// At cost 0 the pay button stays shown.
			clock.ItemsXMLdata.SelectSingleNode("cost[@type='countMoneyToBuy']").InnerText = "0";   // a free bonus
			clock.CreateItem();
			Assert.True(clock.buttonPayGO.activeSelf);
			NoExceptions();
		}

		static void OfferWallCredits(int coins)
		{
			// Reads the private static delegate field by reflection. It is null while nothing is
			// subscribed, and then no credit is delivered at all.
			var ev = (Action<System.Collections.Generic.Dictionary<string, object>>)typeof(SuperSonicManager)
				.GetField("brandConnectDidFinishAdEvent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
			// The payload carries the credits under the key "receivedCredits", as an int boxed to
			// object.
			if (ev != null) ev(new System.Collections.Generic.Dictionary<string, object> { { "receivedCredits", coins } });
		}

		[Fact]
		public void J29_TheOfferWallWithNoCampaignsHidesItsButtonAndItsCreditsAddCoins()
		{
			Config.setFullCoinsCount(100);
			MainScript shop = Shop();
			Host.Run(2f);
			ShelfItems shelf = shop.GetComponent<ShelfItems>();
			Assert.False(shelf.buttonGetFreeCoinsGO.activeSelf);    // the stand-in has no campaigns

			buttons3 free = shelf.buttonGetFreeCoinsGO.GetComponent<buttons3>();
			free.doUpAction(free);                                   // the wall opens and closes at once
			Host.Run(2f);
			// After the wall closes, the shop's theme is the clip in bgMusicController and it is
			// playing again.
			Assert.Equal("shopTheme", bgMusicController.instance.audio.clip.name);
			Assert.True(bgMusicController.instance.audio.isPlaying);

			OfferWallCredits(40);                                    // the wall's callback for credits earned
			// Credits go straight into coins, 100 + 40 = 140, and a log line names the increase.
			Assert.Equal(140, Config.getFullCoinsCount());
			Assert.Contains(Host.Log, l => l.Contains("Increase_coins_for_SuperSonicView"));

			UnityEngine.Object.Destroy(shop.gameObject);
			Host.Frame();
			// With the shop's object destroyed and one frame run, the same callback leaves the
			// coins at 140.
			OfferWallCredits(40);                                    // the shop left: nothing to credit
			Assert.Equal(140, Config.getFullCoinsCount());
			NoExceptions();
		}

		/// <summary>The level's bonus loadout: LevelShopScript with Scroller_controller and the bonus item prefab.</summary>
		LevelShopScript LevelShop(params ItemProperty[] bonuses)
		{
			MainCamera(-10);
			GameObject go = new GameObject("LevelShop");
			// The ItemsContainers collider becomes the scroll container below and is found again
			// by name with FindChild.
			Child(go, "ItemsContainers", typeof(BoxCollider));
			GameObject item = Prefab("BonusItem");
			BonusItemContainer bic = item.AddComponent<BonusItemContainer>();
			bic.bonusGO = Sprite(item, "Bonus").gameObject;
			bic.costsGO = Font(item, "Cost").gameObject;
			bic.costsContainerGO = Child(item, "CostContainer");
			bic.containerGO = Sprite(item, "Container").gameObject;
			// The container sprite is 100 by 100.
			bic.containerGO.GetComponent<exSprite>().width = 100;
			bic.containerGO.GetComponent<exSprite>().height = 100;
			LevelShopScript shop = go.AddComponent<LevelShopScript>();
			shop.prefab_Item = item;
			shop.slotList = Enumerable.Range(0, 4).Select(i => Sprite(go, "Slot" + i).gameObject).ToArray();
			shop.clippingObject = Child(go, "Clip", typeof(exClipping));
			shop.mainClippingObject = Child(go, "MainClip", typeof(exClipping));
			shop.messagesContainer = Child(go, "Messages");
			// The message container holds the header and description texts that Notice reads back.
			Font(shop.messagesContainer, "TextDescription_New");
			Font(shop.messagesContainer, "TextHeader_New");
			shop.bonuses = bonuses;
			Scroller_controller scroll = go.AddComponent<Scroller_controller>();
			scroll.scrollContainer = go.transform.FindChild("ItemsContainers").gameObject;
			scroll.eventObject = go;
			scroll.pointLeft = Child(go, "Left");
			// The four bound points are placed at x = ±300 and y = ±200 around the origin.
			scroll.pointLeft.transform.position = new Vector3(-300, 0, 0);
			scroll.pointRight = Child(go, "Right");
			scroll.pointRight.transform.position = new Vector3(300, 0, 0);
			scroll.pointTop = Child(go, "Top");
			scroll.pointTop.transform.position = new Vector3(0, 200, 0);
			scroll.pointBottom = Child(go, "Bottom");
			scroll.pointBottom.transform.position = new Vector3(0, -200, 0);
			return shop;
		}

		static string[] Notice(LevelShopScript shop)
		{
			// Returns the header first and the description second, the order the expected arrays
			// in the test use.
			return new[] { "TextHeader_New", "TextDescription_New" }
				.Select(n => shop.messagesContainer.transform.FindChild(n).GetComponent<exSpriteFont>().text).ToArray();
		}

		[Fact]
		public void TheLevelLoadoutPutsBoughtBonusesInSlotsAndTellsWhenNoneIsLeftOrNoSlotIsFree()
		{
			Config.SetItemBuyCount("Bonus_ClockG", 5);
			LevelShopScript shop = LevelShop(Item("Bonus_ClockG", SHOP_ITEMTYPE.BONUS, 0), Item("Bonus_Dinamite", SHOP_ITEMTYPE.BONUS, 1));
			Host.Frame();
			// The loadout builds one item per bonus, in the order the bonuses are passed, so index
			// 0 is ClockG and index 1 is Dinamite.
			GameObject clock = shop.arrayItems[0], dinamite = shop.arrayItems[1];

			// A tap reaches the shop as an OnElementClick message carrying the item's world
			// position, as the scroller sends it.
			shop.SendMessage("OnElementClick", dinamite.transform.position);   // the scroller's tap: none bought
			Host.Frame();
			Assert.True(shop.isMessageBoxShow);
			Assert.Equal(new[] { "No bonuses", "Buy this bonus in the shop" }, Notice(shop));
			Host.Run(3f);                                                      // the notice hides by itself
			Assert.False(shop.isMessageBoxShow);

			for (int i = 0; i < 4; i++)
				shop.SendMessage("OnElementClick", clock.transform.position);
			Host.Frame();
			Assert.Equal(Enumerable.Repeat("Bonus_ClockG", 4), Enumerable.Range(0, 4).Select(Config.GetItemInSlot));
			Assert.Equal(1, Config.GetItemBuyCount("Bonus_ClockG"));

			// A fifth tap while one is still owned shows the full-slots notice instead and leaves
			// the count at 1.
			shop.SendMessage("OnElementClick", clock.transform.position);      // the four slots are full
			Host.Frame();
			Assert.Equal(new[] { "No free slots", "Tap a bonus in a slot to take it out" }, Notice(shop));
			Assert.Equal(1, Config.GetItemBuyCount("Bonus_ClockG"));
			NoExceptions();
		}
	}
}
