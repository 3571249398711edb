/*
 * Tests that walk the player between scenes: the main menu to the trophy room and back, the
 * loading screen into a level, the expansion-file wait before the first scene, and the sign-in at
 * start. Each scene is built by a builder method that LoadScene runs from the host's scene-loaded
 * hook, so the objects appear when the engine loads that name, as a scene file would give them.
 * Input is fed through Host (touches, keys, frames, run time), and each test then checks the
 * scenes asked for, the loader's target name, Config and the host log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class NavigationTests : World
	{
		// ---- set-up a scene would give ----

		/// <summary>A template outside the scene, as a prefab is: one object a name in a test, however often asked.</summary>
		new static GameObject Prefab(string name, params Type[] comps)
		{
			// Hides World's Prefab: the template is loaded by name from the t1-prefabs resources,
			// not made in the scene, and every type in comps is added to it on each call.
			GameObject p = (GameObject)Resources.Load("t1-prefabs/" + name);
			foreach (Type c in comps) p.AddComponent(c);
			return p;
		}

		static GameObject BlackLayers() { return Prefab("BlackLayers", typeof(Animation)); }

		/// <summary>Touch down on the object's place on screen, lift the next frame.</summary>
		static void Tap(GameObject target)
		{
			// Both touches use the object's screen point, so the tap lands on its collider
			// whatever camera is current.
			Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
			Host.SetTouches(new Touch(new Vector2(p.x, p.y), TouchPhase.Began));
			// Began and Ended go in separate frames, so the button sees a press and then a
			// release; in one frame it would see only the last phase.
			Host.Frame();
			Host.SetTouches(new Touch(new Vector2(p.x, p.y), TouchPhase.Ended));
			Host.Frame();
		}

		// ---- J2 ----

		static buttons_prefab MenuButton(GameObject parent, string name, _ButtonTypes type, float x)
		{
			// Each button gets an 80 by 80 box collider and collider touch testing, so a tap at
			// its screen point is what presses it.
			GameObject b = Placed(parent, name, typeof(BoxCollider), typeof(buttons_prefab));
			b.transform.localPosition = new Vector3(x, 0, 0);
			b.GetComponent<BoxCollider>().size = new Vector3(80, 80, 1);
			buttons_prefab button = b.GetComponent<buttons_prefab>();
			button.buttonType = type;
			button.useTouchBy = touchType.touchTestBy_collider;
			return button;
		}

		static MenuAll_cameraScript MenusAllScene()
		{
			GameObject bg = Prefab("BackGround", typeof(BackGrounds_script));
			foreach (string n in new[] { "SpriteRoads", "SpriteField", "SpriteGrass", "Duck", "Ray" }) Placed(bg, n);
			Placed(bg, "Sky", typeof(BackGroundsClouds_script)).GetComponent<BackGroundsClouds_script>()._goSky = new GameObject[0];
			GameObject fox = Placed(bg, "SpriteFox");
			Placed(fox, "SpriteFoxEyesTwink");
			Placed(fox, "SpriteLegAnim");
			foreach (string h in new[] { "Help1", "Help2" })
			{
				GameObject help = Placed(fox, h);
				Placed(help, "HelpArrow");
				Placed(help, "HelpString");
			}

			GameObject main = Prefab("MainMenu", typeof(mainmenu_camScript));
			string[] names = { "Campain", "Settings", "Video", "Shop", "Trophy" };
			_ButtonTypes[] types = { _ButtonTypes.buttonCampain, _ButtonTypes.buttonSettings, _ButtonTypes.buttonVideo, _ButtonTypes.buttonShop, _ButtonTypes.buttonTrophy };
			// The five containers sit 200 apart from -400, at x = -400, -200, 0, 200 and 400 for
			// Campain, Settings, Video, Shop and Trophy, so each tap hits one button only.
			for (int i = 0; i < names.Length; i++)
			{
				GameObject container = Placed(main, "Container_Button" + names[i]);
				container.transform.localPosition = new Vector3(-400 + 200 * i, -100, 0);
				MenuButton(container, "button_" + names[i].ToLowerInvariant(), types[i], 0);
			}
			mainmenu_camScript menu = main.GetComponent<mainmenu_camScript>();
			GameObject social = Placed(main, "SocialBoards");
			menu.SocialBoardsContainer = social;
			menu.buttonFB = MenuButton(social, "button_fb", _ButtonTypes.buttonFB, -100);
			menu.buttonTW = MenuButton(social, "button_tw", _ButtonTypes.buttonTW, 0);
			menu.buttonGC = MenuButton(social, "button_gc", _ButtonTypes.buttonGC, 100);
			// Only the Facebook and Twitter buttons get startJumper here; the third social button
			// goes without it.
			foreach (buttons_prefab b in new[] { menu.buttonFB, menu.buttonTW })
				b.gameObject.AddComponent<startJumper>();

			GameObject resources = Prefab("ResourceMenu", typeof(ResourceMenu_Position));
			ResourceMenu_Position position = resources.GetComponent<ResourceMenu_Position>();
			position.CoinsContainerGO = Placed(resources, "Coins");
			position.StarContainerGO = Placed(resources, "Stars");

			// The camera at z -10 holds references to the four templates; the menu script builds
			// its scene objects from these references.
			MenuAll_cameraScript script = MainCamera(-10).AddComponent<MenuAll_cameraScript>();
			script._prefab_BackGround = bg;
			script._prefab_MainMenu = main;
			script._prefab_BlackLayers = BlackLayers();
			script._prefab_ResourceMenu = resources;
			return script;
		}

		/// <summary>Loads the scene through the engine, building its objects as the scene file would.</summary>
		static T LoadScene<T>(string name, Func<T> build)
		{
			T built = default(T);
			// The hook builds only when the loaded name matches, so a load of any other scene
			// leaves built at its default; a test that asks for a name the engine never loads gets
			// null back.
			Host.SceneLoaded = n => { if (n == name) built = build(); };
			try
			{
				Application.LoadLevel(name);
				Host.Frame();
			}
			finally { Host.SceneLoaded = null; }
			return built;
		}

		static GrannyMenu_SceneScript GrannyRoomScene()
		{
			MainCamera(-10);
			// The back button is a plain object with a default box collider; Escape is what the
			// test uses to leave the room.
			GameObject back = new GameObject("button_back");
			back.AddComponent<BoxCollider>();
			back.AddComponent<startJumper>();
			GrannyMenu_SceneScript script = new GameObject("scene").AddComponent<GrannyMenu_SceneScript>();
			script.backButtons = back.AddComponent<buttons_prefab>();
			script._prefab_BlackLayers = BlackLayers();
			return script;
		}

		[Fact]
		public void J2_TrophyLeadsToTheGrannyRoomAndEscThereBackToTheMainMenu()
		{
			Music();
			Config.CURRENT_MENU_SCENE = _MenuScenes.mainMenu;
			// The menu scene is entered with CURRENT_MENU_SCENE set to the main menu, so the main
			// menu is the part that is shown.
			MenuAll_cameraScript menus = LoadScene("MenusAll", MenusAllScene);
			Host.Run(2.5f);                                   // the main menu is built and its buttons slide in
			Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
			Assert.False(menus.GetisChangeScene());
			menus.ForvardBreifingMenuShow();                  // a replay button here, with level 2 still closed: no briefing
			Assert.False(menus.GetisChangeScene());           // and the menus stay free to move
			Host.PressKey(KeyCode.Escape);                    // the exit dialog; the player answers No
			Host.RunFrames(3);
			Assert.Contains("ShowSelectDialog Exit: Are you sure you want to exit?", Host.Log);
			Assert.False(Host.QuitAsked);
			DialogManager.answer = true;                      // Yes: the app is asked to quit (the stand-in only records it)
			Host.PressKey(KeyCode.Escape);
			Host.RunFrames(3);
			Assert.True(Host.QuitAsked);

			// Trophy goes through the loader scene: the room's own name is only stored in
			// SceneLoader.sceneNameToLoad for the loader to open.
			Tap(GameObject.Find("button_trophy"));
			Host.Run(3f);                                     // hide, fade in, then the room's own scene through the loader
			Assert.Equal("SceneLoader", Host.ScenesAsked.Last());
			Assert.Equal("granny_room", SceneLoader.sceneNameToLoad);

			// The room is loaded with the shop set as current, so the check after Escape shows
			// that going back resets the current menu to the main menu.
			Config.CURRENT_MENU_SCENE = _MenuScenes.shopMenu;
			LoadScene("granny_room", GrannyRoomScene);
			Host.Run(1f);
			Host.PressKey(KeyCode.Escape);
			Host.Run(1f);
			Assert.Equal("SceneLoader", Host.ScenesAsked.Last());
			Assert.Equal("MenusAll", SceneLoader.sceneNameToLoad);
			Assert.Equal(_MenuScenes.mainMenu, Config.CURRENT_MENU_SCENE);

			// The list is cleared so the settings check counts only the scene asked for by its own
			// Escape.
			Host.ScenesAsked.Clear();
			SettingsTests.SettingsScene();                    // the settings scene: Esc there goes back too
			Host.PressKey(KeyCode.Escape);
			Host.Run(1f);
			Assert.Equal(new[] { "SceneLoader" }, Host.ScenesAsked);
			NoExceptions(errors: true);
		}

		// ---- J4 ----

		static SceneLoader LoaderScene()
		{
			MainCamera(-10);
			GameObject go = new GameObject("SceneLoader");
			go.SetActive(false);                              // the scene's fields are there before Awake
			SceneLoader loader = go.AddComponent<SceneLoader>();
			loader.ClipingObj = new GameObject("clip");
			loader._prefab_BlackLayers = BlackLayers();
			loader.text = new GameObject("text").AddComponent<exSpriteFont>();
			loader.textTMP = new GameObject("textTMP").AddComponent<exSpriteFont>();
			loader.helperGO = new GameObject("helper");
			loader.loadingHelpGeneral = new[] { Hint(1) };
			loader.loadingHelpFarm = new[] { Hint(3) };
			loader.loadingHelpWinter = new[] { Hint(15) };
			loader.loadingHelpSpace = new[] { Hint(16) };
			// One array is shared by the three farm sub-locations, and likewise for winter and
			// space below, so each sub-location gives its location's one hint.
			loader.loadingHelpFarm_Field = loader.loadingHelpFarm_Honey = loader.loadingHelpFarm_Musor = new[] { Hint(14) };
			loader.loadingHelpWinter_SnowGun = loader.loadingHelpWinter_Eti = loader.loadingHelpWinter_Gift = new[] { Hint(15) };
			loader.loadingHelpSpace_CosmoGun = loader.loadingHelpSpace_Worms = loader.loadingHelpSpace_Professor = new[] { Hint(16) };
			go.SetActive(true);
			return loader;
		}

		static LoadingHelperProperty Hint(int num) { return new LoadingHelperProperty { name = "hint" + num, num = num }; }

		[Fact]
		public void J4_TheLoadingScreenShowsAHintThenOpensTheTargetScene()
		{
			Music();
			// With level 3 and the farm level as target, the loader picks from the general list
			// (hint 1) or the farm list (hint 3), which is why either text is accepted.
			Config.setCurrenLevel(3);
			SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM;
			SceneLoader loader = LoadScene("SceneLoader", LoaderScene);
			Host.Frame();
			// Line breaks are removed before comparing, since the shown text may wrap where the
			// localized string does not.
			string hint = loader.text.text.Replace("\n", "");
			Assert.True(loader.helperGO.activeSelf);
			Assert.Contains(hint.Trim(), new[] { Localization.GetText("TUTORIAL_LOADING_01"), Localization.GetText("TUTORIAL_LOADING_03") });

			Host.Run(3f);
			Assert.Equal("Level_Ferma", Application.loadedLevelName);
			// The loader clears the target name once it has opened the scene, so a stale target
			// cannot be opened twice.
			Assert.Null(SceneLoader.sceneNameToLoad);
			NoExceptions(errors: true);
		}

		// ---- J41 ----

		[Fact]
		public void J41_TheDownloaderWaitsForTheMainExpansionFileThenOpensTheFirstScene()
		{
			var names = Host.SceneNames;
			// Only the downloader and Boot are known scenes here; the old list is put back in
			// finally so other tests see the usual scenes.
			Host.SceneNames = new System.Collections.Generic.List<string> { "ExpansionDownloader", "Boot" };
			try
			{
				new GameObject("downloader").AddComponent<ExpansionDownloader>();
				Host.Run(2f);
				Assert.Empty(Host.ScenesAsked);                   // no file yet: it keeps polling

				string dir = GooglePlayDownloader.GetExpansionFilePath();
				Directory.CreateDirectory(dir);
				// The main expansion file name is built from the app's bundle id; an empty file is
				// enough, since the downloader only waits for it to be there.
				File.WriteAllText(Path.Combine(dir, "main.1." + AppVersion.BundleId() + ".obb"), "");
				Host.Run(1f);
				Assert.Equal(new[] { "Boot" }, Host.ScenesAsked);
				Assert.Equal("Boot", Application.loadedLevelName);

				// After the reset a new downloader must open Boot within a single frame, with no
				// polling delay, when the file is already present.
				Host.Reset();                                     // a later start finds the file at once
				new GameObject("downloader").AddComponent<ExpansionDownloader>();
				Host.Frame();
				Assert.Equal(new[] { "Boot" }, Host.ScenesAsked);
				NoExceptions(errors: true);
			}
			finally { Host.SceneNames = names; }
		}

		// ---- J42 ----

		[Fact]
		public void J42_TheGameCentreSignInIsAskedAndItsFailureLogged()
		{
			new GameObject("GameCenter").AddComponent<GameCenter>();
			// One frame is enough for the sign-in to be asked and its failure to reach the log.
			Host.Frame();
			Assert.Contains("Authentication failed", Host.Log);
			NoExceptions(errors: true);
		}
	}
}
