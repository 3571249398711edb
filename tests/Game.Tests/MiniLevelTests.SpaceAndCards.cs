/*
 * Scene-level tests for the hive, level 29, the worm, ship and professor space levels, and the two
 * card-style bonus games. Each test builds the objects its level script reads, usually with the
 * script's fields set before it starts, then advances time with Host.Run or Host.Frame. It then
 * calls the same entry point the gun, the fire button or a tap would use. After each step it
 * checks what spawned (counted through Live), the score in TopPanel or on the level's own label,
 * the first quest's completion, and in the end the level-complete popup or the request for the
 * menu scene. Every test finishes with NoExceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The hive, level 29, the space levels and the western bonus level.</summary>
	public partial class MiniLevelTests
	{
		/// <summary>
		/// Every currently found object of type T, as an array. Tests count spawned units with it
		/// after time has run, and an empty array means all of them are gone.
		/// </summary>
		static T[] Live<T>() where T : UnityEngine.Object
		{
			return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		/// <summary>
		/// Sets the exSprite's width and height on the object given and returns that same object,
		/// so it can wrap a Make or Prefab call. The size is what the shots in these tests have to
		/// land inside.
		/// </summary>
		static GameObject Sized(GameObject go, float width, float height)
		{
			go.GetComponent<exSprite>().width = width;
			go.GetComponent<exSprite>().height = height;
			return go;
		}

		/// <summary>
		/// The win text is checked at once, but LevelComplite is looked for only after two more
		/// seconds, so the popup is expected to follow the result text with a delay rather than
		/// appear together with it.
		/// </summary>
		static void AssertWonAndPopupFollows(PopupsInGame popups)
		{
			Assert.Equal(Localization.GetText("LEVEL_DONE_SUCSSES"), popups.centerText.text);
			Host.Run(2f);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(LevelComplite)));
		}

		[Fact]
		public void J17_AShotHiveLetsOutItsBeesAtItsPointOnce()
		{
			// Level with need 1 sets up one kill quest and the top panel.
			GameObject main = Make("Main", typeof(mini_curLevel));
			Level(main, 1);
			// checkDuckFor is called on mini_DuckDublicator below, so the component is added with
			// an empty points array.
			main.AddComponent<mini_DuckDublicator>().points = new GameObject[0];
			// The hive's sprite is 200 by 200 at (300,100); the shot below at (350,150) is 50
			// right and 50 above that position and must count as a hit.
			GameObject hive = Sized(Make("hive", typeof(exSprite), typeof(mini_beehive)), 200, 200);
			hive.transform.position = new Vector3(300, 100, 0);
			mini_beehive bh = hive.GetComponent<mini_beehive>();
			bh.beePrefab = Prefab("bees", typeof(exSprite), typeof(exSpriteAnimation), typeof(mini_bees));
			bh.beesPoint = Make("beesPoint");
			// beesPoint is placed apart from the shot point, so the position check below shows the
			// swarm comes out at the hive's point and not where the shot landed.
			bh.beesPoint.transform.position = new Vector3(320, 150, 0);
			// The value the hit test hands back as the hit's scale, asserted right after the shot.
			bh.bangScale = 2f;
			// One frame, so the components have started before the first shot.
			Host.Frame();

			GunTargetProps hit = mini_DuckDublicator.checkDuckFor(new Vector3(350, 150, 0), 1f);   // the gun's hit test
			// The hive's bangScale of 2 comes back as the scale of the hit.
			Assert.Equal(2f, hit.scale);
			mini_bees bees = Assert.Single(Live<mini_bees>());
			Assert.Equal(new Vector3(320, 150, 0), bees.transform.position);
			// A second shot on the same spot while the swarm is still out.
			mini_DuckDublicator.checkDuckFor(new Vector3(350, 150, 0), 1f);
			Host.Frame();
			Assert.Single(Live<mini_bees>());           // the swarm still out: no second one
			NoExceptions();
		}

		[Fact]
		public void J20_Level29CreaturesComeOutAtThePointsAShotOneScoresCountsAndNoneComesAfterTheEnd()
		{
			Config.LoadLevel(29);                     // no weapon controller in this scene
			// Level 29 maps to this scene name, and the test then loads that scene itself.
			Assert.Equal("winter_bonus-level-10", SceneLoader.sceneNameToLoad);
			Application.LoadLevel("winter_bonus-level-10");
			Host.Frame();
			GameObject main = Make("Main");
			LevelProps props = Level(main, 1);
			PopupsInGame popups = Popups(main);
			// The clipping object the creatures' scripts use is created before the level object is
			// activated.
			Make("ClippingObject", typeof(exClipping));

			main.SetActive(false);                    // the scene's fields are in place before Awake
			winterBL05_main bl = main.AddComponent<winterBL05_main>();
			// The level number is set before activation so Awake picks the level-10 setup.
			bl._levelNum = winterBL05_main.LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10;
			bl._trajectoryList = new List<GameObject> { Track("yetiTrack", new Vector3(-600, 200, 0), new Vector3(-200, 200, 0)) };
			winterBL05_unitStuct yeti = new winterBL05_unitStuct();
			// The yeti is worth 30 points; half of the 80 + 30 total asserted later.
			yeti.name = "yeti"; yeti._score = 30; yeti._speed = 0.5f; yeti._prefab_Bang = Prefab("bang");
			bl._unitTypeList = new List<winterBL05_unitStuct> { yeti };
			bl._prefab_FlyObject = Prefab("yeti", typeof(exSprite), typeof(exSpriteAnimation), typeof(MeshRenderer), typeof(winterBL05_Objects));
			// One yeti life: after the single shot on it below, no further yeti run is expected.
			bl.etiMaxLife = 1;
			Make("Middle");
			winterBL10_angreeCreator creator = main.AddComponent<winterBL10_angreeCreator>();
			winterBL05_unitStuct unit = new winterBL05_unitStuct();
			// The angry unit is worth 80 and has a 1000-long "start" clip, long enough that it is
			// still playing when the test looks.
			unit.name = "angry"; unit._score = 80; unit._exMove = Clip("start", 1000);
			unit._prefab_Bang = Prefab("bang"); unit._prefab_Weapon = Prefab("snowball");
			unit.bundleName = "angry"; unit.AtlasName = "angryAtlas";
			creator._unitTypeList = new List<winterBL05_unitStuct> { unit };
			GameObject point = Make("point");
			point.transform.position = new Vector3(450, -100, 0);   // in the view's outer part
			creator._angreePointList = new List<GameObject> { point };
			creator._angreePointTreeList = new List<GameObject>();
			// A 100 by 200 sprite, which the offset shot below still has to hit.
			creator._prefab_Angry = Sized(Prefab("angry", typeof(exSprite), typeof(exSpriteAnimation), typeof(MeshRenderer), typeof(winterBL15_angryObject)), 100, 200);
			// Each angry creature loads its atlas through this loader prefab; the "start" clip is
			// expected to play only once that load has happened.
			creator._prefab_Angry.GetComponent<winterBL15_angryObject>().TextureLoaderPrefab = Prefab("loader", typeof(BundleStreemLoader));
			main.SetActive(true);
			// Activation has run the script's start-up, which is expected to set the current level
			// to this constant for LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10.
			Assert.Equal(Config.SCENE_LEVEL_WINTER_MINI_02, Config.currentLevel);

			Host.Run(6.1f);                           // the first one 4 to 6 seconds after the start
			winterBL15_angryObject a = Assert.Single(Live<winterBL15_angryObject>());
			// It comes out exactly at the one point given, (450,-100).
			Assert.Equal(point.transform.position, a.transform.position);
			Assert.True(a.GetComponent<exSpriteAnimation>().IsPlaying("start"));   // its atlas is loaded, it comes out
			a.gameObject.SendMessage("OnWeaponStart");   // the event of its attack
			// The attack event makes exactly one snowball clone.
			Assert.Single(Live<GameObject>(), g => g.name == "snowball(Clone)");

			GunProperties gun = new GunProperties();
			// A one-target gun, so the shot removes only the creature it lands on.
			gun.isForOneTarget = true;
			// The shot is 60 right and 60 above the creature's position.
			bl.OnGunFire(a.transform.position + new Vector3(60, 60, 0), gun);   // the gun's call on this level
			Host.Frame();
			// A destroyed Unity object compares as false, so this checks that the shot removed it.
			Assert.False(a);
			// The 80 is the angry unit's _score.
			Assert.Equal(80f, TopPanel.score);
			// With need 1, one kill completes the first quest.
			Assert.True(props.isQuestsComplete[0].isComplete);

			Host.Run(3f);                             // the next one 2 to 3 seconds after
			a = Assert.Single(Live<winterBL15_angryObject>());
			winterBL05_Objects y = Assert.Single(Live<winterBL05_Objects>());   // the yeti's run, 5 to 9 seconds after the start
			bl.OnGunFire(y.transform.position, gun);
			Host.Frame();
			Assert.False(y);
			// 80 from the angry one plus the yeti's 30.
			Assert.Equal(80f + 30f, TopPanel.score);
			Host.Run(4f);                             // its life is gone: no next run
			// With etiMaxLife 1, no yeti run follows the one that was shot.
			Assert.Empty(Live<winterBL05_Objects>());
			popups.OpenLevelComplete(false);          // the level's time is out
			UnityEngine.Object.Destroy(a.gameObject);   // its clip ends, unshot
			Host.Run(4f);
			// After the level end no new creature comes out, even with four more seconds run.
			Assert.Empty(Live<winterBL15_angryObject>());
			AssertWonAndPopupFollows(popups);
			NoExceptions();
		}

		[Fact]
		public void J21_Level40_AShotWormBurstsScoresCountsAndTheNextCrawlsOut()
		{
			Application.LoadLevel("space-bonus-level-15");
			Host.Frame();
			GameObject main = Make("Main");
			LevelProps props = Level(main, 1);
			PopupsInGame popups = Popups(main);
			GameObject holes = Make("holes");
			GameObject track = Track("track", new Vector3(-600, -200, 0), new Vector3(600, -200, 0));
			// The track sits under holes; the spawned worm is expected to end up as a child of
			// holes.
			track.transform.parent = holes.transform;

			main.SetActive(false);
			winterBL05_main bl = main.AddComponent<winterBL05_main>();
			bl._levelNum = winterBL05_main.LEVEL_NUM.SCENE_LEVEL_SPACE_MINI_15;
			bl._trajectoryList = new List<GameObject> { track };
			winterBL05_unitStuct unit = new winterBL05_unitStuct();
			unit.name = "worm"; unit._speed = 2; unit._prefab_Bang = Prefab("bang");
			bl._unitTypeList = new List<winterBL05_unitStuct> { unit };
			GameObject worm = Prefab("worm", typeof(spqceBL15_worm));
			GameObject head = Prefab("head"), tail = Prefab("tail");
			head.transform.parent = worm.transform; tail.transform.parent = worm.transform;
			// The tail is placed 200 units left of the head, so the two parts are at different
			// points.
			tail.transform.localPosition = new Vector3(-200, 0, 0);
			spqceBL15_worm w = worm.GetComponent<spqceBL15_worm>();
			w.wormPartGO = new GameObject[] { head, tail };
			// One hit is enough to burst it, and it is worth 60.
			w._health = 1; w._score = 60;
			bl._prefab_FlyObject = worm;
			main.SetActive(true);
			// The script sets this current-level constant for LEVEL_NUM.SCENE_LEVEL_SPACE_MINI_15.
			Assert.Equal(Config.SCENE_LEVEL_SPACE_MINI_03, Config.currentLevel);

			Host.Run(1f);
			w = Assert.Single(Live<spqceBL15_worm>());
			Assert.Same(holes.transform, w.transform.parent);
			// It started at x -600, so being past -500 after one second shows it is moving along
			// the track.
			Assert.True(w.transform.position.x > -500);   // it crawls along its track

			// The shot aims at the tail, not the worm's root, so a hit on any part counts.
			bl.OnGunFire(w.wormPartGO[1].transform.position, new GunProperties());   // the gun's call on this level
			Host.Frame();
			Assert.False(w);
			// One bang clone for each of the two entries in wormPartGO.
			Assert.Equal(2, Live<GameObject>().Count(g => g.name == "bang(Clone)"));   // a burst on each part
			Assert.Equal(60f, TopPanel.score);
			Assert.True(props.isQuestsComplete[0].isComplete);
			// The burst worm is gone and the level has already spawned the next one.
			Assert.Single(Live<spqceBL15_worm>());         // the next one

			popups.OpenLevelComplete(false);
			Host.Run(8f);                                 // it crawls away; none after the end
			Assert.Empty(Live<spqceBL15_worm>());
			// The score stays 60: the worm that crawls away unshot adds nothing.
			Assert.Equal(60f, TopPanel.score);
			NoExceptions();
		}

		[Fact]
		public void J21_Level45_TheCosmoGunsShotDestroysAShipScoresCountsAndTheTimeEndsTheLevelWithTheScore()
		{
			Application.LoadLevel("space_bonus-level-05");
			Host.Frame();
			Music();
			MainCamera();
			GameObject main = Make("space-bonus-level-5");
			GameObject points = Make("Points");
			points.transform.parent = main.transform;
			GameObject tl = Make("LeftTopPoint"), br = Make("RightBottomPoint");
			tl.transform.parent = points.transform; br.transform.parent = points.transform;
			// The two corners span the play area from (-1000,700) to (1000,-700), and both the
			// lane selector and the level script get them.
			tl.transform.position = new Vector3(-1000, 700, 0); br.transform.position = new Vector3(1000, -700, 0);
			Make("GameObjectsContainer").transform.parent = main.transform;
			Make("AsteriodsConteiner").transform.parent = main.transform;
			iTweenPath lane = Make("lane").AddComponent<iTweenPath>();
			// The path names are what highwayListNew refers to below.
			lane.pathName = "lane0";
			lane.nodes = new List<Vector3> { new Vector3(-1100, 0, 0), new Vector3(1100, 0, 0) };
			iTweenPath lane1 = Make("lane1").AddComponent<iTweenPath>();
			lane1.pathName = "lane1";
			lane1.nodes = new List<Vector3> { new Vector3(-1100, -300, 0), new Vector3(1100, -300, 0) };

			main.AddComponent<StatusBar>().statusBarText = Make("status", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			LevelProps props = new LevelProps();
			// Three completions, one for each of the three quest cards given to the level.
			props.isQuestsComplete = new List<QuestCompletion> { new QuestCompletion(), new QuestCompletion(), new QuestCompletion() };
			main.AddComponent<LevelsConfig>().levels = new List<LevelProps> { props };
			PopupsInGame popups = Popups(main);
			main.AddComponent<spaceBL05_MoveController>().enabled = false;   // the drag input: not used here
			spaceBL05_highwaySelector selector = main.AddComponent<spaceBL05_highwaySelector>();
			selector.goPointTL = tl; selector.goPointBR = br;
			spaceBL05_Main bl = main.AddComponent<spaceBL05_Main>();
			bl.goPointTL = tl; bl.goPointBR = br;
			bl._textTimeGO = Label("time").gameObject;
			bl._textScoreGO = Label("score").gameObject;
			bl.topPanelGO = Make("top"); bl.bottomPanelGO = Make("bottom");
			bl.quentInfos = new QuestInfo[] { Quest(1), Quest(2), Quest(3) };
			// One kill is enough for the first quest, asserted after the first ship is shot.
			bl.QUEST_COUNT_01 = 1;
			// A 5-second match: 1 + 0.2 + 0.2 + 3.8 seconds of run time below add up to 5.2, past
			// the end.
			bl.GAME_MATCH_TIME = 5f;
			bl.highwayListNew = new List<string> { "lane0", "lane1" };
			bl.asteroidHighwayListNew = new List<string>();
			bl._asteroidList = new List<winterBL05_unitStuct>();
			winterBL05_unitStuct unit = new winterBL05_unitStuct();
			// Each ship is worth 50, so the two kills below give the final 100.
			unit.name = "yelow_ship"; unit._health = 5; unit._score = 50; unit._speed = 20;
			unit._prefab_Bang = Prefab("bang"); unit._exMove = Clip("move", 10); unit._exTap = Clip("tap", 10);
			bl._unitTypeList = new List<winterBL05_unitStuct> { unit };
			bl._prefab_Objects = Sized(Prefab("ship", typeof(exSprite), typeof(exSpriteAnimation), typeof(spaceBL05_object)), 100, 100);
			exAtlas atlas = new exAtlas();
			// The gun's atlas holds one element under this name.
			atlas.elements = new exAtlas.Element[] { new exAtlas.Element { name = "SpaceBL15_PlasmaSphera" } };
			bl.gunGO = Make("gun", typeof(exSprite));
			bl.gunGO.GetComponent<exSprite>().atlas = atlas;
			// FireBegin is a child of the gun object.
			Make("FireBegin").transform.parent = bl.gunGO.transform;
			bl._prefab_gunSpheraGO = Prefab("plasma", typeof(exSprite));
			bl._aimGO = Make("aim");

			Host.Run(1f);
			Assert.Equal(Config.SCENE_LEVEL_SPACE_MINI_01, Config.currentLevel);
			// Of the ships present, the one with the smallest x is taken.
			spaceBL05_object ship = Live<spaceBL05_object>().OrderBy(s => s.transform.position.x).First();
			Assert.True(ship.transform.position.x < 1100);   // flying along its lane
			bl._aimGO.transform.position = ship.transform.position;
			bl.GunFire();                              // the fire button's call
			Host.Run(0.2f);                            // the plasma reaches the aim
			Assert.False(ship);
			// The level writes its score to its own label, not to TopPanel.
			Assert.Equal("50", bl._textScoreGO.GetComponent<MapString>().text);
			Assert.True(bl.quentInfos[0].isDone);
			spaceBL05_object[] ships = Live<spaceBL05_object>();   // two ships overlap under the aim
			spaceBL05_object far = ships[0], near = ships[ships.Length - 1];
			// Their tweens are stopped so the positions set next stay put.
			iTween.Stop(far.gameObject); iTween.Stop(near.gameObject);
			// Both at (0,300) and differing only in z: 1 for near, 5 for far.
			far.transform.position = new Vector3(0, 300, 5); near.transform.position = new Vector3(0, 300, 1);
			bl._aimGO.transform.position = new Vector3(0, 300, 0);
			bl.GunFire();
			Host.Run(0.2f);
			Assert.False(near);                        // the nearer one is hit
			Assert.True(far);

			Host.Run(3.8f);                            // the 5 seconds run out
			// Two ships at 50 each.
			Assert.Equal(100, Config.GetCurrentScorePlay());
			Assert.True(props.isQuestsComplete[0].isComplete);
			AssertWonAndPopupFollows(popups);
			NoExceptions();
		}

		[Fact]
		public void J21_Level50_TheProfessorComesOutOfAPortalFiresAndAShotOneScoresUntilTheEnd()
		{
			Application.LoadLevel("space-bonus-level-10");
			Host.Frame();
			GameObject main = Make("Main");
			LevelProps props = Level(main, 1);
			PopupsInGame popups = Popups(main);
			spaceBL10_teleport portal = Make("portal").AddComponent<spaceBL10_teleport>();
			portal._clippingObjectGO = Make("clip", typeof(exClipping));
			// No teleport lines, so only the emergence point is used.
			portal._teleportLineGO = new GameObject[0];
			portal._emergancePointGO = Make("emergance");
			portal._emergancePointGO.transform.parent = portal.transform;
			// The emergence point is a child of the portal, 200 to the right of the origin.
			portal._emergancePointGO.transform.position = new Vector3(200, 0, 0);

			spaceBL10_main bl = main.AddComponent<spaceBL10_main>();
			bl._portalsGO = new GameObject[] { portal.gameObject };
			bl._questPartGO = new GameObject[0];
			bl._bangPrefab = Prefab("bang");
			bl._prefab_MachinesPart = Prefab("part", typeof(exSprite), typeof(spaceBL10_machine));
			GameObject prof = Sized(Prefab("profesor", typeof(exSprite), typeof(MeshRenderer), typeof(exSpriteAnimation), typeof(spaceBL10_profesor)), 100, 200);
			// BangPoint is a child of the professor prefab.
			Prefab("BangPoint").transform.parent = prof.transform;
			// One life, so a single shot removes him.
			prof.GetComponent<spaceBL10_profesor>().life = 1;
			prof.GetComponent<spaceBL10_profesor>()._prefab_Weapon = Prefab("weapon", typeof(exSprite), typeof(spaceBL10_weapon));
			bl._prefab_Profesor = prof;

			Host.Run(3f);                              // he comes out 2 to 3 seconds after the start
			Assert.Equal(Config.SCENE_LEVEL_SPACE_MINI_02, Config.currentLevel);
			spaceBL10_profesor p = Assert.Single(Live<spaceBL10_profesor>());
			// He is placed under the portal.
			Assert.Same(portal.transform, p.transform.parent);
			p.gameObject.SendMessage("OnProfesorFire");           // the event of his animation
			// The fox starts with 3 lives from Level; one fire takes one.
			Assert.Equal(2, TopPanel.foxLifes);
			// One weapon object comes from that fire.
			Assert.Single(Live<spaceBL10_weapon>());

			bl.GunFireEvent(p.transform.position, new GunProperties());   // the gun's call on this level
			Host.Frame();
			Assert.False(p);
			// The 90 comes from the level's scripts, since the test sets no score for the
			// professor.
			Assert.Equal(90f, TopPanel.score);
			Assert.True(props.isQuestsComplete[0].isComplete);

			popups.OpenLevelComplete(false);
			Host.Run(4f);
			Assert.Empty(Live<spaceBL10_profesor>());   // none after the end
			AssertWonAndPopupFollows(popups);
			NoExceptions();
		}

		[Fact]
		public void J22d_CardsAreDealtAChosenCardIsComparedWithTheOpenOneUntilALossOrFourWinsThenTheMenu()
		{
			Camera cam = MainCamera().GetComponent<Camera>();
			TextMesh win = Make("winCoins").AddComponent<TextMesh>();
			exAtlas atlas = new exAtlas();
			// Five cards 200 apart, from x -400 to 400; cards[2] is at the centre.
			GameObject[] cards = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				cards[i] = Make("card" + i, typeof(exSprite), typeof(BoxCollider), typeof(card_prefab_script));
				cards[i].transform.position = new Vector3(-400 + 200 * i, 0, 0);
				// A 150 by 200 collider gives the click something to hit.
				cards[i].GetComponent<BoxCollider>().size = new Vector3(150, 200, 1);
				cards[i].GetComponent<exSprite>().atlas = atlas;
			}
			// The camera script gets the five cards.
			cam.gameObject.AddComponent<westernCamScript>().cards = cards;
			// cards[0] is the open card and cards[2] the one the player picks.
			card_prefab_script open = cards[0].GetComponent<card_prefab_script>();
			card_prefab_script chosen = cards[2].GetComponent<card_prefab_script>();

			Host.Frame();
			// The game starts with 20 coins shown.
			Assert.Equal("20", win.text);
			int coins = 20;
			// Rounds go on until the main menu is asked for; the round counter only guards the
			// limit.
			for (int round = 1; !Host.ScenesAsked.Contains("main_menu"); round++)
			{
				Assert.True(round <= 4, "more than four rounds");
				Host.Run(1.5f);                        // dealt, and slid in
				// The open card is face up with a value from 3 to 13, while the chosen one is
				// still face down as typeShit.
				Assert.NotEqual(cardType.typeShit, open.cType);
				Assert.InRange((int)open.cValue, 3, 13);
				Assert.Equal(cardType.typeShit, chosen.cType);
				Assert.Equal(new Vector3(0, 0, 0), cards[2].transform.position);
				// A click at the chosen card's screen point turns it up.
				Host.Click(cam.WorldToScreenPoint(cards[2].transform.position));
				Host.Frame();
				Assert.NotEqual(cardType.typeShit, chosen.cType);   // turned up
				// A win doubles the coins and a loss clears them, for example 20, 40, 80, 160 and
				// then 320 after four wins.
				coins = chosen.cValue > open.cValue ? coins * 2 : 0;
				Host.Run(9f);                          // counted, then the next deal or the exit
				Assert.Equal(coins.ToString(), win.text);
			}
			// The game ends on the main menu, whether after a loss or after four wins.
			Assert.Equal("main_menu", Host.ScenesAsked.Last());
			NoExceptions();
		}

		[Fact]
		public void J22d_AChosenCastleBoxPaysItsShareAndALosingOneEndsTheGame()
		{
			Camera cam = MainCamera().GetComponent<Camera>();
			TextMesh win = Make("winCoins").AddComponent<TextMesh>();
			exAtlas atlas = new exAtlas();
			castleCamScript castle = cam.gameObject.AddComponent<castleCamScript>();   // its Start runs before the boxes'
			// A grid of 4 rows by 5 boxes.
			boxPrefabScript[,] boxes = new boxPrefabScript[4, 5];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 5; j++)
				{
					// The names pad both indices to two digits: box-01-01 up to box-04-05.
					GameObject box = Make(string.Format("box-{0:00}-{1:00}", i + 1, j + 1), typeof(exSprite), typeof(exSpriteAnimation), typeof(BoxCollider), typeof(boxPrefabScript));
					box.GetComponent<exSprite>().atlas = atlas;
					box.GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
					// Columns sit at x -300 to 300, 150 apart; rows at y 200, 70, -60 and -190.
					box.transform.position = new Vector3(150 * (j - 2), 200 - 130 * i, 0);
					boxes[i, j] = box.GetComponent<boxPrefabScript>();
				}
			castle.goMoneyAnimation = Make("moneyFall", typeof(exSpriteAnimation));
			castle.goMoneyContaiber = Make("goldPile", typeof(exSprite));
			castle.goMoneyContaiber.GetComponent<exSprite>().atlas = atlas;
			// The stake the shares are counted on.
			castle.iStartMoneyCount = 100;

			Host.Run(2.6f);                            // the first row comes down
			// In the first row, the first box with a share above zero wins; exactly one box in
			// that row is expected to pay nothing.
			boxPrefabScript winner = Enumerable.Range(0, 5).Select(j => boxes[0, j]).First(b => b.iCurrentPersentage > 0);
			Assert.Single(Enumerable.Range(0, 5), j => boxes[0, j].iCurrentPersentage == 0);
			Host.Click(cam.WorldToScreenPoint(winner.transform.position));
			Host.Frame();
			// For example, a share of 25 gives 125.
			int total = 100 + winner.iCurrentPersentage;   // its share of the stake of 100
			Host.Run(5f);
			Assert.Equal(total.ToString(), win.text);
			// The gold pile is shown after a win.
			Assert.True(castle.goMoneyContaiber.activeSelf);

			Host.Run(1f);                              // the second row has come down
			// In the second row, the first box with a share of zero is taken.
			boxPrefabScript loser = Enumerable.Range(0, 5).Select(j => boxes[1, j]).First(b => b.iCurrentPersentage == 0);
			Host.Click(cam.WorldToScreenPoint(loser.transform.position));
			Host.Frame();
			Host.Run(2f);
			// After a loss the shown coins go down from the total.
			Assert.True(int.Parse(win.text) < total);  // counted down
			Host.Run(2.1f);
			// About four seconds after the losing pick, the main menu is asked for.
			Assert.Equal("main_menu", Host.ScenesAsked.Last());
			NoExceptions();
		}
	}
}
