/*
 * Tests for the progression screens: the briefing popup, the shop's Next with weapon wear and
 * repair, the legacy location, level and briefing menus, the location-complete screen and the
 * campaign map. Each screen is built from the fields its script reads, under a root kept inactive
 * while it is filled so that its scripts start only with full data. Prefabs go under an inactive
 * holder so only their clones run. Saved progress is written through Config first, then time is
 * run and clicks are sent through Host. The tests check the texts, sprites, active states and
 * Config values the scripts leave behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ProgressionTests : World
	{
		// ---- shared set-up: objects as the scenes and prefabs would give them ----

		static GameObject Sprite(string name, GameObject parent, exAtlas atlas)
		{
			// A child with a MeshRenderer and an exSprite on the given atlas; the buttons pass a
			// null atlas.
			GameObject go = Child(parent, name, typeof(MeshRenderer));
			go.AddComponent<exSprite>().atlas = atlas;
			return go;
		}

		/// <summary>Makes go a prefab: kept under an inactive holder, so it never runs, while its clones (no parent) do.</summary>
		static GameObject Prefab(GameObject go)
		{
			// A new holder each call. A child of an inactive object is inactive in the hierarchy,
			// whatever its own active flag, while its clones without a parent take that flag.
			GameObject holder = new GameObject("prefabs");
			holder.SetActive(false);
			go.transform.parent = holder.transform;
			return go;
		}

		static void QuestsDone(int level, params int[] quests)
		{
			// For example, QuestsDone(3, 1, 2) marks quests 1 and 2 of level 3 as done.
			foreach (int q in quests)
				Config.setLevelSubQuestStatus(q, level, true);
		}

		// ---- J6 level briefing popup ----

		static exSpriteFont Font(string name, GameObject parent)
		{
			return Child(parent, name).AddComponent<exSpriteFont>();
		}

		/// <summary>The briefing prefab with what its inspector holds: quest texts, stars, best score, awards, caption.</summary>
		static LevelDescription BriefingPopup()
		{
			// The root stays inactive until the test activates it, so LevelDescription starts with
			// every field filled.
			GameObject root = new GameObject("LevelDescription");
			root.SetActive(false);
			LevelDescription popup = root.AddComponent<LevelDescription>();
			popup.text = new GameObject[3];
			popup.star = new GameObject[3];
			popup.awardsTextQuest = new exSpriteFont[3];
			for (int i = 0; i < 3; i++)
			{
				popup.text[i] = Font("quest" + (i + 1), root).gameObject;
				popup.star[i] = Child(root, "star" + (i + 1));
				// The gold star starts hidden; the test expects it to show only for done quests.
				Child(popup.star[i], "StarGold").SetActive(false);
				popup.awardsTextQuest[i] = Font("award" + (i + 1), root);
			}
			popup.text_test = Font("measure", root);
			GameObject score = Child(root, "score");
			Child(score, "back_for_numbers");
			Child(score, "text");
			popup.pointsString = Font("points", score);
			popup.dialogPhotos = new GameObject[0];
			popup.LocationsAtlases = new exAtlas[0];
			popup.xmlLevelAwards_description = Data("Data/levelAwards.xml");
			popup.grandHead = Child(root, "grandHead");
			popup.grandBag = Child(root, "grandBag");
			popup.grandBg = Sprite("grandBg", root, Atlas(20, "PopUp_Plashka", "PopUp_Plashka_green"));
			popup.grandQuestText1 = Font("grand1", root);
			popup.grandQuestText2 = Font("grand2", root);
			popup.grandQuestText3 = Font("grand3", root);
			popup.grandQuestText4 = Font("grand4", root);
			popup.closeButton = Sprite("close", root, null);
			popup.nextButton = Sprite("next", root, null);
			popup.leftCenter = Sprite("left", root, null);
			popup.rightCenter = Sprite("right", root, null);
			// 60 by 60, so a click at a button's screen point lands on it.
			foreach (GameObject b in new[] { popup.closeButton, popup.nextButton, popup.leftCenter, popup.rightCenter })
				b.GetComponent<exSprite>().width = b.GetComponent<exSprite>().height = 60;
			// The close button sits at the top right, (200,150) from the popup root.
			popup.closeButton.transform.localPosition = new Vector3(200, 150, 0);
			popup.nextButton.transform.localPosition = new Vector3(200, -150, 0);
			popup.leftCenter.transform.localPosition = new Vector3(-200, -150, 0);
			popup.rightCenter.transform.localPosition = new Vector3(0, -150, 0);

			LevelDescription_captionSetter caption = Child(root, "caption").AddComponent<LevelDescription_captionSetter>();
			caption.levelSprite = Sprite("levelWord", caption.gameObject, Atlas(20, "BriefingMenu_LevelText_en")).GetComponent<exSprite>();
			caption.numberSprite = Sprite("levelNumber", caption.gameObject, Atlas(20, "1", "2", "3", "4")).GetComponent<exSprite>();
			caption.additionalSprite = Sprite("extra", caption.gameObject, Atlas(20, "x")).GetComponent<exSprite>();

			coinsCounter coins = Child(root, "coinsCounter").AddComponent<coinsCounter>();
			MapString digits = Child(coins.gameObject, "digits").AddComponent<MapString>();
			// The coins counter draws its digits from this prefab, one sprite per character.
			digits.spritePrefab = Prefab(Sprite("digit", null, Atlas(20, "0", "1", "2", "3", "4", "5", "6", "7", "8", "9")));
			digits._text = "";
			coins.countString = digits;
			popup.coinsCounter = coins.gameObject;
			return popup;
		}

		[Fact]
		public void J6_BriefingShowsQuestsStarsBestScoreAndRewardsThenCloses()
		{
			// Level 2 has quest 1 done, and level 3 has quests 1 and 2 done.
			QuestsDone(2, 1);
			QuestsDone(3, 1, 2);
			Config.setCurrenLevel(3);
			// This is the best score the popup is expected to show, 4200.
			Config.setLevelHightScore2(4200, 3);
			Config.setFullCoinsCount(125);
			MainCamera();
			LevelDescription popup = BriefingPopup();
			popup.gameObject.SetActive(true);
			Host.Run(1f);

			Assert.Equal(3, LevelDescription.levelNumber);
			Assert.True(PopUp.shown);
			for (int i = 0; i < 3; i++)
			{
				// Quests 1 and 2 of level 3 are done, so only the first two stars are gold.
				Assert.Equal(i < 2, popup.star[i].transform.FindChild("StarGold").gameObject.activeSelf);
				Assert.Equal(Localization.GetText("QUEST_DESCRIPTION_3_" + (i + 1)), popup.text[i].GetComponent<exSpriteFont>().text.Trim());
			}
			Assert.Equal("Shoot 3 Pilots", popup.text[0].GetComponent<exSpriteFont>().text.Trim());
			Assert.Equal("4200", popup.pointsString.text);
			Assert.Equal(new[] { "50", "75", "100" }, popup.awardsTextQuest.Select(t => t.text));
			Assert.Equal("Reward:", popup.grandQuestText1.text);
			Assert.Equal("3000", popup.grandQuestText2.text);      // score to beat for the score quest
			Assert.Equal("100", popup.grandQuestText4.text);       // its coins
			LevelDescription_captionSetter caption = GameObject.Find("LevelDescription/caption").GetComponent<LevelDescription_captionSetter>();
			// The caption's number sprite shows the atlas element named "3", the current level.
			Assert.Equal(caption.numberSprite.atlas.GetIndexByName("3"), caption.numberSprite.index);
			Assert.Equal("125", popup.coinsCounter.GetComponent<coinsCounter>().countString.text);
			Assert.Equal(0f, popup.transform.localPosition.y, 1);  // slid in

			// the close button (x) slides it out and removes it with the coins counter
			Host.Click(Camera.main.WorldToScreenPoint(popup.closeButton.transform.position));
			Host.Run(1f);
			// Unity's equality makes a destroyed object equal null.
			Assert.True(popup == null);
			Assert.True(popup.coinsCounter == null);
			Assert.False(PopUp.shown);
			NoExceptions("Exception:");
		}

		// ---- J7 loadout and start ----

		const string Pistols = "Weapon_Pistols";

		static GameObject DarkPlanePrefab()
		{
			// The dark plane prefab the repair popup uses.
			return Prefab(Make("BlackPlane", typeof(DarkPlane)));
		}

		/// <summary>The repair popup prefab as the shop is given it.</summary>
		static GameObject RepairPopupPrefab()
		{
			// The root is inactive while it is filled, then activated before going under the
			// holder. The original stays inactive in the hierarchy, and its clones come out
			// active.
			GameObject root = new GameObject("FastRepearPopUp");
			root.SetActive(false);
			FastRepearPopUp_main popup = root.AddComponent<FastRepearPopUp_main>();
			popup.blackPlane = DarkPlanePrefab();
			popup.buttonCloseGO = Child(root, "ButtonClose", typeof(buttons2));
			popup.buttonPayGO = Child(root, "ButtonPay", typeof(buttons2));
			Child(popup.buttonPayGO, "Dollar");
			popup.coinsCountGO = Font("Coins", root);
			popup.mainCaptionGO = Font("Caption", root);
			popup.descriptionGO = Font("Description", root);
			root.SetActive(true);
			return Prefab(root);
		}

		static GameObject ResourceMenuPrefab()
		{
			GameObject res = new GameObject("ResourceMenu");
			res.SetActive(false);
			ResourceMenu_Main resMain = res.AddComponent<ResourceMenu_Main>();
			ResourceMenu_Position resPos = res.AddComponent<ResourceMenu_Position>();
			// The same Font object is assigned to both scripts' coin fields, and the same goes for
			// the stars.
			resMain.CoinsContainerGO = resPos.CoinsContainerGO = Font("Coins", res).gameObject;
			resMain.StarContainerGO = resPos.StarContainerGO = Font("Stars", res).gameObject;
			res.SetActive(true);
			return Prefab(res);
		}

		SlotItem_Script ShopSlot(string name, GameObject parent, SLOT_ITEM_TYPE type, exAtlas atlas)
		{
			SlotItem_Script slot = Child(parent, name, typeof(SlotItem_Script)).GetComponent<SlotItem_Script>();
			slot.slotType = type;
			slot.itemGO = Sprite("Item", slot.gameObject, atlas).GetComponent<exSprite>();
			// The item sprite's fade does not loop on its own.
			slot.itemGO.gameObject.AddComponent<SpriteFadeInOut>().isAutomaticlyPlayLoop = false;
			return slot;
		}

		/// <summary>The shop as the briefing's Next opens it (outside the menu scene): MainScript with its slots filled as ShelfItems fills them.</summary>
		MainScript ShopScene(string weaponInSlot)
		{
			MainCamera();
			Config.SetTutorialWasShown(204);
			Config.SetTutorialWasShown(205);
			// The repair controller, which the repair test later reaches through
			// WeaponRepear_controller.instance.
			Make("WeaponRepear", typeof(WeaponRepear_controller)).GetComponent<WeaponRepear_controller>().xmlFileitemDescription = Data("Data/itemDescription.xml");

			GameObject root = new GameObject("ShopMenu");
			root.SetActive(false);
			MainScript shop = root.AddComponent<MainScript>();
			shop.xmlFileitemDescription = Data("Data/itemDescription.xml");
			MapString coins = Child(Child(root, "coinsRect"), "TextCoinCounter_New").AddComponent<MapString>();
			coins.spritePrefab = Prefab(Sprite("digit", null, Atlas(20, "0", "1", "2", "3", "4", "5", "6", "7", "8", "9")));
			coins._text = "";
			exAtlas tabs = Atlas(20, "tab");
			shop.button_Bonus = Sprite("Bonus", root, tabs);
			shop.button_Weapon = Sprite("Weapon", root, tabs);
			shop.button_Robot = Sprite("Robot", root, tabs);
			shop.button_Update = Sprite("Update", root, tabs);
			shop.button_Money = Sprite("Money", root, tabs);
			foreach (GameObject tab in new[] { shop.button_Bonus, shop.button_Weapon, shop.button_Robot, shop.button_Update, shop.button_Money })
				tab.AddComponent<BoxCollider>();
			shop._buttonBackGO = Child(root, "ButtonBack", typeof(buttons_prefab));
			shop._buttonNextGO = Child(root, "ButtonNext", typeof(buttons_prefab));
			shop.containerShelf = Child(root, "Shelf");
			exAtlas items = Atlas(20, "ShopMenu_Item_" + Pistols, "ShopMenu_Item_Weapon_Rogatka");
			shop.slotWeapon = ShopSlot("WeaponSlot", root, SLOT_ITEM_TYPE.weapon, items);
			shop.slotRobot = ShopSlot("RobotSlot", root, SLOT_ITEM_TYPE.robot, items);
			shop._prefab_CanRepear = RepairPopupPrefab();
			shop._prefab_BlackLayers = Prefab(Make("BlackLayers", typeof(Animation)));
			shop._prefab_ResourceMenu = ResourceMenuPrefab();
			root.SetActive(true);

			shop.slotWeapon.ItemName = weaponInSlot;      // as ShelfItems fills the slot from Config
			shop.slotWeapon.ChangeImageSimple();
			Host.Run(1.5f);                               // buttons and shelf slide in
			return shop;
		}

		/// <summary>The weapon in slot 0 with uses spent, the last one just now (as a level start leaves it).</summary>
		static void WeaponInSlot(string weapon, int usesSpent)
		{
			// Bought, placed in slot 0, with its spent uses and a repair timer started now.
			Config.SetWeaponStatus(weapon, WEAPON_STATUS.BUY);
			Config.SetWeaponInSlot(0, weapon);
			Config.SetWeaponUsesCount(weapon, usesSpent);
			Config.SetWeaponTimeRepear(weapon, System.DateTime.Now.ToOADate());
		}

		static void PressNext(MainScript shop)
		{
			shop._buttonNextGO.GetComponent<buttons_prefab>().Action();   // what the button calls after its tap
		}

		[Fact]
		public void J7_NextPlaysTheStoryVideoOnceLoadsTheLevelAndWearsTheWeaponByOneUse()
		{
			// One use spent; after Next it is 2.
			WeaponInSlot(Pistols, 1);
			LevelDescription.levelNumber = 1;          // set by the briefing's Next
			MainScript shop = ShopScene(Pistols);

			PressNext(shop);
			Host.Run(1.5f);

			// The farm story video plays, and its flag is saved so it counts as already played.
			Assert.Contains("PlayFullScreenMovie: Farm_Main.mp4", Host.Log);
			Assert.True(Config.GetVideoAlreadyPlay(Config.VIDEO_MOVIE_FARM_MAIN));
			// Only SceneLoader is asked for, and the level's scene name waits in sceneNameToLoad.
			Assert.Equal(new[] { "SceneLoader" }, Host.ScenesAsked);
			Assert.Equal(Config.SCENE_LEVEL_FERM, SceneLoader.sceneNameToLoad);
			Assert.Equal(1, Config.getCurrenLevel());
			Assert.Equal(2, Config.GetWeaponUsesCount(Pistols));
			NoExceptions("Exception:");
		}

		[Fact]
		public void AWornWeaponOpensTheRepairPopup_RepairedByTimeItSaysSoAndPayStartsTheLevel()
		{
			WeaponInSlot(Pistols, 5);                   // all 5 uses of the pistols spent
			Config.setFullCoinsCount(500);
			LevelDescription.levelNumber = 3;
			MainScript shop = ShopScene(Pistols);

			PressNext(shop);
			Host.Run(1f);
			// The worn weapon opens the repair popup instead of loading a scene.
			FastRepearPopUp_main popup = (FastRepearPopUp_main)Object.FindObjectOfType(typeof(FastRepearPopUp_main));
			Assert.NotNull(popup);
			Assert.Empty(Host.ScenesAsked);
			Assert.Equal(Localization.GetText("POPUP_FAST_REPEAR_CAPTION_W"), popup.mainCaptionGO.text);
			Assert.Equal("50", popup.coinsCountGO.text);          // 50 coins to repair 5 of 5 uses

			// half an hour later the uses have come back: the slot's own timer finds it, the popup follows
			WeaponRepear_controller.instance.CurWeapon = Pistols;
			// The repair timer is moved back 30 minutes.
			WeaponRepear_controller.instance.StartTimeRepear = System.DateTime.Now.AddMinutes(-30).ToOADate();
			Host.Run(2.5f);
			// All five uses are back.
			Assert.Equal(0, Config.GetWeaponUsesCount(Pistols));
			Assert.Equal(Localization.GetText("POPUP_FAST_REPEAR_CAPTION_NONE"), popup.mainCaptionGO.text);
			Assert.Equal("Repaired!", popup.coinsCountGO.text);
			Assert.Equal("Your weapon and robot are ready. Let's play!", popup.descriptionGO.text);

			// pay (nothing left to pay): the popup closes and the level starts with one use taken
			popup.buttonPayGO.GetComponent<buttons2>().doUpAction();
			Host.Run(2.5f);
			Assert.True(popup == null);
			Assert.Equal(new[] { "SceneLoader" }, Host.ScenesAsked);
			Assert.Equal(3, Config.getCurrenLevel());
			// Starting the level takes one use, and the 500 coins stay untouched.
			Assert.Equal(1, Config.GetWeaponUsesCount(Pistols));
			Assert.Equal(500, Config.getFullCoinsCount());
			NoExceptions("Exception:");
		}

		// ---- J40 legacy linear menus ----

		static GameObject MenuScreen(string name, System.Type script, params string[] buttons)
		{
			// An inactive root with the screen's script and an empty child for each button name;
			// the caller fills the rest and activates it.
			GameObject root = new GameObject(name);
			root.SetActive(false);
			root.AddComponent(script);
			foreach (string b in buttons)
				Child(root, b);
			return root;
		}

		static GameObject Texts(string name, GameObject parent)
		{
			// A child with a MeshRenderer and a TextMesh, where the legacy screens write their
			// texts.
			return Child(parent, name, typeof(MeshRenderer), typeof(TextMesh));
		}

		/// <summary>The menu scene's camera with the legacy screens' prefabs, opening on location select.</summary>
		static MenuAll_cameraScript LegacyMenuScene()
		{
			GameObject cam = MainCamera();
			// The camera stays inactive until all prefabs are assigned, so MenuAll_cameraScript
			// starts with them in place.
			cam.SetActive(false);
			MenuAll_cameraScript menu = cam.AddComponent<MenuAll_cameraScript>();
			menu._prefab_BlackLayers = Prefab(Make("BlackLayers", typeof(Animation)));
			menu._prefab_ResourceMenu = ResourceMenuPrefab();
			GameObject bg = new GameObject("BackGround");
			bg.SetActive(false);
			foreach (string n in new[] { "SpriteRoads", "SpriteField", "SpriteGrass", "Duck", "Ray", "Sky" })
				Child(bg, n);
			GameObject fox = Child(bg, "SpriteFox");
			Child(fox, "SpriteFoxEyesTwink");
			Child(fox, "SpriteLegAnim");
			bg.AddComponent<BackGrounds_script>();
			bg.SetActive(true);
			menu._prefab_BackGround = Prefab(bg);

			// location select: five boards in a scrolling row
			GameObject location = MenuScreen("LocationSelect", typeof(locationselect_camscript), "container", "button_back", "button_shop");
			// The board sprite's atlas is named LocationSelectMenu.
			Sprite("board", location, Atlas(20, "caption")).GetComponent<exSprite>().atlas.name = "LocationSelectMenu";
			GameObject board = new GameObject("LocationBoard");
			board.SetActive(false);
			board.AddComponent<exSprite>();
			// A 400 by 300 collider, which a click at the screen centre hits when the board is
			// centred.
			board.AddComponent<BoxCollider>().size = new Vector3(400, 300, 1);
			board.AddComponent<LocationBoard_prefab>();
			Sprite("duck", board, Atlas(20, "LocationSelectMenu_Duck_01_active", "LocationSelectMenu_Duck_04_not-active"));
			board.SetActive(true);
			location.GetComponent<locationselect_camscript>().prefab = Prefab(board);
			location.SetActive(true);
			menu._prefab_LocationSelectMenu = Prefab(location);

			// level select: fifteen tiles
			GameObject levels = MenuScreen("SelectLevel", typeof(levelselect_camscript), "button_back", "button_shop");
			levelselect_camscript levelsScript = levels.GetComponent<levelselect_camscript>();
			levelsScript.goTextCaption = Sprite("top_title", levels, Atlas(20, "SelectLevelMenu_LevelSelect_en"));
			levelsScript.goBoard = Child(levels, "board");
			exAtlas tiles = Atlas(20, "SelectLevelMenu_LevelSimple", "SelectLevelMenu_LockSimple", "SelectLevelMenu_Boss_01_01", "SelectLevelMenu_BossDisable_01_01");
			GameObject tile = Sprite("Level", null, tiles);
			tile.SetActive(false);
			tile.AddComponent<BoxCollider>().size = new Vector3(120, 120, 1);
			levelselect_one_level_prefab tileScript = tile.AddComponent<levelselect_one_level_prefab>();
			Texts("level-hi-score", tile);
			Texts("level-number-white", tile);
			Texts("level-number", tile);
			// The lock and three star sprites share the tile atlas.
			tileScript.goLock = Sprite("lock", tile, tiles);
			tileScript.goStars = new[] { Sprite("star1", tile, tiles), Sprite("star2", tile, tiles), Sprite("star3", tile, tiles) };
			tile.SetActive(true);
			levelsScript.prefabs = Prefab(tile);
			levels.SetActive(true);
			menu._prefab_SelectLevelMenu = Prefab(levels);

			// briefing: three quest photos with their mission text and star
			GameObject brief = MenuScreen("Briefing", typeof(briefingmenu_camscript), "button_back", "button_shop", "button_forward");
			briefingmenu_camscript briefScript = brief.GetComponent<briefingmenu_camscript>();
			briefScript.goHightscoreValue = Texts("hight-score_value", brief);
			exAtlas briefAtlas = Atlas(20, "BriefingMenu_LevelText_en", "BriefingMenu_02Text", "BriefingMenu_StarActive", "BriefingMenu_StarNotActive");
			briefScript.exLanguagesAtlas = new[] { briefAtlas };
			Sprite("level_text", brief, briefAtlas);
			Sprite("level_number", brief, briefAtlas);
			// Fifteen quest-photo atlases, one for each level, with the level number padded to two
			// digits; for example, level 2 gives "..._Level_02_...".
			briefScript.exQuestAtlas = Enumerable.Range(1, 15).Select(l => Atlas(20, "QuestPhoto_Location_01_Level_" + l.ToString("00") + "_Photo_01Color")).ToArray();
			briefScript.xmlLocationDescription = new[] { Data("Data/locationQuests01.xml") };
			briefScript.goSubquestPhoto = Enumerable.Range(1, 3).Select(i => Sprite("photo" + i, brief, null)).ToArray();
			briefScript.goSubquestMission = Enumerable.Range(1, 3).Select(i => Texts("mission" + i, brief)).ToArray();
			briefScript.goSubquestStar = Enumerable.Range(1, 3).Select(i => Sprite("star" + i, brief, briefAtlas)).ToArray();
			briefScript.goSubquestPaper = Enumerable.Range(1, 3).Select(i => Sprite("paper" + i, brief, null)).ToArray();
			brief.SetActive(true);
			menu._prefab_BriefingMenu = Prefab(brief);

			// The menu opens on location select.
			Config.CURRENT_MENU_SCENE = _MenuScenes.locationSelectMenu;
			cam.SetActive(true);
			return menu;
		}

		/// <summary>Presses at the screen centre, drags the pointer by dx over three frames and lets go there.</summary>
		static void Drag(float dx)
		{
			// With dx -30 the pointer moves to -10, -20 and -30 over three frames. One more frame
			// passes before the release, and then a second settles the row.
			Vector3 centre = Camera.main.WorldToScreenPoint(Vector3.zero);
			Host.MousePosition = centre;
			Host.MouseDown(0);
			for (int i = 1; i <= 3; i++)
			{
				Host.Frame();
				Host.MousePosition = centre + new Vector3(dx * i / 3, 0, 0);
			}
			Host.Frame();
			Host.MouseUp(0);
			Host.Run(1f);
		}

		[Fact]
		public void J40_LocationThenLevelThenBriefingShowTheSavedProgress()
		{
			// Level 1 has quests 1 and 3 done, and level 2 has quest 2 done.
			QuestsDone(1, 1, 3);
			QuestsDone(2, 2);
			// The high scores are 3500 for level 1 and 1200 for level 2.
			Config.setLevelHightScore(1, 1, 3500);      // as location complete saves it (level 1 of location 1)
			Config.setLevelHightScore(2, 1, 1200);
			MenuAll_cameraScript menu = LegacyMenuScene();
			Host.Run(1f);

			GameObject[] boards = Object.FindObjectsOfType(typeof(LocationBoard_prefab)).Select(b => ((LocationBoard_prefab)b).gameObject).ToArray();
			// Five location boards.
			Assert.Equal(5, boards.Length);
			Drag(-30);                                        // a drag ending over a board opens none: the row snaps on to location 2
			Assert.Equal(0f, boards[1].transform.position.x, 1);
			Drag(30);                                         // and back
			Assert.NotNull(GameObject.Find("LocationSelect(Clone)"));
			Assert.Equal(0f, boards[0].transform.position.x, 1);      // location 1 in the middle
			Host.Click(Camera.main.WorldToScreenPoint(Vector3.zero));
			Host.Run(2.5f);                                   // hide, fade, build, fade back

			Assert.Equal(1, Config.getCurrentLocation());
			Assert.Null(GameObject.Find("LocationSelect(Clone)"));
			levelselect_one_level_prefab[] tiles = Object.FindObjectsOfType(typeof(levelselect_one_level_prefab)).Cast<levelselect_one_level_prefab>().ToArray();
			// The tiles are expected in the order found, numbered 1 to 15.
			Assert.Equal(Enumerable.Range(1, 15), tiles.Select(t => t.iLevelNumber));
			levelselect_one_level_prefab level1 = tiles[0], level4 = tiles[3];
			Assert.Equal("3500", level1.goLevelHiScore.GetComponent<TextMesh>().text);
			Assert.Equal("0", tiles[2].goLevelHiScore.GetComponent<TextMesh>().text);   // open, never scored
			// Level 1's stars follow its quests: 1 and 3 are done, 2 is not.
			Assert.Equal(new[] { true, false, true }, level1.goStars.Select(st => st.activeSelf));
			Assert.False(level1.goLock.activeSelf);
			Assert.True(level4.goLock.activeSelf);           // level 3 has no quest done yet

			// A click on the second tile opens level 2's briefing.
			Host.Click(Camera.main.WorldToScreenPoint(tiles[1].transform.position));
			Host.Run(2.5f);

			Assert.Equal(2, Config.getCurrenLevel());
			briefingmenu_camscript briefing = (briefingmenu_camscript)Object.FindObjectOfType(typeof(briefingmenu_camscript));
			Assert.NotNull(briefing);
			Assert.Equal("1200", briefing.goHightscoreValue.GetComponent<TextMesh>().text);
			Assert.Equal(new[] { "Quest 1 of level 2", "Quest 2 of level 2", "Quest 3 of level 2" },
				briefing.goSubquestMission.Select(m => m.GetComponent<TextMesh>().text));
			exSprite[] stars = briefing.goSubquestStar.Select(st => st.GetComponent<exSprite>()).ToArray();
			// Level 2 has only quest 2 done, so only the middle star is active.
			Assert.Equal(new[] { "BriefingMenu_StarNotActive", "BriefingMenu_StarActive", "BriefingMenu_StarNotActive" },
				stars.Select(st => st.atlas.elements[st.index].name));
			// The history records each screen in the order opened.
			Assert.Equal(new[] { _MenuScenes.locationSelectMenu, _MenuScenes.selectLevelMenu, _MenuScenes.briefingMenu }, menu.arrayMenuHistory);
			NoExceptions("Exception:");
		}

		[Fact]
		public void J40_LocationCompleteSavesThePlayCountsItUpAndAPhotoShowsItsQuest()
		{
			// Location 1, level 2, 100 saved coins, and from this play 600 points, 40 coins and
			// quests 1 and 3 done.
			Config.setCurrenLocation(1);
			Config.setCurrenLevel(2);
			Config.setFullCoinsCount(100);
			Config.SetCurrentScorePlay(600);
			Config.SetCurrentCoinsPlay(40);
			Config.SetCurrentQuestCompletePlay(0, true);     // as the level leaves its quest results (a missing one: not done)
			Config.SetCurrentQuestCompletePlay(2, true);
			MainCamera();
			GameObject screen = MenuScreen("LevelComplete", typeof(locationComplete_camscript), "button_back", "button_shop", "button_forward", "button_replay");
			locationComplete_camscript complete = screen.GetComponent<locationComplete_camscript>();
			Sprite("level_number", screen, Atlas(20, "LevelCompleteMenu_02Text"));
			GameObject board = Child(screen, "board");
			GameObject result = Child(board, "level_result", typeof(MeshRenderer));
			Texts("points_count", result);
			Texts("coins_count", result);
			for (int i = 1; i <= 3; i++)
			{
				Child(board, "level" + i + "_descript", typeof(MeshRenderer));
				GameObject photo = Sprite("photo_0" + i, screen, null);
				photo.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
				photo.transform.localPosition = new Vector3(-200 + 200 * (i - 1), 150, 0);
				Sprite("star_01", photo, Atlas(20, "LevelCompleteMenu_Star_active"));
			}
			Texts("LevelDescriptionText", board);
			// Fifteen quest atlases, one for each level, all holding the same single element.
			complete.exQuestAtlas = Enumerable.Range(1, 15).Select(l => Atlas(20, "QuestPhoto")).ToArray();
			complete.xmlLocationDescription = new[] { Data("Data/locationQuests01.xml") };
			screen.SetActive(true);
			Host.Run(6f);

			// The play's 600 becomes level 2's high score.
			Assert.Equal(600, Config.getLevelHightScore(2, 1));
			// 100 saved plus 40 from this play.
			Assert.Equal(140, Config.getFullCoinsCount());
			Assert.Equal(new[] { true, false, true }, new[] { 1, 2, 3 }.Select(q => Config.getLevelSubQuestStatus(q, 2)));
			// The play's score and quest results are cleared once they are saved.
			Assert.Equal(0, Config.GetCurrentScorePlay());
			Assert.False(Config.GetCurrentQuestCompletePlay(0));
			Assert.Equal("600", GameObject.Find("points_count").GetComponent<TextMesh>().text);
			Assert.Equal("40", GameObject.Find("coins_count").GetComponent<TextMesh>().text);

			// A click on the first photo shows quest 1's text and hides the result block.
			Host.Click(Camera.main.WorldToScreenPoint(GameObject.Find("photo_01").transform.position));
			Host.RunFrames(3);
			Assert.Equal("Quest 1 of level 2", GameObject.Find("LevelDescriptionText").GetComponent<TextMesh>().text);
			Assert.False(result.renderer.enabled);
			NoExceptions("Exception:");
		}

		// ---- J5 campaign map ----

		static MapButton MapNode(int number, float x, exAtlas nodeAtlas, GameObject letter)
		{
			GameObject root = new GameObject("Level" + number);
			root.SetActive(false);
			// The node is tagged "button" before activation.
			root.tag = "button";
			root.transform.position = new Vector3(x, 0, 0);
			MapString label = Child(root, "String").AddComponent<MapString>();
			label.spritePrefab = letter;
			MapButton node = root.AddComponent<MapButton>();
			node.number = number;
			node.mapString = label;
			// The red button sprite uses the node atlas, whose element index shows the node's
			// state.
			node.redButton = Sprite("red", root, nodeAtlas);
			node.star1 = Child(root, "star1", typeof(MeshRenderer));
			node.star2 = Child(root, "star2", typeof(MeshRenderer));
			node.star3 = Child(root, "star3", typeof(MeshRenderer));
			root.SetActive(true);
			return node;
		}

		/// <summary>The briefing prefab's star row: each star beside its coin backing, as Stars looks them up.</summary>
		static Stars StarsPopup()
		{
			GameObject root = new GameObject("starsPopup");
			root.SetActive(false);
			Stars stars = root.AddComponent<Stars>();
			GameObject[] s = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject slot = Child(root, "quest" + (i + 1));
				s[i] = Child(slot, "star", typeof(MeshRenderer));
				GameObject back = Child(slot, "back_for_numbers");
				Child(back, "coins-disabled");
				Child(back, "coins-enabled");
			}
			// Stars gets the three star objects, each sitting beside its coin backing under its
			// quest slot.
			stars.star1 = s[0]; stars.star2 = s[1]; stars.star3 = s[2];
			root.SetActive(true);
			return stars;
		}

		[Fact]
		public void J5_MapShowsNodeStatesAndATapOpensTheBriefingWithThatLevelsStars()
		{
			QuestsDone(1, 1, 3);                  // level 1: quests 1 and 3 done, so level 2 is open
			Config.setCurrenLevel(2);
			// The last level played is 1, which the camera centres on.
			Config.setLastLevelPlay(1);

			// The node atlas holds elements for the node states, including the "000" and "101"
			// star patterns.
			exAtlas nodeAtlas = Atlas(20, "roll", "roll-snow", "000", "101");
			GameObject letter = Prefab(Sprite("letter", null, Atlas(20, "1", "2", "3")));
			MapButton level1 = MapNode(1, 600, nodeAtlas, letter);
			MapButton level2 = MapNode(2, 800, nodeAtlas, letter);
			MapButton level3 = MapNode(3, 1000, nodeAtlas, letter);

			GameObject popupPrefab = Prefab(StarsPopup().gameObject);
			GameObject cam = MainCamera();
			cam.SetActive(false);
			MapCamera map = cam.AddComponent<MapCamera>();
			map.leftCorner = new GameObject("leftCorner");
			map.rightCorner = new GameObject("rightCorner");
			// The right corner is at x 3000, the left one at the origin.
			map.rightCorner.transform.position = new Vector3(3000, 0, 0);
			// leftEdge is the same object as leftCorner.
			map.leftEdge = map.leftCorner;
			map.backButton = Make("backButton", typeof(buttons_prefab)).GetComponent<buttons_prefab>();
			map.levelDesctiptionPopupPrefab = popupPrefab;
			cam.SetActive(true);
			Host.RunFrames(2);

			Assert.Equal(MapButton.MapButtonTypes.TYPE_SOME_STARTS, level1.buttonType);
			// The hash follows level 1's quests: 1 done, 2 not, 3 done.
			Assert.Equal("101", level1.starsHash);
			Assert.Equal(nodeAtlas.GetIndexByName("101"), level1.redButton.GetComponent<exSprite>().index);
			Assert.Equal(MapButton.MapButtonTypes.TYPE_CURRENT, level2.buttonType);      // the current level keeps its mark
			Assert.Equal(MapButton.MapButtonTypes.TYPE_CLOSED, level3.buttonType);
			// A closed node hides its number.
			Assert.False(level3.transform.FindChild("String").gameObject.activeSelf);
			Assert.Equal(600f, cam.transform.position.x);     // centred on the last level played

			// a tap on the closed node does nothing; a tap on level 1 opens the briefing for level 1
			Host.Click(Camera.main.WorldToScreenPoint(level3.transform.position));
			Host.RunFrames(3);
			// The closed node opens no popup.
			Assert.Null(GameObject.Find("starsPopup(Clone)"));
			Host.Click(Camera.main.WorldToScreenPoint(level1.transform.position));
			Host.RunFrames(3);

			Stars shown = GameObject.Find("starsPopup(Clone)").GetComponent<Stars>();
			Assert.Equal(1, LevelDescription.levelNumber);
			// The stars follow level 1's quests: 1 and 3 shown, 2 hidden.
			Assert.True(shown.star1.renderer.enabled);
			Assert.False(shown.star2.renderer.enabled);
			Assert.True(shown.star3.renderer.enabled);
			Assert.True(shown.star1.transform.parent.FindChild("back_for_numbers/coins-enabled").gameObject.activeSelf);
			// Stars keeps its own static levelNumber, which the test expects at -100 while
			// LevelDescription.levelNumber is 1.
			Assert.Equal(-100, Stars.levelNumber);
			NoExceptions("Exception:");
		}
	}
}
