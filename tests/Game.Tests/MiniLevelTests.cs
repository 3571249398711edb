/*
 * xUnit tests drive mini-level and bonus-scene components through a test host. Each test builds
 * its scene from bare game objects and prefabs, advances simulated time with Host.Run and
 * Host.Frame, and fires animation events by SendMessage in place of real clips. The gallery tests
 * spawn a target, hit it through a static checkDuckFor or the level's fire handler, and then check
 * its removal, TopPanel.score and the first quest. The bonus-scene tests check the coin stake
 * taken on the first frame, the payout once the result is shown, and the final request for the
 * SceneLoader scene. State such as the static ducks lists and Config's coin count carries across
 * scene pieces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public partial class MiniLevelTests : MiniLevelWorld
	{
		/// <summary>
		/// Farm level 1 uses mini_curLevel1 with fullLives false, which sets Config.currentLevel.
		/// Its duplicator gets three windows at x -400, 0 and 400, between corners at -600 and 600,
		/// and a line at y -100.
		/// </summary>
		[Fact]
		public void J16_FieldWindowsLetOutDucksAndAShotDuckScoresAndCountsForTheQuest()
		{
			GameObject main = Make("Main", typeof(mini_curLevel1));
			LevelProps props = Level(main, 1, fullLives: false);
			Assert.Equal(Config.SCENE_LEVEL_FERM_MINI_01, Config.currentLevel);

			mini_itemDublicator dub = main.AddComponent<mini_itemDublicator>();
			dub.glassContainer = Make("glasses");
			for (int i = 0; i < 3; i++)
			{
				// Each window carries exSprite and exSpriteAnimation and is parented under
				// glassContainer, the object the duplicator is given.
				GameObject glass = Make("glass" + i, typeof(exSprite), typeof(exSpriteAnimation));
				glass.transform.parent = dub.glassContainer.transform;
				glass.transform.position = new Vector3(-400 + 400 * i, 0, 0);
			}
			dub.leftCorner = Make("left"); dub.leftCorner.transform.position = new Vector3(-600, 0, 0);
			dub.rightCorner = Make("right"); dub.rightCorner.transform.position = new Vector3(600, 0, 0);
			dub.lineY = Make("lineY"); dub.lineY.transform.position = new Vector3(0, -100, 0);
			// The duck prefab is 100 by 100. Its auto-remover is given a bang prefab.
			GameObject duck = Prefab("duck", typeof(exSprite), typeof(exSpriteAnimation), typeof(mini_SimpleDuck), typeof(mini_itemOrDuckAutoRemover));
			duck.GetComponent<exSprite>().width = 100; duck.GetComponent<exSprite>().height = 100;
			duck.GetComponent<mini_itemOrDuckAutoRemover>().duckBang = Prefab("bang");
			dub.duckObjectPrefab = duck;

			Host.Run(3.4f);                       // the wave's first duck comes out of a window
			// ducks is a static list on mini_itemDublicator, so the spawned duck can be read
			// without a handle on the duplicator.
			Assert.Single(mini_itemDublicator.ducks);
			GameObject d = mini_itemDublicator.ducks[0];
			Host.RunFrames(3);
			// The duck starts from the line's y of -100; three frames later its y is above -90, a
			// climb of more than 10 units.
			Assert.True(d.transform.position.y > -90f);   // it climbs as it flies

			// The hit test is given the duck's own position, so the point lies on it. Unity
			// applies Destroy at the end of the frame, which is why a frame runs before the
			// asserts.
			mini_itemDublicator.checkDuckFor(d.transform.position, 1f);   // the gun's hit test
			Host.Frame();

			// Assert.False relies on UnityEngine.Object's bool conversion, which turns false once
			// the object is destroyed.
			Assert.False(d);
			Assert.DoesNotContain(d, mini_itemDublicator.ducks);
			// One shot duck leaves TopPanel.score at 60 and completes the first quest.
			Assert.Equal(60f, TopPanel.score);
			Assert.True(props.isQuestsComplete[0].isComplete);
			NoExceptions();
		}

		/// <summary>
		/// Farm level 2 uses mini_curLevel. Its duplicator has a single spawn point at (200,-100),
		/// placed under an object named layer.
		/// </summary>
		[Fact]
		public void J17_ABeekeeperComesUpThrowsAtTheViewAndAShotOneScoresAndCounts()
		{
			GameObject main = Make("Main", typeof(mini_curLevel));
			LevelProps props = Level(main, 1);
			Assert.Equal(Config.SCENE_LEVEL_FERM_MINI_02, Config.currentLevel);

			mini_DuckDublicator dub = main.AddComponent<mini_DuckDublicator>();
			GameObject layer = Make("layer");
			GameObject point = Make("point", typeof(mini_Point));
			point.transform.parent = layer.transform;
			point.transform.position = new Vector3(200, -100, 0);
			dub.points = new GameObject[] { point };
			// The beekeeper prefab is 100 wide and 200 high and has a bangPoint child. Its thrower
			// holds the jar prefab med, which has a medBack child.
			GameObject keeper = Prefab("beekeeper", typeof(exSprite), typeof(exSpriteAnimation), typeof(PrefabPath), typeof(mini_DuckHittingYourFace));
			keeper.GetComponent<exSprite>().width = 100; keeper.GetComponent<exSprite>().height = 200;
			new GameObject("bangPoint").transform.parent = keeper.transform;
			GameObject med = Prefab("med", typeof(mini_beekeeper_med));
			med.GetComponent<mini_beekeeper_med>().medBack = new GameObject("medBack");
			med.GetComponent<mini_beekeeper_med>().medBack.transform.parent = med.transform;
			keeper.GetComponent<mini_DuckHittingYourFace>().med = med;
			dub.beekeeperSprite = keeper;
			dub._bangPrefab = Prefab("bang");
			dub._bangBeekeeper = Prefab("bangBeekeeper");

			// Running the full 15 s covers the latest spawn time.
			Host.Run(15f);                         // the first one comes up after 10 to 15 seconds
			Assert.Single(mini_DuckDublicator.ducks);
			GameObject k = mini_DuckDublicator.ducks[0];
			// The keeper is parented to the point's parent, layer, rather than to the point
			// itself.
			Assert.Same(layer.transform, k.transform.parent);

			// Sending the throw event by hand costs one life and leaves exactly one jar in the
			// scene.
			k.SendMessage("AngryDuckHittingYourFace");   // the event of its throw animation
			Assert.Equal(2, TopPanel.foxLifes);
			Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(mini_beekeeper_med)));

			// The hit point is 50 units from the keeper's x, on a side chosen by the sign of
			// localScale.x (a negative scale mirrors the sprite), and 100 up, half of its 200
			// height.
			float x = k.transform.localScale.x < 0 ? k.transform.position.x + 50 : k.transform.position.x - 50;
			mini_DuckDublicator.checkDuckFor(new Vector3(x, k.transform.position.y + 100, 0), 1f);
			Host.Frame();

			Assert.False(k);
			Assert.Equal(30f, TopPanel.score);
			Assert.True(props.isQuestsComplete[0].isComplete);
			// After eight more seconds no jar remains, although its thrower was destroyed earlier,
			// so the jar outlives the keeper.
			Host.Run(8f);                          // the thrown jar slides away and is gone
			Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(mini_beekeeper_med)));
			NoExceptions();
		}

		[Fact]
		public void J18_ZikZaksPopUpAtVisiblePointsThrowAtTheViewAndAShotOneScores()
		{
			// Farm level 3 uses mini_curLevel2. A blackLayer-tagged object with an Animation is
			// present in the scene.
			GameObject main = Make("Main", typeof(mini_curLevel2));
			LevelProps props = Level(main, 1);
			GameFerma.cameraWight3d = 1136f;          // set by GameFerma.Initialize from the camera
			GameObject black = Make("black", typeof(Animation));
			black.tag = "blackLayer";
			Assert.Equal(Config.SCENE_LEVEL_FERM_MINI_03, Config.currentLevel);

			ZikZak_Dublicator dub = main.AddComponent<ZikZak_Dublicator>();
			// With a view 1136 wide, far at x 5000 lies outside it and near at x 100 lies inside;
			// the parent assert shows the spawn picked the near point.
			Transform hidden = Make("far").transform; hidden.position = new Vector3(5000, 0, 0);
			Transform seen = Make("near").transform; seen.position = new Vector3(100, -200, 0);
			dub.poinstTrs = new Transform[] { hidden, seen };
			GameObject zik = Prefab("zikzak", typeof(exSprite), typeof(exSpriteAnimation), typeof(ZikZak_AI));
			zik.GetComponent<exSprite>().width = 100; zik.GetComponent<exSprite>().height = 200;
			// The zikzak prefab is 100 by 200, and its AI is given a fork prefab carrying
			// ZikZak_Weapon.
			zik.GetComponent<ZikZak_AI>().weaponPrefab = Prefab("fork", typeof(ZikZak_Weapon));
			dub.zikZakPrefab = zik;
			dub._bangPrefab = Prefab("bang");

			Host.Run(3.5f);
			GameObject z = Assert.Single(ZikZak_Dublicator.ducks);
			Assert.Same(seen, z.transform.parent);
			Assert.Equal(new Vector3(100, -200, 0), z.transform.position);   // popped up to its point

			z.SendMessage("ZikZakHittingYourFace");   // the event of its throw animation
			// 0.6 s after the throw event, one life is gone, the zikzak itself is destroyed and no
			// ZikZak_Weapon is left.
			Host.Run(0.6f);
			Assert.Equal(2, TopPanel.foxLifes);
			Assert.False(z);                          // sank away after the throw
			Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(ZikZak_Weapon)));

			// Three more seconds bring the next one, again at the near point.
			Host.Run(3f);
			z = Assert.Single(ZikZak_Dublicator.ducks);
			// The shot at (100,-100) is 100 above the zikzak's position, which is half of its 200
			// height.
			ZikZak_Dublicator.checkDuckFor(new Vector3(100, -100, 0), 1f);
			Host.Frame();
			Assert.False(z);
			Assert.Empty(ZikZak_Dublicator.ducks);
			// The kill empties the static ducks list, scores 40 and completes the first quest.
			Assert.Equal(40f, TopPanel.score);
			Assert.True(props.isQuestsComplete[0].isComplete);
			NoExceptions();
		}

		// The snow-gun run's scene (level 25): its level object with the cabin, the panels, the quest
		// cards and the hearts, a yeti prefab, and a scrolling platform named "platform" right of the view.
		static winterBL15_main SnowGunRun()
		{
			// The scene is loaded by name and stepped one frame before the camera, music and level
			// objects are made.
			Application.LoadLevel("winter_bonus-level-15");
			Host.Frame();
			MainCamera();
			Music();
			GameObject main = Make("winter-bonus-level-15");
			GameObject cabine = Make("Cabine");
			cabine.transform.parent = main.transform;
			Make("TopPanel").transform.parent = cabine.transform;
			Make("BottomPanel").transform.parent = cabine.transform;
			main.AddComponent<StatusBar>().statusBarText = Make("status", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			LevelsConfig config = main.AddComponent<LevelsConfig>();
			LevelProps props = new LevelProps();
			// Three quest slots match the three QuestInfo cards given to winterBL15_main.
			props.isQuestsComplete = new List<QuestCompletion> { new QuestCompletion(), new QuestCompletion(), new QuestCompletion() };
			config.levels = new List<LevelProps> { props };
			Popups(main);
			// The parallax gets an empty list of moving layers.
			main.AddComponent<winterBL15_movingParalax>()._objectMP = new List<movingParalax>();
			main.AddComponent<spaceBL05_MoveController>().enabled = false;   // the aim's input: not used here
			winterBL15_shake shake = main.AddComponent<winterBL15_shake>();
			shake.goAim = Make("aim"); shake.goCabine = cabine;
			winterBL15_main bl = main.AddComponent<winterBL15_main>();
			bl._textTimeGO = Label("time").gameObject;
			MapString score = Label("score");
			score._text = "0";
			bl._textScoreGO = score.gameObject;
			bl.questInfos = new QuestInfo[] { Quest(1), Quest(2), Quest(3) };
			// Three hearts are set up; the lives test shows that three cabin hits end the run.
			bl.lifeHeards = new exSprite[] { Make("h1", typeof(exSprite)).GetComponent<exSprite>(), Make("h2", typeof(exSprite)).GetComponent<exSprite>(), Make("h3", typeof(exSprite)).GetComponent<exSprite>() };
			GameObject yeti = Prefab("yeti", typeof(exSprite));
			yeti.GetComponent<exSprite>().width = 100; yeti.GetComponent<exSprite>().height = 200;
			// The yeti prefab, 100 by 200, is the only unit type given.
			bl._unitTypeListGO = new List<GameObject> { yeti };
			bl._bang_Prefab = Prefab("bang");
			// a platform of the scrolling ground carries a creation point; it starts right of the view
			GameObject platform = Make("platform");
			// At x 1000 the platform is off to the right, and its creation point sits 150 below
			// it. J19 moves the platform to x 0 before a creature is expected.
			platform.transform.position = new Vector3(1000, 0, 0);
			GameObject point = Make("point");
			point.transform.parent = platform.transform;
			point.transform.localPosition = new Vector3(0, -150, 0);
			platform.AddComponent<winterBL15_ObjectCreator>().objectCreatePoint = new List<GameObject> { point };
			return bl;
		}

		[Fact]
		public void J19_ShotCreaturesScoreAndTheRunEndsInTimeWithTheScoreAtThePopups()
		{
			winterBL15_main bl = SnowGunRun();
			GameObject main = bl.gameObject, platform = GameObject.Find("platform");
			MapString score = bl._textScoreGO.GetComponent<MapString>();
			Host.Frame();
			Assert.Equal(Config.SCENE_LEVEL_WINTER_MINI_03, Config.currentLevel);
			platform.transform.position = new Vector3(0, 0, 0);   // scrolled into view
			Host.Run(4f);
			NoExceptions();
			// _angryDucksInGame is a static list on AngryDuplicator; after 4 s it holds exactly
			// one yeti.
			GameObject y = Assert.Single(AngryDuplicator._angryDucksInGame);

			// The hit shows 70 on the score label as the string "70" and raises the first quest's
			// value to 1.
			bl.OnFireEnd(new Vector3(0, -100, 0));   // the shot reaches the aim over the creature
			Host.Frame();
			Assert.False(y);
			Assert.Equal("70", score.text);
			Assert.Equal(1, bl.questInfos[0].questValue);

			// About 4 s plus a few frames have passed; 7 more go past the 10 s clock.
			Host.Run(7f);                           // the 10 seconds run out
			// Config's play score matches the label's 70 once the run has ended.
			Assert.Equal(70, Config.GetCurrentScorePlay());
			Assert.True(LevelComplite.TimeIsOut);   // one creature of five: no quest done
			Assert.Equal(Localization.GetText("LEVEL_DONE_FAIL"), main.GetComponent<PopupsInGame>().centerText.text);
			// Two seconds after the fail text appears, a LevelComplite object exists.
			Host.Run(2f);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(LevelComplite)));
			NoExceptions();
		}

		[Fact]
		public void J19_ARunLostOnLivesEndsAsLostThoughAQuestIsDone()
		{
			// Three IncreaseTime(1) calls complete the second quest (index 1). Three OnAngryKick
			// calls still end the run as failed, so a done quest does not turn a loss on lives
			// into success.
			winterBL15_main bl = SnowGunRun();
			Host.Frame();
			for (int i = 0; i < 3; i++)
				bl.IncreaseTime(1);                  // the third clock picked up: its quest is done
			Assert.True(bl.questInfos[1].isDone);
			for (int i = 0; i < 3; i++)
				bl.OnAngryKick();                    // the creatures' throws hit the cabin
			Host.Frame();
			Assert.True(LevelComplite.TimeIsOut);
			Assert.Equal(Localization.GetText("LEVEL_DONE_FAIL"), bl.GetComponent<PopupsInGame>().centerText.text);
			NoExceptions();
		}

		[Fact]
		public void J20_GiftRaidersKnockTheGiftAndAShotOneScoresUntilTheLevelEnds()
		{
			Application.LoadLevel("winter_bonus-level-05");
			Host.Frame();
			GameObject main = Make("Main");
			LevelProps props = Level(main, 1);
			PopupsInGame popups = Popups(main);
			// The gift is 100 by 100 at (200,-50), parented under an object named Second_plane.
			GameObject plane = Make("Second_plane");
			GameObject gift = Make("SpriteGift", typeof(exSprite), typeof(winterBL05_gift));
			gift.transform.parent = plane.transform;
			gift.transform.position = new Vector3(200, -50, 0);
			gift.GetComponent<exSprite>().width = 100; gift.GetComponent<exSprite>().height = 100;

			main.SetActive(false);                    // the scene's fields are in place before Awake
			winterBL05_main bl = main.AddComponent<winterBL05_main>();
			bl._levelNum = winterBL05_main.LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_05;
			bl._trajectoryList = new List<GameObject>();
			// Eight tracks, each from x -600 to x 600 at y 0, give the raiders their paths.
			for (int i = 0; i < 8; i++)
				bl._trajectoryList.Add(Track("track" + i, new Vector3(-600, 0, 0), new Vector3(600, 0, 0)));
			winterBL05_unitStuct unit = new winterBL05_unitStuct();
			// There is one unit type with health 1, speed 2 and score 50; that 50 is the value
			// TopPanel.score reads after the kill.
			unit.name = "green samolet"; unit._health = 1; unit._speed = 2; unit._score = 50;
			unit._prefab_Bang = Prefab("bang");
			bl._unitTypeList = new List<winterBL05_unitStuct> { unit };
			bl._prefab_FlyObject = Prefab("raider", typeof(exSprite), typeof(exSpriteAnimation), typeof(winterBL05_Objects));
			main.SetActive(true);
			Assert.Equal(Config.SCENE_LEVEL_WINTER_MINI_01, Config.currentLevel);

			winterBL05_Objects raider = null;
			// The search is capped at 600 frames, so a missing wave fails the assert instead of
			// hanging the test.
			for (int i = 0; i < 600 && raider == null; i++)   // the first wave comes in 13 to 17 seconds
			{
				Host.Frame();
				raider = (winterBL05_Objects)UnityEngine.Object.FindObjectOfType(typeof(winterBL05_Objects));
			}
			Assert.NotNull(raider);
			// Passing the gift costs one life and tips its sprite to the BotRight anchor.
			Host.Run(4.5f);                            // it has passed over the gift
			Assert.Equal(2, TopPanel.foxLifes);
			Assert.Equal(exPlane.Anchor.BotRight, gift.GetComponent<exSprite>().anchor);   // tipped the way it went
			// The raider is left to reach its track's end, which leaves the first quest
			// incomplete.
			for (int i = 0; i < 600 && raider; i++)    // it reaches its track's end unshot: no kill
				Host.Frame();
			Assert.False(raider);
			Assert.False(props.isQuestsComplete[0].isComplete);
			for (int i = 0; i < 600 && raider == null; i++)   // the second wave
			{
				Host.Frame();
				raider = (winterBL05_Objects)UnityEngine.Object.FindObjectOfType(typeof(winterBL05_Objects));
			}
			Host.Run(1f);

			// With isForOneTarget set, OnGunFire at the raider's own position destroys it by the
			// next frame, adds 50 and completes the quest.
			GunProperties gun = new GunProperties();
			gun.isForOneTarget = true;
			bl.OnGunFire(raider.transform.position, gun);
			Host.Frame();
			Assert.False(raider);
			Assert.Equal(50f, TopPanel.score);
			Assert.True(props.isQuestsComplete[0].isComplete);

			// With the first quest done, OpenLevelComplete(false) shows the success text.
			popups.OpenLevelComplete(false);          // the level's time is out
			Assert.Equal(Localization.GetText("LEVEL_DONE_SUCSSES"), popups.centerText.text);
			// Forty more seconds, well past the 13 to 17 a wave took to come, bring no raider.
			Host.Run(40f);
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(winterBL05_Objects)));   // no wave after the end
			NoExceptions();
		}

		// The tutorial helper the menu leaves alive; `shown` tutorials are marked as seen before.
		static TutorialHelper Tutorials(params int[] shown)
		{
			// The helper has no tutorial objects; only the seen flags in Config are set.
			TutorialHelper help = Make("tutorials").AddComponent<TutorialHelper>();
			help.tutorialObjects = new TutorialObjectContent[0];
			foreach (int n in shown)
				Config.SetTutorialWasShown(n, true);
			return help;
		}

		[Fact]
		public void J22a_TheWellTakesItsStakeAtTheStartAndPaysItBackOnExit()
		{
			// The wallet starts at 200. The first frame leaves 123, a stake of 77, and the exit
			// brings it back to 200.
			Config.setFullCoinsCount(200);
			Music();
			Tutorials(150);
			Camera cam = MainCamera().GetComponent<Camera>();
			ferma_bonus_level_01 well = cam.gameObject.AddComponent<ferma_bonus_level_01>();
			well.txtCoinsCount = Label("coins");
			well.txtWinCoinsCount = Label("win");
			well.txtFinalCoinsCountText = Label("final");
			Make("handle", typeof(BoxCollider), typeof(handleProcessing));
			Make("rate", typeof(BoxCollider), typeof(rateProcessing));
			GameObject exit = Make("exitButton", typeof(BoxCollider), typeof(exSpriteAnimation), typeof(exitButtonProcessing));
			infoSheetProcessing sheet = Make("paperSheet", typeof(exSpriteAnimation)).AddComponent<infoSheetProcessing>();
			// The sheet has five parts, and the second of them is the one a drag moves.
			sheet.goChilds = Enumerable.Range(0, 5).Select(i => Make("sheetPart" + i)).ToArray();
			sheet.goObjForMove = sheet.goChilds[1];
			sheet.goObjForClose = Make("close", typeof(BoxCollider));
			// The close button sits at (500,300), away from the drag path and from the info button
			// at (400,0).
			sheet.goObjForClose.transform.position = new Vector3(500, 300, 0);
			infoButtonClickProcessing info = Make("infoButton", typeof(BoxCollider)).AddComponent<infoButtonClickProcessing>();
			info.goPaperSheet = sheet.gameObject;
			info.transform.position = new Vector3(400, 0, 0);

			Host.Frame();
			Assert.Equal(123, Config.getFullCoinsCount());   // no coins won on the level before: a stake of 77
			Assert.Equal("77", well.txtCoinsCount.text);

			Host.Click(cam.WorldToScreenPoint(info.transform.position));   // on the info button: the sheet opens
			Host.RunFrames(2);
			// The drag starts at world (0,-100) and moves 20 pixels up per frame. The release
			// comes on the frame of the second move, so the sheet still has speed when let go.
			Host.MousePosition = cam.WorldToScreenPoint(new Vector3(0, -100, 0)); Host.MouseDown(0); Host.Frame();
			Host.MousePosition += new Vector3(0, 20, 0); Host.Frame();   // a drag up the sheet, let go moving
			Host.MousePosition += new Vector3(0, 20, 0); Host.MouseUp(0); Host.Frame();
			Host.Run(0.5f);
			float y = sheet.goObjForMove.transform.position.y;
			Host.Run(0.15f);
			Assert.True(sheet.goObjForMove.transform.position.y > y);   // still coasting, slowing down

			// Escape alone does not pay; the payback comes with the exit button's animation-end
			// event.
			Host.PressKey(KeyCode.Escape);                   // back
			Host.Frame();
			exit.SendMessage("OnAnimationEnd");              // the event at the end of the button's animation
			Assert.Equal(200, Config.getFullCoinsCount());
			exit.SendMessage("OnAnimationEnd");              // pressed again before the scene changes: paid once
			Assert.Equal(200, Config.getFullCoinsCount());
			// 0.6 s after the exit, the last scene asked for is SceneLoader.
			Host.Run(0.6f);
			Assert.Equal("SceneLoader", Host.ScenesAsked.Last());
			NoExceptions();
		}

		[Fact]
		public void J22b_TheFoxOpensTheChosenBoxAndTheResultIsAddedAndReportedOnExit()
		{
			Config.setFullCoinsCount(200);
			Music();
			// Tutorials 250 and 251 are marked as seen before the scene starts.
			Tutorials(250, 251);
			Camera cam = MainCamera().GetComponent<Camera>();
			cam.gameObject.AddComponent<winter_bonus_level_01>();
			TextMesh winCoins = Make("winCoins").AddComponent<TextMesh>();
			// Both boxes have 200 by 200 colliders. The tap at screen centre picks the red one, as
			// selected_box=red in the log confirms.
			Make("rebBox").AddComponent<BoxCollider>().size = new Vector3(200, 200, 1);
			Make("greenBox").AddComponent<BoxCollider>().size = new Vector3(200, 200, 1);
			GameObject fox = Make("fox", typeof(AudioSource), typeof(exSprite), typeof(exSpriteAnimation), typeof(winterFoxProcessing));
			// The clips are added by name so IsPlaying can report which one is running.
			foreach (string clip in new[] { "FoxFirstBoxMoveAnimation", "FoxOpenBoxAnimation", "FoxGetDogAnimation", "FoxGetPigAnimation" })
				fox.GetComponent<exSpriteAnimation>().AddAnimation(Clip(clip, 30));

			Host.Frame();
			Assert.Equal(112, Config.getFullCoinsCount());   // the stake of 88 is taken
			Assert.Equal("88", winCoins.text);

			Host.Click(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));   // on the red box
			Host.Frame();
			Assert.True(fox.GetComponent<exSpriteAnimation>().IsPlaying("FoxFirstBoxMoveAnimation"));
			// the events of the fox's animations, in their order
			fox.SendMessage("OnEndFoxFirstBoxMove");
			fox.SendMessage("OnEndFoxOpenBox");
			// The clip that follows the box opening decides the case: FoxGetPigAnimation is the
			// win. The test accepts either random outcome.
			bool won = fox.GetComponent<exSpriteAnimation>().IsPlaying("FoxGetPigAnimation");
			// A win counts up to 176, twice the 88 stake; a loss shows 0.
			Host.Run(3.5f);                              // counted one coin a tick
			Assert.Equal(won ? "176" : "0", winCoins.text);
			fox.SendMessage(won ? "OnEndFoxGetPig" : "OnEndFoxGetDog");
			// Once the result is shown, a second tap does not start the move again.
			Host.Click(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));   // a second tap: nothing
			Host.Frame();
			Assert.False(fox.GetComponent<exSpriteAnimation>().IsPlaying("FoxFirstBoxMoveAnimation"));
			Host.Run(1.6f);

			// On a win the wallet ends at 112 + 176 = 288; on a loss it stays at 112.
			Assert.Equal(won ? 112 + 176 : 112, Config.getFullCoinsCount());
			// The joined log is passed as the message, so a failure prints every logged line.
			Assert.True(Host.Log.Any(l => l.StartsWith("Flurry LogEvent Level_bonus_winter_end") && l.Contains("selected_box=red") && l.Contains("result=" + (won ? "win" : "fail"))), string.Join("\n", Host.Log));
			Assert.Equal("SceneLoader", Host.ScenesAsked.Last());
			NoExceptions();
		}

		// The space bonus scene: the fox (the entry) and three buckets; returns the fox.
		static spaceFoxController SpaceBuckets()
		{
			Config.setFullCoinsCount(200);
			Music();
			Tutorials((int)TutorialMessageID.MSG_SPACE_START, (int)TutorialMessageID.MSG_SPACE_NEXT_BUTTONS);
			MainCamera();
			// Buckets Dipper01 to Dipper03 stand at x 0, 400 and 800, each with a 200 by 200
			// collider.
			for (int i = 1; i <= 3; i++)
			{
				GameObject dipper = Make(string.Format("Dipper{0:00}", i));
				dipper.transform.position = new Vector3(-400 + 400 * i, 0, 0);
				dipper.AddComponent<BoxCollider>().size = new Vector3(200, 200, 1);
			}
			GameObject fox = Make("fox", typeof(AudioSource), typeof(exSprite), typeof(exSpriteAnimation));
			foreach (string clip in new[] { "FoxFirstMove", "FoxSecondMove", "FoxThirdMove", "DipperWin", "DipperStones", "DipperBlack" })
				fox.GetComponent<exSpriteAnimation>().AddAnimation(Clip(clip, 30));
			// The controller is added after the clips it will play.
			spaceFoxController entry = fox.AddComponent<spaceFoxController>();
			entry.goCoins = Make("coins", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			return entry;
		}

		[Fact]
		public void J22c_TheFoxDigsTheChosenBucketAndItsResultIsAddedOnExit()
		{
			spaceFoxController fox = SpaceBuckets();
			Host.Frame();
			// 200 - 99 = 101.
			Assert.Equal(101, Config.getFullCoinsCount());   // the stake of 99 is taken
			Assert.Equal("99", fox.goCoins.text);

			// Tapping Dipper02 at x 400 makes the fox play FoxSecondMove.
			Host.Click(Camera.main.WorldToScreenPoint(GameObject.Find("Dipper02").transform.position));   // the middle bucket
			Host.Frame();
			Assert.True(fox.GetComponent<exSpriteAnimation>().IsPlaying("FoxSecondMove"));
			fox.gameObject.SendMessage("OnEndFoxSecondMove");         // the event at the end of the fox's move
			// After the fox's move, the chosen bucket object is gone.
			Assert.False(GameObject.Find("Dipper02"));
			exSpriteAnimation anim = fox.GetComponent<exSpriteAnimation>();
			// DipperWin pays 198, twice the stake; DipperStones pays 0; DipperBlack gives back the
			// stake of 99.
			int got = anim.IsPlaying("DipperWin") ? 198 : anim.IsPlaying("DipperStones") ? 0 : 99;
			fox.gameObject.SendMessage(got == 198 ? "OnEndDipperWin" : got == 0 ? "OnEndDipperStones" : "OnEndDipperBlack");
			Host.Run(5f);                                   // the count runs, then the exit

			Assert.Equal(got.ToString(), fox.goCoins.text);
			// A win, for example, ends at 101 + 198 = 299.
			Assert.Equal(101 + got, Config.getFullCoinsCount());
			Assert.Equal("SceneLoader", Host.ScenesAsked.Last());
			NoExceptions();
		}

		[Fact]
		public void ABucketThatGivesTheStakeBackPaysItBack()
		{
			spaceFoxController fox = null;
			try
			{
				// Seeds 1 to 49 are tried in turn, resetting the host and the statics before each
				// try, until the first bucket's draw plays DipperBlack.
				for (int seed = 1; seed < 50; seed++)      // a start whose draw is the black bucket
				{
					Host.Seed = seed;
					Host.Reset();
					ResetStatics();
					fox = SpaceBuckets();
					Host.Frame();
					// dipperPressed(1) and the first-move event choose the first bucket without a
					// tap.
					fox.dipperPressed(1);
					fox.gameObject.SendMessage("OnEndFoxFirstMove");
					if (fox.GetComponent<exSpriteAnimation>().IsPlaying("DipperBlack"))
						break;
				}
			}
			finally { Host.Seed = 1; }
			// If no seed gave black, fox holds the last attempt and this assert fails.
			Assert.True(fox.GetComponent<exSpriteAnimation>().IsPlaying("DipperBlack"));

			fox.gameObject.SendMessage("OnEndDipperBlack");
			Host.Run(1f);
			// Black returns the stake: 101 + 99 = 200.
			Assert.Equal(200, Config.getFullCoinsCount());
			Assert.Equal("SceneLoader", Host.ScenesAsked.Last());
			NoExceptions();
		}
	}
}
