/*
 * Tests of the settings screen and of the level's joystick controls. SettingsScene builds the
 * settings camera with its buttons placed at fixed world points, and ClickOn clicks the screen
 * point of a button and runs two frames so the click is handled. Each test changes a setting
 * through that screen, then checks Config, PlayerPrefs and what the screen shows; the reset test
 * also restarts the game with ResetStatics and Host.Reset to see what was saved. The joystick test
 * builds the level camera and top panel instead and drives it with mouse drags, measuring how far
 * the gun sight moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SettingsTests : World
	{
		// ---- shared set-up: the settings scene's objects as the scene would give them ----

		static GameObject Child(string name, Transform parent, float x, float y, params Type[] components)
		{
			// The world position is set after parenting, so x and y are absolute and do not depend
			// on the parent's place.
			GameObject go = Make(name, components);
			go.transform.parent = parent;
			go.transform.position = new Vector3(x, y, 0);
			return go;
		}

		static GameObject Sprite(string name, Transform parent, float x, float y, exAtlas atlas = null)
		{
			GameObject go = Child(name, parent, x, y, typeof(exSprite));
			exSprite s = go.GetComponent<exSprite>();
			// The 80 by 80 size is what a click on the button's centre has to land inside.
			s.width = 80;
			s.height = 80;
			s.atlas = atlas;
			return go;
		}

		// The orthographic main camera sits at the origin: a world point maps to the screen centre plus itself.
		static Vector3 ScreenOf(GameObject go)
		{
			// Example: with an 800 by 600 screen, a button at (0, 200) is clicked at (400, 500).
			return new Vector3(go.transform.position.x + Host.ScreenWidth / 2f, go.transform.position.y + Host.ScreenHeight / 2f, 0);
		}

		static void ClickOn(GameObject go)
		{
			Host.Click(ScreenOf(go));
			// Two frames let the click be both seen and acted on before the test checks the
			// result.
			Host.RunFrames(2);
		}

		/// <summary>
		/// The order here is the order the language button steps through, so one click from en
		/// gives ru; the same codes name the language icons in the atlas.
		/// </summary>
		static readonly string[] Langs = { "en", "ru", "ua", "fr", "de", "sp" };

		/// <summary>The settings scene: the camera carrying Settings_cameraScript and its buttons as children.</summary>
		internal static Settings_cameraScript SettingsScene(GameObject aboutMenuPrefab = null)
		{
			Music();
			GameObject cam = MainCamera();
			Settings_cameraScript settings = cam.AddComponent<Settings_cameraScript>();
			// The atlas holds one icon for each language plus the two reset button pictures, so
			// the language and reset sprites can switch their pictures by element name.
			exAtlas atlas = Atlas(80, Langs.Select(l => "SettingsMenu_Ico-" + l).Concat(new[] { "SettingsMenu_ButReset", "SettingsMenu_ButResetFull" }).ToArray());

			GameObject lang = Sprite("SpriteButtonLanguages", cam.transform, 0, 200);
			Sprite("SpriteObject", lang.transform, 0, 200, atlas);
			GameObject sound = Sprite("SpriteButtonSound", cam.transform, 0, 100);
			Sprite("SpriteObject", sound.transform, 0, 100);
			GameObject authors = Sprite("SpriteButtonAutors", cam.transform, 0, 0);
			GameObject reset = Sprite("SpriteButtonReset", cam.transform, 0, -100, atlas);
			// The yes and no texts start hidden; the reset button shows them once it asks for
			// confirmation.
			Child("Text_No", reset.transform, -40, -100).SetActive(false);
			Child("Text_Yes", reset.transform, 40, -100).SetActive(false);
			// This child's 100 by 80 collider, right of the reset button, is the area the reset
			// test clicks to confirm.
			Child("GameObject", reset.transform, 200, -100, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(100, 80, 1);
			GameObject restore = Sprite("SpriteButtonRestorePurcases", cam.transform, 300, -250);
			GameObject controls = Sprite("SpriteButtonControls", cam.transform, 0, -200);
			GameObject back = Child("buttonBack", cam.transform, -450, -250, typeof(buttons_prefab));
			Child("buttonShop", cam.transform, 450, -250);
			// The order of this array is the order the settings script is given its buttons in;
			// the shop button is placed but not listed.
			settings.buttons = new[] { lang, sound, authors, reset, restore, controls };
			settings.aboutMenuPrefab = aboutMenuPrefab;
			settings.BackButton = back.GetComponent<buttons_prefab>();
			// Two frames let Awake and Start run, so the buttons are set up before any click.
			Host.RunFrames(2);
			return settings;
		}

		static GameObject Button(Settings_cameraScript s, string name)
		{
			// FindChild looks at direct children only, so this finds the buttons placed right
			// under the camera.
			return s.transform.FindChild(name).gameObject;
		}

		// ---- one test a job ----

		[Fact]
		public void J35_LanguageButtonStepsToTheNextLanguageAndRelabelsTheScreen()
		{
			// The label exists before the settings scene is built, so it shows the English text
			// first and must be relabeled when the language changes.
			GameObject label = Make("label", typeof(exSpriteFont), typeof(buttonLang));
			label.GetComponent<buttonLang>().KEY = Localization.COINS;
			Settings_cameraScript settings = SettingsScene();
			Assert.Equal("coins", label.GetComponent<exSpriteFont>().text);

			ClickOn(Button(settings, "SpriteButtonLanguages"));

			Assert.Equal("ru", PlayerPrefs.GetString("CurrentLang", ""));
			Assert.Equal("ru", Config.getCurrentLang());
			Assert.Equal("монет", label.GetComponent<exSpriteFont>().text);
			exSprite icon = Button(settings, "SpriteButtonLanguages").transform.FindChild("SpriteObject").GetComponent<exSprite>();
			// The icon's index must point at the ru element of the language atlas, so the button
			// shows the new language's flag.
			Assert.Equal("SettingsMenu_Ico-ru", icon.atlas.elements[icon.index].name);

			// a sprite with langHelper started after the switch shows the new language's picture
			GameObject picture = Make("picture", typeof(exSprite), typeof(langHelper));
			picture.GetComponent<exSprite>().atlas = Atlas(80, "Title_en", "Title_ru");
			picture.GetComponent<langHelper>().spriteName = "Title";
			Host.Frame();
			// Index 1 is Title_ru: the helper adds the current language to spriteName and picks
			// that element.
			Assert.Equal(1, picture.GetComponent<exSprite>().index);
			NoExceptions();
		}

		[Fact]
		public void J36_SoundButtonStopsTheMusicAndStartsItAgain()
		{
			Settings_cameraScript settings = SettingsScene();
			bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.mainMenu);
			AudioSource music = bgMusicController.instance.GetComponent<AudioSource>();
			GameObject sound = Button(settings, "SpriteButtonSound");
			GameObject cross = sound.transform.FindChild("SpriteObject").gameObject;
			Assert.True(music.isPlaying);
			Assert.False(cross.activeSelf);

			ClickOn(sound);
			Host.Run(1.5f);
			Assert.False(Config.soundsIsOn);
			// The default of -1 tells a missing key apart from a saved 0, so this proves the off
			// state was written.
			Assert.Equal(0, PlayerPrefs.GetInt("soundsIsOn", -1));
			Assert.False(music.isPlaying);
			Assert.True(cross.activeSelf);

			ClickOn(sound);
			Host.Run(1.5f);
			Assert.True(Config.soundsIsOn);
			Assert.True(music.isPlaying);
			// After turning sound back on the main menu theme is the clip again, not only some
			// music playing.
			Assert.Same(bgMusicController.instance.mainMenuBGtheme, music.clip);
			Assert.False(cross.activeSelf);
			NoExceptions();
		}

		[Fact]
		public void J37_ResetConfirmedWipesProgressAndQuestsAfterANewStart()
		{
			// a previous run: coins, a bought weapon, teleports played, awards taken
			Config.setFullCoinsCount(500);
			Config.SetWeaponStatus(Config.ITEM_WEAPON_SHOTGUN, WEAPON_STATUS.BUY);
			Config.teleportPlayCountWinter += 2;
			Config.globalQuestsAwardsCount += 1;
			Config.AwardsFB = Config.AwardsFB + 1;
			Config.SetLevelUpdate(Config.ITEM_WEAPON_SHOTGUN, 2);
			Config.setLevelHightScore(3, 2, 900);                     // a best score of location 2
			// The first start of this test counts as run 1; ResetStatics with Host.Reset then acts
			// as a restart, which counts run 2.
			Assert.Equal(1, Config.runCount);
			ResetStatics();
			Host.Reset();
			Assert.Equal(2, Config.runCount);                          // this start, counted by the boot

			globalQuests quests = Make("globalQuests", typeof(globalQuests)).GetComponent<globalQuests>();
			WeaponRepear_controller repair = Make("weapons", typeof(WeaponRepear_controller)).GetComponent<WeaponRepear_controller>();
			repair.xmlFileitemDescription = Data("Data/itemDescription.xml");
			Settings_cameraScript settings = SettingsScene();
			// Setting CurWeapon makes the repair controller read the shotgun's saved upgrade
			// level, which the reset must bring back to 0.
			repair.CurWeapon = Config.ITEM_WEAPON_SHOTGUN;             // the shop has read the shotgun's upgrade
			Assert.Equal(2, repair.CurLevelUpdate);
			quests.GetGlobalQuest(1).IncreaseItemsCount(5);
			// The quest progress is saved, so the check after the next start shows that reset also
			// wiped the stored quests.
			quests.SaveStorage();

			GameObject reset = Button(settings, "SpriteButtonReset");
			// The first click only asks: the yes text appears and nothing is wiped yet.
			ClickOn(reset);                                            // the long button: "really?"
			Assert.True(reset.transform.FindChild("Text_Yes").gameObject.activeSelf);
			ClickOn(reset.transform.FindChild("GameObject").gameObject);   // yes
			Assert.False(reset.transform.FindChild("Text_Yes").gameObject.activeSelf);
			Assert.Equal(0, repair.CurLevelUpdate);
			NoExceptions();

			// After this restart every value reads back from storage, so the checks below test
			// what reset saved, not only what it changed in memory.
			ResetStatics();                                            // the next start reads what was saved
			Host.Reset();
			Assert.Equal(0, Config.getFullCoinsCount());
			Assert.Equal(WEAPON_STATUS.LOCKED, Config.GetWeaponStatus(Config.ITEM_WEAPON_SHOTGUN));
			Assert.Equal(0, Config.teleportPlayCountWinter);
			Assert.Equal(0, Config.globalQuestsAwardsCount);
			Assert.Equal(0, Config.AwardsFB);
			Assert.Equal(0, Config.getLevelHightScore(3, 2));
			// The run count is wiped too, so the restart after the reset counts as the first run
			// again.
			Assert.Equal(1, Config.runCount);
			Assert.Equal(Config.CONTROLS_GYRO, Config.GetGameControls());
			Assert.Equal(Config.ITEM_WEAPON_ROGATKA, PlayerPrefs.GetString("WeaponInSlot_0", ""));
			quests = Make("globalQuests", typeof(globalQuests)).GetComponent<globalQuests>();
			Host.Frame();
			Assert.Equal(0, quests.GetGlobalQuest(1).itemCount);
		}

		static buttons2 PrefabButton(GameObject menu, string name, float x)
		{
			// Each menu button is a template with an 80 by 80 collider, placed on the menu's row
			// at x so the clicks below hit one button each.
			GameObject b = Prefab(name, typeof(BoxCollider), typeof(buttons2));
			b.transform.parent = menu.transform;
			b.transform.localPosition = new Vector3(x, 0, 0);
			b.GetComponent<BoxCollider>().size = new Vector3(80, 80, 1);
			return b.GetComponent<buttons2>();
		}

		[Fact]
		public void J38_AboutMenuOpensTheLegalPagesInTheLanguageAndScrollsTheCredits()
		{
			// Spanish is chosen so the legal links must carry the es language code.
			Config.setCurrentLang("sp");
			GameObject legal = Prefab("legalMenu", typeof(SettingsMenuEULA));
			SettingsMenuEULA menu = legal.GetComponent<SettingsMenuEULA>();
			menu.AboutPrefab = Prefab("credits", typeof(AboutUsController));
			menu.ButtonEULA = PrefabButton(legal, "ButtonEULA", -300);
			menu.ButtonPriv = PrefabButton(legal, "ButtonPriv", -100);
			menu.ButtonTOS = PrefabButton(legal, "ButtonTOS", 100);
			menu.ButtonAuthors = PrefabButton(legal, "ButtonAuthors", 300);
			menu.buttons = new[] { menu.ButtonEULA.gameObject, menu.ButtonPriv.gameObject, menu.ButtonTOS.gameObject, menu.ButtonAuthors.gameObject };
			// The legal menu is passed as the about-menu template, so the authors button of the
			// settings screen opens it.
			Settings_cameraScript settings = SettingsScene(legal);

			ClickOn(Button(settings, "SpriteButtonAutors"));
			Host.Run(1f);
			SettingsMenuEULA shown = (SettingsMenuEULA)UnityEngine.Object.FindObjectOfType(typeof(SettingsMenuEULA));
			Assert.NotNull(shown);
			// Only the three legal buttons are clicked here; each must open its page, in this
			// order, as the log check requires.
			foreach (string b in new[] { "ButtonEULA", "ButtonPriv", "ButtonTOS" })
				ClickOn(shown.transform.FindChild(b).gameObject);
			Assert.Equal(new[] {
				"OpenURL: http://legal.example/legalapp/mobileeula/US/es/OTHER/",
				"OpenURL: http://legal.example/legalapp/WEBPRIVACY/US/es/PC/",
				"OpenURL: http://legal.example/legalapp/WEBTERMS/US/es/PC/" }, Host.Log.Where(l => l.StartsWith("OpenURL")));

			ClickOn(shown.transform.FindChild("ButtonAuthors").gameObject);
			Host.Run(1.2f);
			AboutUsController credits = (AboutUsController)UnityEngine.Object.FindObjectOfType(typeof(AboutUsController));
			Assert.NotNull(credits);
			float y = credits.transform.position.y;
			Host.RunFrames(3);
			// Three frames are enough for the credits to move up from where they were.
			Assert.True(credits.transform.position.y > y);          // the credits scroll up

			// The back action is called directly; it must remove the legal submenu and the credits
			// it opened.
			settings.BackButton.Action();                            // back: the submenu and the credits go
			Host.Run(1.5f);
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(SettingsMenuEULA)));
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(AboutUsController)));
			NoExceptions();
		}

		// ---- J39: the level's controls ----

		static TopPanelAdditionalControls PanelControl(string name, Transform panel)
		{
			GameObject go = Child(name, panel, 0, 300, typeof(TopPanelAdditionalControls));
			TopPanelAdditionalControls c = go.GetComponent<TopPanelAdditionalControls>();
			// The lowest level is 1, and the three items show the level as a count of active
			// items: level 2 shows two of them.
			c.minValue = 1;
			c.keyName = "TOPPANEL_JOY_TEXT";
			c.items = Enumerable.Range(0, 3).Select(i => Child(name + "_item" + i, go.transform, 0, 300)).ToArray();
			// Controls start inactive; the top panel decides which of them to show.
			go.SetActive(false);
			return c;
		}

		/// <summary>The level's camera with the touch controller, the gun's sight container, the parallax, the joystick and the top panel.</summary>
		static TouchScreenController LevelControls()
		{
			// the world's measures as GameFerma takes them from the level's borders and the screen
			GameFerma.SIZE_K = Host.ScreenHeight / Config.HEIGHT;
			// The 3d camera width keeps the screen's aspect at the configured height: for an 800
			// by 600 screen it is 4/3 of Config.HEIGHT.
			GameFerma.cameraWight3d = (float)Host.ScreenWidth / Host.ScreenHeight * Config.HEIGHT;
			GameFerma.WORLD_WIDTH_3D = 3000;
			GameFerma.TOP_OF_WORLD = 1000;
			GameFerma.BOTTOM_OF_WORLD = -1000;

			GameObject panel = new GameObject("TopPanel");
			// The panel and the camera stay inactive while they are wired, so their scripts wake
			// up with every field already set.
			panel.SetActive(false);
			TopPanel top = panel.AddComponent<TopPanel>();
			top.miniMapIndicator = Sprite("miniMapIndicator", panel.transform, 0, 300);
			top.panelElements = Sprite("panelElements", panel.transform, 0, 300, Atlas(80, "top-panel_with-controls"));
			top.lifeHeards = Enumerable.Range(0, Config.MAX_FOX_LIFES).Select(i => Sprite("heart" + i, panel.transform, 0, 300).GetComponent<exSprite>()).ToArray();
			TopPanelAdditionalControls left = PanelControl("leftControl", panel.transform);
			TopPanelAdditionalControls right = PanelControl("rightControl", panel.transform);
			TopPanelAdditionalControls exchange = PanelControl("exchangeControl", panel.transform);
			top.additonalContols = new[] { left.gameObject, right.gameObject, exchange.gameObject };

			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.SetActive(false);
			cam.AddComponent<Camera>();
			GunController gun = cam.AddComponent<GunController>();
			gun.gunsPropsList = new List<GunProperties>();
			gun.rearConteiner = new GameObject("rearConteiner");
			cam.AddComponent<Paralax>().paralaxObjects = new ParalaxObjProperty[0];
			TouchScreenController touch = cam.AddComponent<TouchScreenController>();
			GameObject joy = Make("joystick", typeof(Joystick));
			Joystick joystick = joy.GetComponent<Joystick>();
			joystick.MAX_RADIUS = 50;
			joystick.bg = Child("bg", joy.transform, 0, 0).transform;
			joystick.center = Child("center", joy.transform, 0, 0).transform;
			touch.joystick = joystick;
			touch.leftPanelButton = left;
			touch.rightPanelButton = right;
			touch.excahgeButton = exchange;
			// The camera is activated before the panel, and one frame runs before init, so the
			// touch controller has started before it is initialised.
			cam.SetActive(true);
			panel.SetActive(true);
			Host.Frame();
			touch.init();                                    // as GameFerma does when the level starts
			Host.Frame();
			return touch;
		}

		// Presses at the screen point, drags dx pixels, releases; gives how far the sight moved.
		static float Drag(TouchScreenController touch, Vector3 at, float dx)
		{
			// The sight is the gun's rear container; its x movement is the measure of how far a
			// drag moves the aim.
			Transform sight = touch.GetComponent<GunController>().rearConteiner.transform;
			Host.MousePosition = at;
			Host.MouseDown(0);
			Host.Frame();
			// The start point is read after the press frame and the move is taken before release,
			// so only the drag frame is measured.
			float x = sight.position.x;
			Host.MousePosition = at + new Vector3(dx, 0, 0);
			Host.Frame();
			float moved = sight.position.x - x;
			Host.MouseUp(0);
			Host.Frame();
			return moved;
		}

		[Fact]
		public void J39_TopPanelButtonStepsTheJoystickSensitivityAndTheSightFollowsIt()
		{
			// Desktop makes the controller read the mouse rather than touches; Handheld is
			// restored in finally so later tests see the usual device.
			Host.DeviceType = DeviceType.Desktop;
			try
			{
				Config.SetGameControlsSensitivity(Config.CONTROLS_JOYSTICK, 2);
				TouchScreenController touch = LevelControls();
				TopPanelAdditionalControls shown = touch.excahgeButton;
				Assert.Equal(new[] { true, true, false }, shown.items.Select(i => i.activeSelf));
				Vector3 middle = new Vector3(600, 300, 0);
				float atTwo = Drag(touch, middle, 5);
				Assert.True(touch.joystick.bg.gameObject.activeSelf);              // the joystick shows where the press began
				// The knob moves by the drag, 5 pixels right of where the press began.
				Assert.Equal(new Vector3(5, 0, 0), touch.joystick.center.localPosition);

				// the left button of the top panel: one level up
				float y = Host.ScreenHeight - 60, x = Host.ScreenWidth / 2f - 300 - 60;
				Drag(touch, new Vector3(x, y, 0), 0);
				Assert.Equal(3, Config.GetGameControlsSensitivity(Config.CONTROLS_JOYSTICK));
				Assert.Equal(new[] { true, true, true }, shown.items.Select(i => i.activeSelf));
				// Level 3 against level 2 moves the sight 3/2 as far for the same 5 pixel drag;
				// the check allows a difference in the second decimal.
				Assert.Equal(atTwo * 3 / 2, Drag(touch, middle, 5), 2);            // the sight moves faster

				Drag(touch, new Vector3(x, y, 0), 0);                             // past the last level: back to the first
				Assert.Equal(1, Config.GetGameControlsSensitivity(Config.CONTROLS_JOYSTICK));
				Assert.Equal(new[] { true, false, false }, shown.items.Select(i => i.activeSelf));
				// Level 1 moves the sight half as far as level 2.
				Assert.Equal(atTwo / 2, Drag(touch, middle, 5), 2);
				// An 80 pixel drag left is more than MAX_RADIUS of 50, so the knob is held at -50.
				Drag(touch, middle, -80);
				Assert.Equal(-50f, touch.joystick.center.localPosition.x, 2);   // the knob stops at the rim
				NoExceptions();
			}
			finally { Host.DeviceType = DeviceType.Handheld; }
		}
	}
}
