/*
 * Drives one farm level through the game's own components. Level() builds the camera, top panel,
 * pause menu, rollers, quest panels and prefabs in code, fills the level components on an inactive
 * Main object, applies an optional tune callback, then activates Main and runs five frames. Tests
 * advance the game with Host frames, timed runs, clicks and simulated touches, and assert on the
 * statics kept by TopPanel, Config, GunController and the duplicators. Touch sends one phase per
 * frame and measures each delta from the shared lastTouch, so gesture phases must come in order.
 * ShootABird and Attack send the animation events OnFire, OnCircleFire and OnWeaponStart
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The main level (J8-J15): one farm level scene as its scene file would set it up, built in Level().</summary>
	public class LevelTests : World
	{
		/// <summary>
		/// The default level number for Level(); J12 and J14 check its high score, and J14 checks
		/// that LevelNum + 1 opens.
		/// </summary>
		const int LevelNum = 3;

		// ---- the scene ----

		sealed class Scene
		{
			/// <summary>
			/// Handles on the built scene, so tests can reach objects and tweak them in tune
			/// without searching the hierarchy.
			/// </summary>
			public GameObject main, cam, rear, pauseMenu, continueBtn, mainMenuBtn, roller, bonusRoller, duckPrefab, angryPrefab, coinPrefab;
			public GameFerma ferma;
			public GunController guns;
			public LevelProps props;
			public QuestInfo[] quests;
			/// <summary>
			/// The bonus settings built in Level(); tests read them back, e.g. J12 waits out
			/// shield.bonusActiveDuringSeconds.
			/// </summary>
			public BonusProperties clock, shield, pack, coin;
		}

		/// <summary>
		/// Adds an exSprite to go and sets its sprite from Atlas(element) at index 0.
		/// </summary>
		static exSprite Sprite(GameObject go, string element)
		{
			exSprite s = go.AddComponent<exSprite>();
			s.SetSprite(Atlas(element), 0, true);
			return s;
		}

		/// <summary>
		/// One letter prefab shared by every MapString that Text builds; it is made on the first
		/// call that finds the field null.
		/// </summary>
		static GameObject letter;
		/// <summary>
		/// Creates a MapString child named name under parent, gives it the shared letter prefab for
		/// its characters and starts it with empty text.
		/// </summary>
		static MapString Text(GameObject parent, string name)
		{
			if (letter == null) { letter = Prefab("letter", typeof(exSprite)); letter.GetComponent<exSprite>().atlas = Atlas("0"); }
			MapString m = Placed(parent, name, typeof(MapString)).GetComponent<MapString>();
			m.spritePrefab = letter;
			m._text = "";
			return m;
		}

		/// <summary>
		/// An empty container with one child per given position, in argument order, each tagged
		/// "coinsPos-grass"; the duplicators take these containers as their spawn, box and ground
		/// points.
		/// </summary>
		static GameObject Points(string name, params Vector3[] at)
		{
			GameObject c = new GameObject(name);
			foreach (Vector3 p in at) { GameObject pt = Placed(c, name + "_pt"); pt.transform.position = p; pt.tag = "coinsPos-grass"; }
			return c;
		}

		/// <summary>
		/// An enabled bonus of that name and type; Level() sets each bonus's own effect fields
		/// after this.
		/// </summary>
		static BonusProperties Bonus(string name, BonusType type, GameObject prefab)
		{
			return new BonusProperties { name = name, bonusType = type, bonus = prefab, isEnabled = true };
		}

		/// <summary>
		/// A bonus prefab with renderer, Animation and Bonus; the sprite element is the name after
		/// its first six characters, so "Bonus_coin" gives "coin" and "Bonus_clock" gives "clock".
		/// </summary>
		static GameObject BonusPrefab(string name)
		{
			GameObject p = Prefab(name, typeof(MeshRenderer), typeof(Animation), typeof(Bonus));
			Sprite(p, name.Substring(6));
			return p;
		}

		/// <summary>Builds the level scene for level <paramref name="level"/> and runs frames until GameFerma has initialised it.</summary>
		static Scene Level(int level = LevelNum, int tutorialStep = 200, float seconds = 60, Action<Scene> tune = null)
		{
			// Config is set before any scene object exists: the level number, the tutorial step
			// (J15 passes 0 to get the hints, other tests keep 200), the slingshot in weapon slot
			// 0 and the wooden robot.
			Scene s = new Scene();
			Config.setCurrenLevel(level);
			Config.tuturialNumber = tutorialStep;
			Config.SetWeaponInSlot(0, Config.ITEM_WEAPON_ROGATKA);
			Config.SetRobotInSlot(Config.ITEM_ROBOT_WOOD);

			// The camera comes first because the top panel, pause menu, rollers, joystick and
			// quest panels below are all placed under it.
			s.cam = MainCamera();
			Make("globalQuestsHelper", typeof(globalQuests));
			Music();
			((GameObject)Resources.Load("bonus/bonusPile")).AddComponent<BonusPile>();

			// prefabs
			s.duckPrefab = Prefab("Duck-Simple", typeof(Bird), typeof(PrefabPath), typeof(exSpriteAnimation));
			Sprite(s.duckPrefab, "duck");
			s.angryPrefab = Prefab("Duck-Angry", typeof(MeshRenderer), typeof(TextureFromBundle), typeof(exSpriteAnimation), typeof(AngryDuck), typeof(PrefabPath));
			s.angryPrefab.GetComponent<TextureFromBundle>().enabled = false;
			Sprite(s.angryPrefab, "angry");
			s.coinPrefab = BonusPrefab("Bonus_coin");
			// The coin is the default kill bonus at rate 100 giving one coin, so J10 expects
			// TopPanel.coins to be 1 after one pickup.
			s.coin = Bonus("Coin", BonusType.bonus_coin, s.coinPrefab);
			s.coin.isDefault = true; s.coin.defaultBonusRate = 100; s.coin.isGiveCoins = true; s.coin.coinsAmount = 1;
			// Slot-activated bonuses: the clock's 10 seconds are what J10 checks as GetLastTime()
			// >= time + 9, and the shield's 20 seconds what J12 waits out.
			s.clock = Bonus("Clock10", BonusType.bonus_clock_blue, BonusPrefab("Bonus_clock"));
			s.clock.isActivationFromSlot = true; s.clock.isGiveSeconds = true; s.clock.giveSecondsAmount = 10;
			s.shield = Bonus("Shield", BonusType.bonus_shield, BonusPrefab("Bonus_shield"));
			s.shield.isActivationFromSlot = true; s.shield.isProtection = true; s.shield.bonusActiveDuringSeconds = 20;
			// Named "Dynamite_pack" to match the LevelBonuses strongName below and the name the
			// dynamite test reads from the roller.
			s.pack = Bonus("Dynamite_pack", BonusType.bonus_dynamitePackRed, BonusPrefab("Bonus_dynamitePack"));
			s.pack.isActivationFromSlot = true;

			// The slingshot prefab, matched to weapon slot 0 by the GunProperties named "ROGATKA"
			// below.
			GameObject gunPrefab = Prefab("ROGATKA", typeof(Animation), typeof(Gun));
			Gun gun = gunPrefab.GetComponent<Gun>();
			gun.gunTypeEnum = Gun.GunType.ROGATKA;
			gun.mainAnimation = gunPrefab.GetComponent<Animation>();
			gun.reloadDelay = 0.5f;
			gun.fistChild = Placed(gunPrefab, "fist");
			// J9 depends on these timings: the robot works 3 s, so it is gone after Run(3.2f), and
			// its charge is full again after 2.2 s more, past reloadTime 2.
			GameObject robotPrefab = Prefab("Robot", typeof(RobotController));
			RobotController robot = robotPrefab.GetComponent<RobotController>();
			robot.workTime = 3; robot.reloadTime = 2; robot.fireDelay = 0.5f;
			// Prefabs the rollers clone: a Circle per weapon icon, whose patrons are the ammo and
			// charge J9 counts, and a Slot per bonus slot.
			GameObject circle = Prefab("circle", typeof(Circle));
			GameObject slot = Prefab("slot", typeof(Slot));
			slot.GetComponent<Slot>().shadow = Placed(slot, "shadow");

			// the scene's objects
			GameObject topPanel = Make("TopPanel", typeof(TopPanel));
			// Parented to the camera, so the score, time and coin texts and the minimap move with
			// it.
			topPanel.transform.parent = s.cam.transform;
			TopPanel tp = topPanel.GetComponent<TopPanel>();
			tp.panelElements = Placed(topPanel, "PanelElements");
			tp.scoreTf = Text(tp.panelElements, "score").gameObject;
			tp.timeTf = Text(tp.panelElements, "time").gameObject;
			tp.coinsTf = Text(tp.panelElements, "coins").gameObject;
			tp.miniMapIndicator = Placed(tp.panelElements, "minimap");
			Sprite(tp.miniMapIndicator, "minimap");
			tp.additonalContols = new[] { Placed(tp.panelElements, "controls") };
			// Three heart sprites, one per life, matching the three lives J12 takes away one by
			// one.
			tp.lifeHeards = Enumerable.Range(0, 3).Select(i => Sprite(Placed(tp.panelElements, "heart" + i), "heart")).ToArray();

			// The pause menu is built inactive and switched on only after its buttons and dark
			// plane are set, so PauseMenu wakes with those fields filled.
			s.pauseMenu = Placed(s.cam, "PauseMenu");
			s.pauseMenu.SetActive(false);
			PauseMenu pm = s.pauseMenu.AddComponent<PauseMenu>();
			s.continueBtn = pm.continueBtn = Placed(s.pauseMenu, "continue");
			pm.retryBtn = Placed(s.pauseMenu, "retry");
			s.mainMenuBtn = pm.mainMenuBtn = Placed(s.pauseMenu, "mainMenu");
			Sprite(pm.continueBtn, "btn"); Sprite(pm.retryBtn, "btn"); Sprite(pm.mainMenuBtn, "btn");
			// Continue and main menu sit 200 units either side of centre, so J13's clicks at their
			// screen points land on one button each.
			pm.continueBtn.transform.localPosition = new Vector3(-200, 0, 0);
			pm.mainMenuBtn.transform.localPosition = new Vector3(200, 0, 0);
			pm.darkPlane = Prefab("darkPlane", typeof(DarkPlane));
			s.pauseMenu.SetActive(true);

			// The weapon roller sits to the right of the camera; WeaponSwitchTouch taps near the
			// right edge at each icon's screen height.
			s.roller = Placed(s.cam, "iconsRoller", typeof(WeaponRoller));
			s.roller.transform.localPosition = new Vector3(600, 100, 10);
			s.roller.GetComponent<WeaponRoller>().circlePrefab = circle;
			// Bonus slots low on screen; BonusTouch taps at a slot's screen x and y 30.
			s.bonusRoller = Placed(s.cam, "bonusRoller", typeof(BonusRoller));
			s.bonusRoller.transform.localPosition = new Vector3(400, -330, 10);
			s.bonusRoller.GetComponent<BonusRoller>().slotPrefab = slot;
			// The rear sight's container; J8 reads its position to see the sight move.
			s.rear = new GameObject("RearSightConteiner");
			// Two free slots for activated bonuses; GetComponentsInChildren also returns the
			// container's own Transform, which the loop skips.
			GameObject activeSlots = Points("activatedBonuses", new Vector3(-300, 300, 0), new Vector3(-200, 300, 0));
			foreach (Transform t in activeSlots.GetComponentsInChildren<Transform>()) if (t != activeSlots.transform) { t.gameObject.AddComponent<ActivetedBonusSlots>(); t.GetComponent<ActivetedBonusSlots>().isFree = true; }

			// Three quest panels numbered 1 to 3, each built inactive and activated once its
			// photo, counter and ok, fail and progress objects are set; tests read quests[0] for
			// the kill task, [1] for collect and [2] for the box task.
			QuestInfo[] quests = new QuestInfo[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject q = Placed(s.cam, "quest" + (i + 1));
				q.SetActive(false);
				QuestInfo qi = quests[i] = q.AddComponent<QuestInfo>();
				qi.number = i + 1;
				qi.photo = Sprite(Placed(q, "photo", typeof(MeshRenderer)), "photo");
				qi.count = Text(q, "count");
				qi.okState = Placed(q, "ok"); qi.failState = Placed(q, "fail");
				qi.progressContent = Placed(q, "progress"); qi.progressStart = Placed(q, "pstart"); qi.progressEnd = Placed(q, "pend");
				q.SetActive(true);
			}
			s.quests = quests;

			// the level object, its inspector fields set before it wakes
			GameObject main = s.main = new GameObject("Main");
			main.SetActive(false);
			foreach (Type t in new[] { typeof(LevelsConfig), typeof(GameCompleteController), typeof(FlyingDuplicator), typeof(BackgroundConfigurator), typeof(LoadXmlData),
				typeof(AngryDuplicator), typeof(BonusDuplicator), typeof(GunController), typeof(Paralax), typeof(TouchScreenController), typeof(StatusBar), typeof(PopupsInGame), typeof(GameFerma) })
				main.AddComponent(t);

			// A fresh one-entry array per call, so the seven flying groups never share an array
			// and J8 can replace one group without touching the others.
			LevelFlyingDucks[] Group() { return new[] { new LevelFlyingDucks { name = "duck", duck = s.duckPrefab } }; }
			// The level's only LevelProps: flyingInterval 1 s and angryInterval 1000 s keep spawns
			// slow unless tune changes them; the kill task needs 2 plain ducks, collect needs 1
			// coin, box needs 1 opened box, and isQuestsComplete names them in that order.
			s.props = new LevelProps
			{
				levelIndex = level, timeSecunds = seconds, flyingInterval = 1, angryInterval = 1000,
				additionatlFlyingGroups = new AdditionatlPathes(),
				bonuses = new List<LevelBonuses> { new LevelBonuses { strongName = "Clock10" }, new LevelBonuses { strongName = "Shield" }, new LevelBonuses { strongName = "Dynamite_pack" } },
				bonusesForKills = new List<LevelBonusesForKill> { new LevelBonusesForKill { bonusIcoPrefab = s.coinPrefab, defaultBonusRate = 100 } },
				flyings = new List<LevelFlyingDucks> { new LevelFlyingDucks { duck = s.duckPrefab } },
				angryes = new List<LevelFlyingDucks> { new LevelFlyingDucks { duck = s.angryPrefab } },
				needKill = new List<LevelKillUnitsProps> { new LevelKillUnitsProps { name = "kill", amount = 2, duck = new[] { s.duckPrefab }, andDontKill = new GameObject[0] } },
				needCollect = new List<LevelCollectTask> { new LevelCollectTask { name = "collect", amount = 1, item = s.coinPrefab } },
				needActivate = new List<LevelCollectTask>(),
				needOpenBox = new List<OpenBoxes> { new OpenBoxes { name = "box", needCount = 1 } },
				isQuestsComplete = new List<QuestCompletion> { new QuestCompletion { startName = "kill" }, new QuestCompletion { startName = "collect" }, new QuestCompletion { startName = "box" } },
			};
			// The levels list holds just this one entry; props.levelIndex carries the level
			// number.
			main.GetComponent<LevelsConfig>().levels = new List<LevelProps> { s.props };
			// Quest panels go to the completion controller in the same order as isQuestsComplete.
			main.GetComponent<GameCompleteController>().questInfos = quests;
			FlyingDuplicator fd = main.GetComponent<FlyingDuplicator>();
			fd.ducksGroup1 = Group(); fd.ducksGroup2 = Group(); fd.ducksGroup3 = Group(); fd.ducksGroup4 = Group();
			fd.ducksGroup5 = Group(); fd.ducksGroup6_vehicle = Group(); fd.ducksGroup7_vehicle = Group();
			fd.polygons = new polygonDrawer[0];
			main.GetComponent<BackgroundConfigurator>().objects = new BgProperty[0];
			// Flight paths come from levelPaths.xml; J8 expects its spawn table to yield 62 birds,
			// the last on "way_32".
			main.GetComponent<LoadXmlData>().GameAsset = Data("Data/levelPaths.xml");
			AngryDuplicator ad = main.GetComponent<AngryDuplicator>();
			ad.droppingDucks = new[] { new AngryDuckProperties { duck = s.angryPrefab } };
			// One point for each angry duck layer; Attack waits for a duck spawned from these.
			ad.pointsConteiner = Points("angryPoints", new Vector3(0, -100, 200));
			ad.pointsConteineFirstLayer = Points("angryPoints1", new Vector3(0, -150, 100));
			BonusDuplicator bd = main.GetComponent<BonusDuplicator>();
			// A 1000 s interval keeps boxes from spawning until J10 sets it to 1.
			bd.interval = 1000;
			bd.pointsConteiner = Points("boxPoints", new Vector3(300, -350, 100));
			// Range(-6, 13) gives -6 to 6, so x runs from -900 to 900 in steps of 150; OrderBy
			// keeps equal keys in input order, so the children come out as 0, -1, 1, -2, 2 and so
			// on.
			bd.groundPointsConteiner = Points("groundPoints", Enumerable.Range(-6, 13).OrderBy(Math.Abs).Select(i => new Vector3(i * 150, -400, 100)).ToArray());   // point 0 in the middle
			bd.activatedBonusesPointsConteiner = activeSlots;
			bd.flyingBonuses = new GameObject[0];
			bd.slots = s.bonusRoller.GetComponent<BonusRoller>();
			// Slot bonuses in the same order as the LevelBonuses list above: clock, shield,
			// dynamite pack.
			bd.bonusesProps = new[] { s.clock, s.shield, s.pack };
			bd.bonusesForKillsProps = new[] { s.coin };
			bd.duckGroundPathes = new DuckGroundPathes[0];
			GunController gc = s.guns = main.GetComponent<GunController>();
			gc.roller = s.roller.GetComponent<WeaponRoller>();
			gc.rearConteiner = s.rear;
			// The slingshot has 3 shots, J9's starting patrons, at switchIndex 0; the robot has 4
			// charges at switchIndex 1; the icon prefab names plus "(Clone)" are what
			// WeaponSwitchTouch looks up.
			gc.gunsPropsList = new List<GunProperties>
			{
				new GunProperties { name = "ROGATKA", gunPrefab = gunPrefab, iconPrefab = Prefab("icon_rogatka"), rearSightPrefab = Prefab("sight"), maxShoots = 3, fireDelayTime = 0.3f, switchIndex = 0 },
				new GunProperties { name = "ROBOT_BURREL", isRobot = true, gunPrefab = robotPrefab, iconPrefab = Prefab("icon_robot"), maxShoots = 4, switchIndex = 1 },
			};
			main.GetComponent<Paralax>().paralaxObjects = new ParalaxObjProperty[0];
			TouchScreenController touch = main.GetComponent<TouchScreenController>();
			// The joystick's bg is what J8 expects to show when a finger lands.
			GameObject joy = Placed(s.cam, "joystick", typeof(Joystick));
			joy.GetComponent<Joystick>().center = Placed(joy, "center").transform;
			joy.GetComponent<Joystick>().bg = Placed(joy, "bg").transform;
			touch.joystick = joy.GetComponent<Joystick>();
			// Builds an extra top-panel control inactive with three items and a caption keyed
			// "SECONDS", then activates it so it wakes with those fields set.
			TopPanelAdditionalControls Controls(string n)
			{
				GameObject c = Placed(topPanel, n);
				c.SetActive(false);
				TopPanelAdditionalControls ctl = c.AddComponent<TopPanelAdditionalControls>();
				ctl.items = new[] { Placed(c, "i1"), Placed(c, "i2"), Placed(c, "i3") };
				ctl.textObj = Text(c, "caption");
				ctl.keyName = "SECONDS";
				c.SetActive(true);
				return ctl;
			}
			touch.leftPanelButton = Controls("left"); touch.rightPanelButton = Controls("right"); touch.excahgeButton = Controls("exchange");
			main.GetComponent<StatusBar>().statusBarText = Placed(main, "statusText", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			PopupsInGame popups = main.GetComponent<PopupsInGame>();
			popups.centerText = Placed(s.cam, "centerText", typeof(Animation), typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			GameFerma f = s.ferma = main.GetComponent<GameFerma>();
			// Borders at x -1000 and 1000, top 600 and bottom -500.
			f.borderLeft = new GameObject("borderLeft"); f.borderLeft.transform.position = new Vector3(-1000, 0, 0);
			f.borderRight = new GameObject("borderRight"); f.borderRight.transform.position = new Vector3(1000, 0, 0);
			f.borderTop = new GameObject("borderTop"); f.borderTop.transform.position = new Vector3(0, 600, 0);
			f.borderBottom = new GameObject("borderBottom"); f.borderBottom.transform.position = new Vector3(0, -500, 0);
			f.topPanael = tp;
			f.pauseMenu = s.pauseMenu;
			// tune runs last, while Main is still inactive, so a test's changes to props or
			// components are in place before anything wakes.
			if (tune != null) tune(s);
			main.SetActive(true);

			// A fixed five frames, not a wait on any flag: the woken components get their Start
			// and first Updates here.
			for (int i = 0; i < 5; i++) Host.Frame();
			return s;
		}

		/// <summary>
		/// The main camera's screen point for a world position, z dropped; used to aim taps and
		/// clicks at scene objects.
		/// </summary>
		static Vector2 Screen(Vector3 world) { Vector3 p = Camera.main.WorldToScreenPoint(world); return new Vector2(p.x, p.y); }

		/// <summary>
		/// The previous simulated touch position, shared by every Touch call.
		/// </summary>
		static Vector2 lastTouch;
		/// <summary>A touch as a device gives it: a finger lands with no delta; later phases move by the distance from the last touch.</summary>
		static void Touch(Vector2 at, TouchPhase phase)
		{
			Touch t = new Touch(at, phase);
			// For example, Began at (400, 300) then Moved to (410, 305) gives a delta of (10, 5);
			// a later Began resets the base without a delta of its own.
			if (phase != TouchPhase.Began) t.deltaPosition = at - lastTouch;
			lastTouch = at;
			// Each phase runs a frame of its own, so a gesture of n phases advances n frames.
			Host.SetTouches(t);
			Host.Frame();
		}

		/// <summary>Waits for a spawned bird, puts it under the sight, presses fire and gives the gun the "fire" clip's event.</summary>
		static Bird ShootABird(Scene s)
		{
			// Waits at most 300 frames for the first bird; if none appears, the index on the next
			// line throws.
			for (int i = 0; i < 300 && FlyingDuplicator.ducksInGame.Count == 0; i++) Host.Frame();
			Bird bird = FlyingDuplicator.ducksInGame[0];
			Vector3 sight = s.guns.rearSight.transform.position;
			// The bird is moved to the sight's x and y, keeping its own depth.
			bird.transform.position = new Vector3(sight.x, sight.y, bird.transform.position.z);
			// The fire touch lands 20 px in from the right edge and 20 px up from the bottom.
			Touch(new Vector2(UnityEngine.Screen.width - 20, 20), TouchPhase.Began);
			GunController._curentGun.SendMessage("OnFire");
			GunController._curentGun.SendMessage("OnCircleFire");
			Touch(new Vector2(UnityEngine.Screen.width - 20, 20), TouchPhase.Ended);
			// 0.4 s lets the shot resolve before callers check the bird, score and quests.
			Host.Run(0.4f);
			return bird;
		}

		// ---- the jobs ----

		[Fact]
		public void J8_TheSightMovesAndAHitBirdFallsCountingScoreAndKill()
		{
			Scene s = Level(tune: sc => sc.props.flyingInterval = 0.001f);   // a bird a frame, in the spawn table's order
			// Up to 100 frames for 62 birds at one per frame.
			for (int i = 0; i < 100 && FlyingDuplicator.ducksInGame.Count < 62; i++) Host.Frame();
			Assert.Equal("way_32", FlyingDuplicator.ducksInGame[61].pathId);   // the table's last entry
			s.main.GetComponent<FlyingDuplicator>().interval = 1000;
			foreach (Bird b in FlyingDuplicator.ducksInGame.Skip(1)) UnityEngine.Object.Destroy(b.gameObject);   // the first bird alone for the shot
			Vector3 before = s.rear.transform.position;
			Touch(new Vector2(400, 300), TouchPhase.Began);
			Assert.True(s.main.GetComponent<TouchScreenController>().joystick.bg.gameObject.activeSelf);   // the finger lands: the joystick shows
			Touch(new Vector2(410, 305), TouchPhase.Moved);
			Touch(new Vector2(420, 310), TouchPhase.Moved);
			Touch(new Vector2(420, 310), TouchPhase.Ended);
			// Two moves of (10, 5) each must shift the sight right and up.
			Assert.True(s.rear.transform.position.x > before.x && s.rear.transform.position.y > before.y);
			before = s.rear.transform.position;
			Touch(new Vector2(400, 300), TouchPhase.Began);
			Touch(new Vector2(410, 305), TouchPhase.Moved);
			Assert.Equal(before, s.rear.transform.position);                   // a new finger's first move does not jump the sight

			Bird bird = ShootABird(s);

			// A destroyed Unity object compares equal to null, so this checks that the hit bird
			// was removed.
			Assert.True(bird == null);
			// One plain bird gives TopPanel.scoreForFlying and counts once toward the 2-kill
			// quest.
			Assert.Equal(TopPanel.scoreForFlying, TopPanel.score);
			Assert.Equal(1, s.quests[0].questValue);

			Gun gun = GunController._curentGun.GetComponent<Gun>();
			gun.props.isNonStopFire = true;                                    // a gun that fires while the button is held
			Touch(new Vector2(UnityEngine.Screen.width - 20, 20), TouchPhase.Began);
			Touch(new Vector2(400, 300), TouchPhase.Moved);                    // the finger slides off the button before it lifts
			Touch(new Vector2(400, 300), TouchPhase.Ended);
			// isFiring is private and read by reflection: it must be cleared though the finger
			// left the button before lifting.
			Assert.False((bool)typeof(Gun).GetField("isFiring", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gun));

			// the flyings become the two vehicles only: each vehicle group flies on its own path
			FlyingDuplicator fd = s.main.GetComponent<FlyingDuplicator>();
			// Groups 1 to 5 share one disabled entry, so only the two vehicle groups spawn from
			// here on.
			fd.ducksGroup1 = fd.ducksGroup2 = fd.ducksGroup3 = fd.ducksGroup4 = fd.ducksGroup5 = new[] { new LevelFlyingDucks { duck = s.duckPrefab, isEnabled = false } };
			GameObject Vehicle(string n) { GameObject p = Prefab(n, typeof(Bird), typeof(PrefabPath), typeof(exSpriteAnimation)); Sprite(p, "duck"); return p; }
			fd.ducksGroup6_vehicle = new[] { new LevelFlyingDucks { duck = Vehicle("Tractor") } };
			fd.ducksGroup7_vehicle = new[] { new LevelFlyingDucks { duck = Vehicle("Truck") } };
			fd.interval = 0.001f;
			for (int i = 0; i < 20; i++) Host.Frame();
			// Each vehicle prefab appears only on its own path, "way_66" for the tractor and
			// "way_77" for the truck; destroyed birds and remaining plain ducks are filtered out,
			// and Distinct collapses repeat spawns.
			Assert.Equal(new[] { "Tractor(Clone) way_66", "Truck(Clone) way_77" },
				FlyingDuplicator.ducksInGame.Where(b => b != null && b.name != "Duck-Simple(Clone)").Select(b => b.name + " " + b.pathId).Distinct().OrderBy(x => x));
			NoExceptions();
		}
		[Fact]
		public void J9_ReselectingTheGunReloadsItAndTheRobotWorksThenRecharges()
		{
			Scene s = Level();
			// The slingshot's Circle on the roller, full at the 3 shots of maxShoots.
			Circle ammo = WeaponRoller.currectCircle.GetComponent<Circle>();
			Assert.Equal(3, ammo.patrons);
			// A fire press with only OnCircleFire sent uses one patron, 3 to 2.
			Touch(new Vector2(UnityEngine.Screen.width - 20, 20), TouchPhase.Began);
			GunController._curentGun.SendMessage("OnCircleFire");
			Touch(new Vector2(UnityEngine.Screen.width - 20, 20), TouchPhase.Ended);
			Host.Run(0.4f);
			Assert.Equal(2, ammo.patrons);

			WeaponSwitchTouch(s, "icon_rogatka(Clone)");         // the current gun again: a manual reload
			Host.Run(0.6f);
			GunController._curentGun.SendMessage("OnReloaded");   // the event at the end of the "reload" clip
			Assert.Equal(3, ammo.patrons);
			// A full reload also resets curentShoots to 0.
			Assert.Equal(0, GunController._curentGun.GetComponent<Gun>().curentShoots);

			// Switching to the robot brings it out at once.
			WeaponSwitchTouch(s, "icon_robot(Clone)");
			Assert.True(RobotController.instance != null);
			// The Circle on the robot icon holds the robot's charge, 4 when full.
			Circle charge = s.roller.transform.FindChild("icon_robot(Clone)").gameObject.GetComponentsInChildren<Circle>()[0];
			// 3.2 s outlasts workTime 3: the robot is gone and has used some charge.
			Host.Run(3.2f);
			Assert.True(RobotController.instance == null);
			Assert.True(charge.patrons < 4);
			WeaponSwitchTouch(s, "icon_robot(Clone)");          // not charged yet: no robot
			Assert.True(RobotController.instance == null);
			// 2.2 s more passes reloadTime 2 and the charge is back to 4.
			Host.Run(2.2f);
			Assert.Equal(4, charge.patrons);

			// the vacuum button left of fire switches too: here to the robot, its icon moved level with the button
			Transform robotIcon = s.roller.transform.FindChild("icon_robot(Clone)");
			// The vacuum button's screen point, 300 in from the right and 150 up, each scaled by
			// GameFerma.SIZE_K; the roller is then shifted in world y so the robot icon lines up
			// with it.
			Vector2 button = new Vector2(UnityEngine.Screen.width - 300 * GameFerma.SIZE_K, 150 * GameFerma.SIZE_K);
			s.roller.transform.position += new Vector3(0, Camera.main.ScreenToWorldPoint(button).y - robotIcon.position.y, 0);
			// A single Began touch on the button brings the robot out.
			Touch(button, TouchPhase.Began);
			Assert.True(RobotController.instance != null);
			NoExceptions();
		}

		/// <summary>
		/// Taps near the right edge at the icon's screen height: Began and Ended at one point, so
		/// the tap has no movement.
		/// </summary>
		static void WeaponSwitchTouch(Scene s, string icon)
		{
			Vector2 at = Screen(s.roller.transform.FindChild(icon).position);
			Touch(new Vector2(UnityEngine.Screen.width - 20, at.y), TouchPhase.Began);
			Touch(new Vector2(UnityEngine.Screen.width - 20, at.y), TouchPhase.Ended);
		}

		/// <summary>
		/// Taps a bonus slot found by child name, "0" for the first, at its screen x and y 30, with
		/// no movement.
		/// </summary>
		static void BonusTouch(Scene s, int slot)
		{
			float x = Screen(s.bonusRoller.transform.FindChild(slot.ToString()).position).x;
			Touch(new Vector2(x, 30), TouchPhase.Began);
			Touch(new Vector2(x, 30), TouchPhase.Ended);
		}

		[Fact]
		public void J10_APickedUpCoinAndAnActivatedClockGiveTheirEffects()
		{
			// The clock is put in bonus slot 0 before the level loads.
			Config.SetItemInSlot(0, Config.ITEM_BONUS_CLOCK_BLUE);
			Scene s = Level();
			Host.Run(1f);                                      // the start items settle in the roller
			ShootABird(s);
			Host.Run(2f);                                      // the coin falls onto its ground point's pile
			// Single() fails unless the level holds exactly one pile.
			BonusPile pile = PileContorller.instance.pilesInLevel.Single();
			pile.gameObject.SendMessage("touchDown");                    // the pile's own touch handler, on a tap
			Host.Run(0.5f);
			// One coin collected: TopPanel.coins is 1 and the collect quest, quests[1], is done.
			Assert.Equal(1f, TopPanel.coins);
			Assert.True(s.quests[1].isDone);

			// Level time before the clock is used; its 10 s are checked with a one-second margin
			// as time + 9.
			float time = TopPanel.GetLastTime();
			float x = Screen(s.bonusRoller.transform.FindChild("0").position).x;
			Touch(new Vector2(x, 300), TouchPhase.Began);                      // a drag that slows down and ends on the slot
			Touch(new Vector2(x, 35), TouchPhase.Moved);
			Touch(new Vector2(x, 30), TouchPhase.Ended);
			Assert.True(TopPanel.GetLastTime() < time + 9);                    // activates nothing
			// A plain tap on slot 0 activates the clock.
			BonusTouch(s, 0);
			Assert.True(TopPanel.GetLastTime() >= time + 9);

			BonusDuplicator bd = s.main.GetComponent<BonusDuplicator>();
			// Only balloon boxes can fly now; with interval 1 and the box timer long past, one
			// spawns within two frames.
			bd.flyingBonuses = new[] { BalloonBox() };
			bd.interval = 1;
			Host.RunFrames(2);                                 // the timer is long past: a balloon box comes
			// Exactly one box so far.
			BallonsBonus box = BonusDuplicator._flyingBonusesInGame.Single().GetComponent<BallonsBonus>();
			Host.Run(1f);
			Assert.Equal(2, BonusDuplicator._flyingBonusesInGame.Count);   // the level's one box point serves the next box
			// The last child whose name ends in "(Reflection)" is taken as the newest minimap dot.
			Transform dot = TopPanel.instance.panelElements.GetComponentsInChildren<Transform>().Last(t => t.name.EndsWith("(Reflection)"));
			// For a box at x 500 that is 210 * 500 / 1000 = 105, within 2.
			Assert.Equal(210 * BonusDuplicator._flyingBonusesInGame[1].transform.position.x / 1000, dot.localPosition.x, 2f);   // the new box's minimap dot, as Update maps it
			Host.Run(13f);                                     // the first box flies off unopened
			// The unopened box has been destroyed.
			Assert.True(box == null);
			NoExceptions();
		}

		/// <summary>
		/// A balloon box prefab: balloons plus front and back box parts, each part's sprite set
		/// from Atlas("none", part) at index 1.
		/// </summary>
		static GameObject BalloonBox()
		{
			GameObject p = Prefab("BallonBonus", typeof(Animation), typeof(BallonsBonus));
			Placed(p, "Ballons", typeof(Animation), typeof(exSprite), typeof(SpriteFadeInOut));
			foreach (string part in new[] { "BoxFront", "BoxBack" })
				Placed(p, part, typeof(exSprite), typeof(exSpriteAnimation), typeof(SpriteFadeInOut)).GetComponent<exSprite>().SetSprite(Atlas("none", part), 1, true);
			return p;
		}

		[Fact]
		public void ADynamitePackLeftInASlotComesBackNextLevel()
		{
			Config.SetItemInSlot(0, Config.ITEM_BONUS_DINAMITE_TIMER_RED);
			Scene s = Level();
			Host.Run(1f);
			// The pack has reached the roller's slot "0".
			Assert.Equal("Dynamite_pack", s.bonusRoller.transform.FindChild("0").gameObject.GetComponentsInChildren<Bonus>()[0].props.name);
			// Ending the level as won with the pack still unused must leave it saved in slot 0.
			s.ferma.GameOver(true);
			Assert.Equal(Config.ITEM_BONUS_DINAMITE_TIMER_RED, Config.GetItemInSlot(0));
		}

		[Fact]
		public void J11_TheKillQuestCountsUpAndTurnsGreenAtItsGoal()
		{
			// tune adds a kill task "spare" for one angry duck that also forbids killing plain
			// ducks, and points the third quest at it, so shooting a plain duck fails it.
			Scene s = Level(tune: sc =>
			{
				sc.props.needKill.Add(new LevelKillUnitsProps { name = "spare", amount = 1, duck = new[] { sc.angryPrefab }, andDontKill = new[] { sc.duckPrefab } });
				sc.props.isQuestsComplete[2].startName = "spare";
			});
			ShootABird(s);
			// One kill of two: the kill quest shows 1 and is not done.
			Assert.Equal(1, s.quests[0].questValue);
			Assert.False(s.quests[0].isDone);
			Assert.True(s.quests[2].failState.activeSelf);       // a spared duck shot: the third quest turns red
			// The failed quest hides its counter.
			Assert.False(s.quests[2].count.gameObject.activeSelf);
			// The second kill reaches the goal of 2.
			Bird second = ShootABird(s);
			Assert.True(second == null);
			Assert.True(s.quests[0].isDone, s.quests[0].questValue.ToString());
			Assert.True(s.quests[0].okState.activeSelf);
			// The completion flags follow the quests: kill complete, spare not.
			Assert.True(s.props.isQuestsComplete[0].isComplete);
			Assert.False(s.props.isQuestsComplete[2].isComplete);
			NoExceptions();
		}

		/// <summary>Waits for the next angry duck and gives it its clip's attack event.</summary>
		static void Attack()
		{
			// Ducks already present, so the loop picks only a newly spawned one.
			List<GameObject> old = AngryDuplicator._angryDucksInGame.ToList();
			GameObject duck = null;
			// Waits at most 300 frames for it.
			for (int i = 0; i < 300 && duck == null; i++) { Host.Frame(); duck = AngryDuplicator._angryDucksInGame.FirstOrDefault(d => !old.Contains(d)); }
			// 0.3 s before the attack event is sent.
			Host.Run(0.3f);
			duck.SendMessage("OnWeaponStart");
		}

		[Fact]
		public void J12_AnAttackTakesALifeAShieldBlocksItAndTheLastLifeEndsTheLevel()
		{
			Config.SetItemInSlot(0, Config.ITEM_BONUS_SHIELD);
			// Angry ducks every 0.5 s and a single kill needed, so the first shot completes the
			// kill quest.
			Scene s = Level(tune: sc => { sc.props.angryInterval = 0.5f; sc.props.needKill[0].amount = 1; });
			ShootABird(s);                                     // the kill quest done
			Attack();
			// One attack takes one of three lives.
			Assert.Equal(2, TopPanel.foxLifes);

			// Activating the shield from slot 0 makes the next attack leave lives at 2.
			BonusTouch(s, 0);
			Attack();
			Assert.Equal(2, TopPanel.foxLifes);

			// Waiting 21 s, one past the shield's 20, ends the protection.
			Host.Run(s.shield.bonusActiveDuringSeconds + 1);
			Attack();
			Assert.Equal(1, TopPanel.foxLifes);
			Attack();
			Assert.Equal(0, TopPanel.foxLifes);
			// The last life pauses the game.
			Assert.True(GameFerma.isPaused);
			Assert.True(LevelComplite.TimeIsOut);              // lost, though a quest was done
			Assert.False(s.props.isQuestsComplete[0].isComplete);   // the lost level's quests stay undone
			// No high score is saved for the lost level.
			Assert.Equal(0, Config.getLevelHightScore2(LevelNum));
			NoExceptions();
		}

		[Fact]
		public void J13_PauseResumesFromTheMenuAndQuitsToTheMainMenu()
		{
			Scene s = Level();
			// A tap 20 px left of the screen's middle and 10 px below its top pauses the game.
			Touch(new Vector2(UnityEngine.Screen.width / 2 - 20, UnityEngine.Screen.height - 10), TouchPhase.Began);
			Assert.True(GameFerma.isPaused);
			// Pausing stops time with timeScale 0.
			Assert.Equal(0f, Time.timeScale);
			Assert.True(s.pauseMenu.activeSelf);

			// A frame first, then a click at the continue button's screen point and two frames for
			// it to act.
			Host.Frame();
			Host.Click(Camera.main.WorldToScreenPoint(s.continueBtn.transform.position));
			Host.RunFrames(2);
			Assert.False(GameFerma.isPaused);
			// Resuming brings timeScale back to 1 and hides the menu.
			Assert.Equal(1f, Time.timeScale);
			Assert.False(s.pauseMenu.activeSelf);

			// Pause again, then leave through the main menu button.
			Touch(new Vector2(UnityEngine.Screen.width / 2 - 20, UnityEngine.Screen.height - 10), TouchPhase.Began);
			Host.Frame();
			Host.Click(Camera.main.WorldToScreenPoint(s.mainMenuBtn.transform.position));
			// 1.5 s for the scene change to be requested.
			Host.Run(1.5f);
			Assert.Contains("SceneLoader", Host.ScenesAsked);
			Assert.Equal("MenusAll", SceneLoader.sceneNameToLoad);
			// The loader scene is asked for, MenusAll is its target and the main menu is the menu
			// scene to show.
			Assert.Equal(_MenuScenes.mainMenu, Config.CURRENT_MENU_SCENE);
			NoExceptions();
		}

		[Fact]
		public void TheInGameBriefingsShopButtonLeadsToTheShopAndNotTheMainMenu()
		{
			Level();
			// The briefing stays inactive, so none of its own updates run; its button handler is
			// invoked directly below.
			GameObject popup = new GameObject("LevelDescription");
			popup.SetActive(false);
			LevelDescriptionInGame briefing = popup.AddComponent<LevelDescriptionInGame>();
			// what PopUp.Update calls when the right-centre button is released
			typeof(LevelDescriptionInGame).GetMethod("RightCenterButtonClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(briefing, null);
			// 1.5 s for the scene change to be requested.
			Host.Run(1.5f);
			Assert.Contains("SceneLoader", Host.ScenesAsked);
			Assert.Equal("MenusAll", SceneLoader.sceneNameToLoad);
			Assert.Equal(_MenuScenes.shopMenu, Config.CURRENT_MENU_SCENE);
		}

		/// <summary>
		/// A level complete popup prefab with the fields of LevelComplite, CaptionTextController
		/// and LevelAwards filled; J14 plugs it in as levelCompletePrefab.
		/// </summary>
		static GameObject CompletePopup()
		{
			GameObject p = Prefab("LevelComplete", typeof(CaptionTextController), typeof(LevelComplite), typeof(LevelAwards));
			LevelComplite lc = p.GetComponent<LevelComplite>();
			lc.buttonTwitter = Placed(p, "tw", typeof(buttons3)).GetComponent<buttons3>();
			lc.buttonFaceBook = Placed(p, "fb", typeof(buttons3)).GetComponent<buttons3>();
			lc.buttonGranny = Placed(p, "granny", typeof(buttons3)).GetComponent<buttons3>();
			lc.nextButton = Placed(p, "next");
			exSprite next = lc.nextButton.AddComponent<exSprite>();
			next.atlas = Atlas("right", "replay");
			lc.leftCenter = Placed(p, "left"); lc.rightCenter = Placed(p, "right");
			lc.questImages = new GameObject[0]; lc.questText = new GameObject[0]; lc.star = new GameObject[0];
			CaptionTextController cap = p.GetComponent<CaptionTextController>();
			// One atlas serves all four caption sprites.
			exAtlas captions = Atlas("Green_3", "PopUp_LevelComplete1_en", "PopUp_LevelComplete2_en");
			cap.leftTextGo = Sprite(Placed(p, "capL"), "c"); cap.rightTextGo = Sprite(Placed(p, "capR"), "c");
			cap.leftDigGo = Sprite(Placed(p, "digL"), "c"); cap.rightDigGo = Sprite(Placed(p, "digR"), "c");
			cap.leftTextGo.atlas = cap.rightTextGo.atlas = cap.leftDigGo.atlas = cap.rightDigGo.atlas = captions;
			LevelAwards la = p.GetComponent<LevelAwards>();
			la.resourceMenu = Prefab("resourceMenu", typeof(ResourceMenu_Position));
			GameObject counters = Placed(la.resourceMenu, "counters");
			la.resourceMenu.GetComponent<ResourceMenu_Position>().CoinsContainerGO = Placed(counters, "coins");
			la.resourceMenu.GetComponent<ResourceMenu_Position>().StarContainerGO = Placed(counters, "stars");
			lc._prefab_RateApp = Prefab("rateApp");
			la.xmlLevelAwards_description = Data("Data/levelAwards.xml");
			// Three quest stars, each with a "StarGold" child.
			la.questsStars = Enumerable.Range(0, 3).Select(i => { GameObject st = Placed(p, "star" + i); Placed(st, "StarGold"); return st; }).ToArray();
			la.questTextComplete = Enumerable.Range(0, 3).Select(i => Placed(p, "done" + i)).ToArray();
			la.coinsTextGO = Placed(p, "coins", typeof(exSpriteFont), typeof(IncreaseNumerical));
			la.scoreTextGO = Placed(p, "score", typeof(exSpriteFont), typeof(IncreaseNumerical));
			la.levelScoreAwardsGO = Placed(p, "awards", typeof(exSpriteFont), typeof(IncreaseNumerical));
			la.needScoreToWinGO = Placed(p, "needScore", typeof(exSpriteFont));
			la.text1GO = Placed(p, "text1", typeof(exSpriteFont)); la.text2GO = Placed(p, "text2", typeof(exSpriteFont));
			la.borderGO = Placed(p, "border"); la.borderGO.AddComponent<exSprite>().atlas = Atlas("PopUp_Plashka_green");
			la.goldenBagGO = Placed(p, "bag"); la.grandMaHeadGO = Placed(p, "head");
			la.exSAGrannyHead = la.grandMaHeadGO.AddComponent<exSpriteAnimation>();
			return p;
		}

		[Fact]
		public void J14_AWonLevelSavesCoinsStarAndHighScoreAndOpensTheNextLevel()
		{
			// Coins start at 100 so the end-of-level award shows as a rise.
			Config.setFullCoinsCount(100);
			// A 4 s level that shows the completion popup at its end.
			Scene s = Level(seconds: 4, tune: sc => sc.main.GetComponent<PopupsInGame>().levelCompletePrefab = CompletePopup());
			ShootABird(s);
			// Two kills meet the kill goal of 2.
			ShootABird(s);
			// The next level is still locked before the level ends.
			Assert.False(Config.getLevelIsOpen(LevelNum + 1));
			// 8 s runs the 4 s level out.
			Host.Run(8f);

			Assert.True(GameFerma.isPaused);
			Assert.False(LevelComplite.TimeIsOut);
			// The play's score, 20, is also saved as the level's high score.
			Assert.Equal(20, Config.GetCurrentScorePlay());
			Assert.True(Config.GetCurrentQuestCompletePlay(0));        // the play's quest results, beside its score
			Assert.False(Config.GetCurrentQuestCompletePlay(2));
			Assert.Equal(20, Config.getLevelHightScore2(LevelNum));
			// Quests are numbered from 1 here: quest 1, the kill task, is done and quest 3, the
			// box task, is not.
			Assert.True(Config.getLevelSubQuestStatus(1, LevelNum));
			Assert.False(Config.getLevelSubQuestStatus(3, LevelNum));
			Assert.True(Config.getLevelIsOpen(LevelNum + 1));
			// Winning added coins to the 100 set at the start.
			Assert.True(Config.getFullCoinsCount() > 100);
			NoExceptions();
		}

		/// <summary>
		/// A tutorial prefab with a board, an arrow container and two texts.
		/// </summary>
		static GameObject TutorialPrefab()
		{
			GameObject p = Prefab("tutorial", typeof(Tutorial));
			Tutorial t = p.GetComponent<Tutorial>();
			t.board = Placed(p, "board");
			Placed(p, "arrowContainer");
			t.textObj = Placed(p, "text", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			t.text_tmp = Placed(p, "tmp", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			return p;
		}

		[Fact]
		public void J15_TheFirstTutorialHintIsShownOnceAndChainsToTheNext()
		{
			// The tutorial helper exists before the level, built inactive until its prefab and the
			// three hints 100, 101 and 102 are set.
			GameObject helper = new GameObject("tutorialHelper");
			helper.SetActive(false);
			TutorialHelper th = helper.AddComponent<TutorialHelper>();
			th.tutorial_prefab = TutorialPrefab();
			th.tutorialObjects = new[] { new TutorialObjectContent { num = 100 }, new TutorialObjectContent { num = 101 }, new TutorialObjectContent { num = 102 } };
			helper.SetActive(true);
			new GameObject("gunPointer");
			// Level 1 from tutorial step 0, so the hint chain starts.
			Scene s = Level(level: 1, tutorialStep: 0);

			// Within 1.2 s the first hint shows, is recorded as shown and pauses the game.
			Host.Run(1.2f);
			Assert.True(Config.IsTotorialWasShown(Config.TUTORIAL_RIFLE_OPEN_RACHET));
			Assert.True(Tutorial.isShowing);
			Assert.True(GameFerma.isPaused);
			// 0.7 s, then a click at (500, 300) dismisses the hint and resumes the game.
			Host.Run(0.7f);
			Host.Click(new Vector3(500, 300, 0));
			Host.Run(1f);
			Assert.False(GameFerma.isPaused);
			// 3.5 s later the next hint shows.
			Host.Run(3.5f);
			Assert.True(Config.IsTotorialWasShown(Config.TUTORIAL_RIFLE_LOOK_AT));
			Assert.True(Tutorial.isShowing);
			Assert.True(GunController._curentGun != null);      // the gun came with the chain

			Host.Run(0.7f);
			Host.Click(new Vector3(500, 300, 0));
			// After the second hint is dismissed, the third follows within 4 s.
			Host.Run(4f);
			Assert.True(Config.IsTotorialWasShown(Config.TUTORIAL_RIFLE_SHOT));
			Host.Run(0.7f);
			Host.Click(new Vector3(500, 300, 0));
			Host.Run(1f);
			Assert.True(ShootABird(s) == null);                 // hint 102's shot: the duck falls, no bonus set up yet
			// A hint already shown is not shown again: ShowTutorial returns false.
			Assert.False(th.ShowTutorial(Config.TUTORIAL_RIFLE_OPEN_RACHET));
			NoExceptions();
		}
	}
}
