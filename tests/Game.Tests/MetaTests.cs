/*
 * Scenario tests for the meta screens: selling trophies, connecting a social account from the
 * settings, the rate-the-app prompt, and buying and playing videos. Each test builds its scene by
 * hand, with helpers that make the objects, prefabs and named child parts the scripts look up, and
 * wires their fields as a scene would. It then drives the scene through Host clicks, frames and
 * timed runs, and checks Config state, label texts and which popups are left. Popups are found
 * with FindObjectOfType, and a slide in or out is waited for with a short Host.Run before the next
 * step. Every test checks that the log has no exception lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MetaTests : World
	{
		// ---- shared set-up: objects as the scenes and prefabs would give them ----

		static GameObject letterPrefab;

		/// <summary>
		/// The letter prefab is made on the first call only, kept in a static field and reused for
		/// every later label.
		/// </summary>
		static MapString Label(string name, GameObject parent)
		{
			if (letterPrefab == null)
			{
				letterPrefab = Prefab("letter", typeof(MeshRenderer), typeof(exSprite));
				letterPrefab.GetComponent<exSprite>().atlas = Atlas();
			}
			MapString label = Child(parent, name).AddComponent<MapString>();
			label.spritePrefab = letterPrefab;
			label._text = "";                                   // a serialized string field comes as "" from the scene
			return label;
		}

		/// <summary>
		/// Turns the object's world position into screen pixels through the main camera, so a Host
		/// click can be aimed at a part placed in the world.
		/// </summary>
		static Vector3 ScreenOf(GameObject go)
		{
			return Camera.main.WorldToScreenPoint(go.transform.position);
		}

		static void NoMissingTexts()
		{
			Assert.DoesNotContain(Host.Log, l => l.Contains("key not found"));
		}

		// ---- J31 sell trophies ----

		/// <summary>The trophy menu's message box prefab with the parts MessageBox.Init looks up.</summary>
		static GameObject MessageBoxPrefab()
		{
			GameObject box = Prefab("MessageBox", typeof(BoxCollider), typeof(MessageBox));
			box.GetComponent<BoxCollider>().size = new Vector3(800, 500, 1);
			foreach (string t in new[] { "TextSellBuy_New", "TextInfo_New", "TextHeader_New", "TextDescription_New", "TextValue_New" })
				Label(t, box);
			foreach (string b in new[] { "SpriteButtonYes", "SpriteButtonYesDisable", "SpriteButtonNo", "SpriteButtonOk", "SpriteItemIco",
				"SpriteIcoBox", "SpriteCostBox", "SpriteCoins", "SpriteClose" })
			{
				// Each part gets a sprite and a 100 by 60 collider, so whichever ones the box
				// turns on can be hit by a click.
				GameObject part = Child(box, b, typeof(MeshRenderer), typeof(exSprite), typeof(BoxCollider));
				part.GetComponent<BoxCollider>().size = new Vector3(100, 60, 1);
			}
			// Yes and No sit 300 apart below the centre, so their colliders don't overlap and a
			// click at either one's screen point picks only that button.
			box.transform.FindChild("SpriteButtonYes").localPosition = new Vector3(-150, -150, -1);
			box.transform.FindChild("SpriteButtonNo").localPosition = new Vector3(150, -150, -1);
			return box;
		}

		/// <summary>
		/// A 200-unit square collider at x on the y 0 line, with the two labels the menu fills in;
		/// the duck at 0 is under the centre click and the fish at 400 is clear of it.
		/// </summary>
		static GameObject TrophyButton(string name, float x)
		{
			GameObject button = Make(name, typeof(BoxCollider));
			button.GetComponent<BoxCollider>().size = new Vector3(200, 200, 1);
			button.transform.position = new Vector3(x, 0, 0);
			Label("UpText_New", button);
			Label("DownText_New", button);
			return button;
		}

		/// <summary>The trophy menu scene: its camera with the back button and two trophy buttons (white ducks in the centre, fish).</summary>
		static TrophyMenu_camScript TrophyMenu(int iVal, int countMax)
		{
			GameObject cam = MainCamera();
			Child(cam, "buttonBack");
			TrophyMenu_camScript menu = cam.AddComponent<TrophyMenu_camScript>();
			menu._prefab_MessageBox = MessageBoxPrefab();
			menu.coinsCount = Label("coinsCount", cam);
			// Only the duck entry carries the test's price and set size and an atlas for its
			// picture; the fish entry keeps the defaults and is never opened.
			menu.buttonsList = new List<TropphyMenu_itemDescription> {
				new TropphyMenu_itemDescription {
					name = "Buttons_WhiteDuck", buttonGO = TrophyButton("Buttons_WhiteDuck", 0), iVal = iVal, countMax = countMax,
					itemHeaderTextEn = "White duck", itemHeaderTextRu = "Белая утка", picName = "TrophyMenu_DuckWhite", picAtlas = Atlas("TrophyMenu_DuckWhite")
				},
				new TropphyMenu_itemDescription { name = "Buttons_Fish", buttonGO = TrophyButton("Buttons_Fish", 400), picName = "TrophyMenu_Fish" }
			};
			return menu;
		}

		static MessageBox OpenBox()
		{
			Host.Click(new Vector3(Host.ScreenWidth / 2f, Host.ScreenHeight / 2f, 0));   // the trophy button sits at the centre
			Host.RunFrames(2);
			Host.Run(0.6f);                                                            // the box slides in
			// Null when no box was made, which the tests assert against.
			return (MessageBox)UnityEngine.Object.FindObjectOfType(typeof(MessageBox));
		}

		[Fact]
		public void J31_SellingAFullSetOfTrophiesPaysCoinsAndTakesTheSetFromStorage()
		{
			// Russian, so the header, description and sell button below read from the ru texts.
			Config.setCurrentLang("ru");
			Config.setFullCoinsCount(200);
			Config.AddBonusToStorage(BonusType.bonus_nackedWhite, 130);
			Config.AddBonusToStorage(BonusType.bonus_fish, 100);
			TrophyMenu_camScript menu = TrophyMenu(50, 100);
			Host.Frame();
			Assert.Equal("200", menu.coinsCount.text);
			// The fish button's upper text shows its stored count, the 100 added above.
			Assert.Equal("100", menu.buttonsList[1].buttonGO.transform.FindChild("UpText_New").GetComponent<MapString>().text);

			MessageBox box = OpenBox();
			Assert.NotNull(box);
			Assert.Equal("Белая утка", box.transform.FindChild("TextHeader_New").GetComponent<MapString>().text);
			// 130 is the stored duck count; with at least the set size of 100 in storage, the box
			// offers the sale.
			Assert.Equal("У вас: 130\nПродать набор?", box.transform.FindChild("TextDescription_New").GetComponent<MapString>().text);
			Assert.Equal("Продать", box.transform.FindChild("TextSellBuy_New").GetComponent<MapString>().text);

			Host.Click(ScreenOf(box.transform.FindChild("SpriteButtonYes").gameObject));
			Host.RunFrames(2);
			Host.Run(0.6f);                                                            // the box slides out and reports the sale

			NoExceptions("Exception:");
			NoMissingTexts();
			// After the slide-out the box is destroyed.
			Assert.Null((MessageBox)UnityEngine.Object.FindObjectOfType(typeof(MessageBox)));
			// 200 coins plus the duck's iVal of 50 gives 250.
			Assert.Equal(250, Config.getFullCoinsCount());
			Assert.Equal("250", menu.coinsCount.text);
			// 130 stored ducks less the set of countMax 100 leaves 30.
			Assert.Equal(30, Config.GetBonusCountInStorage(BonusType.bonus_nackedWhite));
		}

		[Fact]
		public void AShortSetOffersNoSaleAndNoLeavesTheTrophiesAsTheyAre()
		{
			Config.setFullCoinsCount(200);
			Config.AddBonusToStorage(BonusType.bonus_nackedWhite, 70);
			TrophyMenu(50, 100);
			Host.Frame();

			MessageBox box = OpenBox();
			// 70 stored against a set of 100 leaves 30 still needed; no language is set in this
			// test, so the texts are English.
			Assert.Equal("You have: 70\nStill needed: 30", box.transform.FindChild("TextDescription_New").GetComponent<MapString>().text);
			// With a short set, the active Yes is hidden and its disabled twin shows in its place.
			Assert.False(box.transform.FindChild("SpriteButtonYes").gameObject.activeSelf);
			Assert.True(box.transform.FindChild("SpriteButtonYesDisable").gameObject.activeSelf);

			Host.Click(ScreenOf(box.transform.FindChild("SpriteButtonNo").gameObject));
			Host.RunFrames(2);
			Host.Run(0.6f);

			NoExceptions("Exception:");
			NoMissingTexts();
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(MessageBox)));
			// No only closes the box: coins and storage stay as they were.
			Assert.Equal(200, Config.getFullCoinsCount());
			Assert.Equal(70, Config.GetBonusCountInStorage(BonusType.bonus_nackedWhite));
		}

		// ---- J32 social connect ----

		static buttons3 Button(string name, GameObject parent)
		{
			// A bare buttons3 object, placed under the parent when one is given; the tests press
			// it through Tap.
			GameObject go = Make(name, typeof(buttons3));
			if (parent != null)
				go.transform.parent = parent.transform;
			return go.GetComponent<buttons3>();
		}

		/// <summary>A button of the settings submenu whose label is a child "Text" with a buttonLang.</summary>
		static buttons3 LabelledButton(string name, GameObject parent)
		{
			buttons3 b = Button(name, parent);
			Child(b.gameObject, "Text", typeof(exSpriteFont)).AddComponent<buttonLang>();
			return b;
		}

		static GameObject BlackPlanePrefab()
		{
			return Prefab("blackPlane", typeof(DarkPlane));
		}

		/// <summary>The connect popup prefab: its buttons, texts and award badge.</summary>
		static GameObject SocialConnectPrefab()
		{
			// The popup's fields are wired here by hand, as the prefab's own settings would give
			// them.
			GameObject p = Prefab("SocialConnect", typeof(SocialNet_Main));
			SocialNet_Main s = p.GetComponent<SocialNet_Main>();
			s.blackPlane = BlackPlanePrefab();
			s._buttonCloseGO = Button("close", p);
			s._buttonSocialGO = Button("social", p);
			s._buttonSocialGO.gameObject.AddComponent<exSprite>().atlas = Atlas("PopUp_buttonFB", "PopUp_buttonTW");
			s._buttonOurPageGO = Button("ourPage", p);
			s._buttonSocialTextGO = Child(p, "socialText").AddComponent<exSpriteFont>();
			s._buttonOurPageTextGO = Child(p, "ourPageText").AddComponent<exSpriteFont>();
			s._awardsGO = Child(p, "awards");
			s._awardsTextCountGO = Child(p, "awardsCount").AddComponent<exSpriteFont>();
			s._textDescriptionGO = Child(p, "description").AddComponent<exSpriteFont>();
			s._textHeader = Child(p, "header").AddComponent<exSpriteFont>();
			// The description and header take their texts from these keys.
			s._textDescriptionGO.gameObject.AddComponent<buttonLang>().KEY = "POPUP_SOCIAL_FACEBOOK";
			s._textHeader.gameObject.AddComponent<buttonLang>().KEY = "POPUP_SOCIAL_FACEBOOK_CAPTION";
			return p;
		}

		static SettingsMenuSocial SocialSettings()
		{
			MainCamera();
			Music();
			GameObject menu = new GameObject("SettingsMenuSocial");
			SettingsMenuSocial s = menu.AddComponent<SettingsMenuSocial>();
			// An empty list, so only the Facebook and Twitter rows below exist.
			s.buttons = new GameObject[0];
			s.ButtonFBAutoShare = LabelledButton("FBAutoShare", menu);
			s.ButtonFbLogout = Button("FBLogout", menu);
			s.ButtonFBLoguotYES = Button("FBLogoutYes", menu);
			s.ButtonFBLoguotNO = Button("FBLogoutNo", menu);
			s.ButtonTWAutoShare = LabelledButton("TWAutoShare", menu);
			s.ButtonTWLogout = Button("TWLogout", menu);
			s.ButtonTWLoguotYES = Button("TWLogoutYes", menu);
			s.ButtonTWLoguotNO = Button("TWLogoutNo", menu);
			s.prefab_SocialConnect = SocialConnectPrefab();
			return s;
		}

		/// <summary>What a tap on a buttons3 ends in: its spring tween calls this when it is done.</summary>
		static void Tap(buttons3 b)
		{
			b.gameObject.SendMessage("ScaleAnimationCompleted");
		}

		[Fact]
		public void J32_ConnectingFacebookFromTheSettingsFailsToSignInAndPaysNoAward()
		{
			Config.setFullCoinsCount(200);
			SettingsMenuSocial settings = SocialSettings();
			Host.RunFrames(2);
			// Not signed in: the logout button is hidden and the auto-share label asks to connect.
			Assert.False(settings.ButtonFbLogout.gameObject.activeSelf);
			Assert.Equal("POPUP_SOCIAL_CONNECT", settings.ButtonFBAutoShare.transform.FindChild("Text").GetComponent<buttonLang>().KEY);

			Tap(settings.ButtonFBAutoShare);                     // not signed in: the connect popup opens
			// Looked up at once, with no frame run, so the tap itself makes the popup.
			SocialNet_Main popup = (SocialNet_Main)UnityEngine.Object.FindObjectOfType(typeof(SocialNet_Main));
			Assert.NotNull(popup);
			Host.Run(0.6f);                                      // it slides in
			Assert.True(PopUp_SuperClass.isPopUpDisplayedNow);
			// The popup shows 100 as the award for connecting.
			Assert.Equal("100", popup._awardsTextCountGO.text);

			Tap(popup._buttonSocialGO);                          // connect: the sign-in answers "failed" on a later frame
			Host.Run(0.8f);                                      // the popup hides and reports back

			NoExceptions("Exception:");
			NoMissingTexts();
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(SocialNet_Main)));
			Assert.False(PopUp_SuperClass.isPopUpDisplayedNow);
			// A failed sign-in leaves the account off, auto-share off, no award counted and the
			// coins still at 200.
			Assert.False(Config.FBauth);
			Assert.False(Config.isFBAutoShare);
			Assert.Equal(0, Config.AwardsFB);
			Assert.Equal(200, Config.getFullCoinsCount());
			// The settings row still looks signed out after the popup closes.
			Assert.False(settings.ButtonFbLogout.gameObject.activeSelf);
			Assert.Equal("POPUP_SOCIAL_CONNECT", settings.ButtonFBAutoShare.transform.FindChild("Text").GetComponent<buttonLang>().KEY);

			Tap(settings.ButtonTWAutoShare);                     // Twitter, signed out too: the connect popup, the auto-share kept
			Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(SocialNet_Main)));
			Assert.False(Config.isTWAutoShare);
		}

		// ---- J33 rate the app ----

		/// <summary>A popup button that buttons2 clicks through its collider.</summary>
		static GameObject ClickButton(string name, GameObject parent, float x, float y)
		{
			// An 80 by 40 collider at the given local point on the popup; the positions used keep
			// yes, no and close apart.
			GameObject b = Child(parent, name, typeof(BoxCollider), typeof(buttons2));
			b.GetComponent<BoxCollider>().size = new Vector3(80, 40, 1);
			b.transform.localPosition = new Vector3(x, y, 0);
			return b;
		}

		static GameObject RateAppPrefab()
		{
			GameObject p = Prefab("RateApp", typeof(RateApp_Main));
			RateApp_Main r = p.GetComponent<RateApp_Main>();
			r.blackPlane = BlackPlanePrefab();
			r._buttonYesGO = ClickButton("yes", p, -150, -100);
			r._buttonNoGO = ClickButton("no", p, 150, -100);
			r._buttonCloseGO = ClickButton("close", p, 250, 150);
			return p;
		}

		/// <summary>The level-complete popup's part of the prompt (LevelComplite.OnStartComplete): ask, and show it when due.</summary>
		static bool LevelEnds(GameObject prefab)
		{
			// Nothing is shown until the controller says a prompt is due; the test below shows
			// that happens on the third call.
			if (!RateApp_Controller.TryShowrateApp())
				return false;
			UnityEngine.Object.Instantiate(prefab);
			return true;
		}

		[Fact]
		public void J33_TheThirdLevelEndAsksForARatingAndYesOpensTheStoreOnce()
		{
			MainCamera();
			GameObject prefab = RateAppPrefab();
			// The first two level ends pass quietly and the third shows the prompt.
			Assert.False(LevelEnds(prefab));
			Assert.False(LevelEnds(prefab));
			Assert.True(LevelEnds(prefab));
			Host.Run(0.6f);                                      // the prompt slides in
			RateApp_Main prompt = (RateApp_Main)UnityEngine.Object.FindObjectOfType(typeof(RateApp_Main));
			Assert.True(PopUp_SuperClass.isPopUpDisplayedNow);

			Host.Click(ScreenOf(prompt._buttonYesGO));
			Host.RunFrames(2);
			Host.Run(0.6f);                                      // it slides out

			NoExceptions("Exception:");
			// The store request made by Yes is recorded in the log.
			Assert.Contains(Host.Log, l => l.StartsWith("RatePlugin.Rate2"));
			Assert.True(Config.isAlradyRate);
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(RateApp_Main)));
			Assert.False(PopUp_SuperClass.isPopUpDisplayedNow);
			// Forty more level ends, each one refused once isAlradyRate is set.
			for (int i = 0; i < 40; i++)
				Assert.False(LevelEnds(prefab));               // rated: never asked again
		}

		// ---- J34 watch and unlock videos ----

		static GameObject UnlockPrefab()
		{
			GameObject p = Prefab("VideoUnlock", typeof(VideoUnlock_main));
			VideoUnlock_main u = p.GetComponent<VideoUnlock_main>();
			u.blackPlane = BlackPlanePrefab();
			u._buttonCloseGO = ClickButton("close", p, 250, 150);
			u._buttonBuyGO = ClickButton("buy", p, 0, -100);
			u._awardsTextCountGO = Child(p, "cost").AddComponent<exSpriteFont>();
			u._descriptionText = Child(p, "description").AddComponent<exSpriteFont>();
			return p;
		}

		/// <summary>
		/// All 18 video ids; their "VideoMenu_" names make up the tile atlas below.
		/// </summary>
		static readonly string[] Movies = {
			Config.VIDEO_MOVIE_FARM_MAIN, Config.VIDEO_MOVIE_FERM_HONEY, Config.VIDEO_MOVIE_FERM_FIELD, Config.VIDEO_MOVIE_FERM_MUDAK,
			Config.VIDEO_MOVIE_FERM_WELL, Config.VIDEO_MOVIE_FERM_TELEPORT_WINTER, Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE,
			Config.VIDEO_MOVIE_WINTER_MAIN, Config.VIDEO_MOVIE_WINTER_ELECTRO, Config.VIDEO_MOVIE_WINTER_GIFT, Config.VIDEO_MOVIE_WINTER_SNOWGUN,
			Config.VIDEO_MOVIE_WINTER_SNOWMAN, Config.VIDEO_MOVIE_SPACE_MAIN, Config.VIDEO_MOVIE_SPACE_PROFESOR, Config.VIDEO_MOVIE_SPACE_WORMS,
			Config.VIDEO_MOVIE_SPACE_COSMOGUN, Config.VIDEO_MOVIE_SPACE_CAVE, Config.VIDEO_MOVIE_MIDDLEAGE_MAIN };

		/// <summary>The video scene: its camera with the carousel parts, the tile and page-dot prefabs, the popups.</summary>
		static VideoScene_camScript VideoScene()
		{
			GameObject cam = MainCamera();
			Child(cam, "ContainerVideo");
			Child(cam, "SpriteText");
			Child(cam, "SpriteRope");
			Child(cam, "buttonBack");

			GameObject dot = Prefab("pageDot", typeof(VideoScene_pageSelectorPrefab));
			// Element order matters: index 1 is VideoMenu_CurSelect, which the page-dot check at
			// the end looks for.
			exAtlas dots = Atlas("VideoMenu_CurSelectShadow", "VideoMenu_CurSelect", "VideoMenu_CurShadow", "VideoMenu_Cur");
			Child(dot, "SpriteShadow", typeof(MeshRenderer)).AddComponent<exSprite>().atlas = dots;
			Child(dot, "SpriteCur", typeof(MeshRenderer)).AddComponent<exSprite>().atlas = dots;

			GameObject tile = Prefab("videoTile", typeof(MeshRenderer), typeof(exSprite), typeof(VideoScene_videoPrefab));
			exSprite tileSprite = tile.GetComponent<exSprite>();
			// 20 elements: one per video, then the two close badges.
			tileSprite.atlas = Atlas(Movies.Select(m => "VideoMenu_" + m).Concat(new[] { "VideoMenu_VideoCloseBig", "VideoMenu_VideoCloseSmall" }).ToArray());
			tileSprite.width = 400;
			tileSprite.height = 300;
			Child(tile, "Play", typeof(MeshRenderer)).AddComponent<exSprite>().atlas = tileSprite.atlas;

			VideoScene_camScript scene = cam.AddComponent<VideoScene_camScript>();
			scene.curPageGOorign = dot.GetComponent<VideoScene_pageSelectorPrefab>();
			scene.videoPrefabOrign = tile.GetComponent<VideoScene_videoPrefab>();
			scene._prefab_MessageBoxUnlock = UnlockPrefab();
			scene._prefab_MessageBoxNotMoney = Prefab("NotMoney", typeof(NotMoneyPopUp_main));
			// The scroll threshold; the 100-unit drag made later is well above it.
			scene.sensetivityScroll = 10;
			return scene;
		}

		/// <summary>
		/// The screen point the tests click to hit the current page's first tile, and where the
		/// swipe starts.
		/// </summary>
		static readonly Vector3 Centre = new Vector3(568, 320, 0);

		[Fact]
		public void J34_ALockedFarmVideoIsBoughtWithCoinsAndThenPlays()
		{
			Config.setFullCoinsCount(2000);
			VideoScene();
			Host.RunFrames(2);

			Host.Click(Centre);                                  // the first tile (farm) is locked: the unlock offer opens
			Host.RunFrames(2);
			VideoUnlock_main offer = (VideoUnlock_main)UnityEngine.Object.FindObjectOfType(typeof(VideoUnlock_main));
			Assert.NotNull(offer);
			// The offer shows the farm video's price of 1500 coins.
			Assert.Equal("1500", offer._awardsTextCountGO.text);
			Host.Run(0.6f);

			Host.Click(ScreenOf(offer._buttonBuyGO));
			Host.RunFrames(2);
			Host.Run(0.6f);                                      // it slides out and the purchase is made

			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(VideoUnlock_main)));
			// 2000 coins less the 1500 price leaves 500.
			Assert.Equal(500, Config.getFullCoinsCount());
			// Buying opens the other farm videos too, while winter videos stay locked.
			Assert.False(Config.GetVideoMovieLocked(Config.VIDEO_MOVIE_FERM_HONEY));
			Assert.False(Config.GetVideoMovieLocked(Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE));   // a farm tile too: shown open, so kept open
			Assert.True(Config.GetVideoMovieLocked(Config.VIDEO_MOVIE_WINTER_MAIN));

			Host.Click(Centre);                                  // now it plays
			Host.RunFrames(2);
			NoExceptions("Exception:");
			NoMissingTexts();
			// The full-screen play is logged with the video id and its .mp4 name.
			Assert.Contains("PlayFullScreenMovie: " + Config.VIDEO_MOVIE_FARM_MAIN + ".mp4", Host.Log);
			Assert.Contains(Host.Log, l => l.Contains("Unlock_video_FARM"));

			Host.MousePosition = Centre;                         // a quick swipe to the left: the second page, and only its dot lit
			Host.MouseDown(0);
			Host.Frame();
			Host.MousePosition = Centre - new Vector3(100, 0, 0);
			Host.Frame();
			Host.MouseUp(0);
			// One second for the carousel to settle on the new page.
			Host.Run(1f);
			IEnumerable<exSprite> dots = UnityEngine.Object.FindObjectsOfType(typeof(VideoScene_pageSelectorPrefab)).Cast<Component>()
				.OrderBy(d => d.transform.position.x).Select(d => d.transform.FindChild("SpriteCur").GetComponent<exSprite>());
			// The dots are sorted left to right so that each one's position is its page number;
			// only pages whose current-dot sprite shows element 1 are kept, and that must be page
			// 1 alone.
			Assert.Equal(new[] { 1 }, dots.Select((d, page) => d.index == 1 ? page : -1).Where(p => p >= 0));   // 1: VideoMenu_CurSelect
		}

		[Fact]
		public void AVideoSeenInTheCampaignIsOpenWithoutPayingAndPlaysInThePlayerPopup()
		{
			Music();
			Assert.True(VideoController.PlayVideoByLevel(VideoController.LEVEL_VIDEO_MOVIE_FARM_MAIN));   // seen before level 1
			Assert.False(VideoController.PlayVideoByLevel(VideoController.LEVEL_VIDEO_MOVIE_FARM_MAIN));  // only once
			VideoScene_camScript scene = VideoScene();
			// The player prefab has the video texture, the controller and a skip button, and the
			// scene opens it instead of the full-screen play.
			GameObject player = Prefab("VideoPlayer", typeof(VideoTexture), typeof(VideoPlayer_Controller));
			player.GetComponent<VideoPlayer_Controller>()._buttonSkip = Button("skip", player);
			scene._prefab_videoPlayer = player;
			Host.RunFrames(2);

			Host.Click(Centre);
			Host.RunFrames(2);
			Host.Run(0.6f);                                      // the player slides in and loads the movie
			VideoTexture video = (VideoTexture)UnityEngine.Object.FindObjectOfType(typeof(VideoTexture));
			// Seen in the campaign, the tile opens with no unlock offer.
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(VideoUnlock_main)));
			// One path: the farm video's .mp4 under /StreamingAssets/.
			Assert.Equal(new[] { "/StreamingAssets/" + Config.VIDEO_MOVIE_FARM_MAIN + ".mp4" }, video.videoPaths);
			Assert.False(video.IsPaused);
			Assert.True(PopUp_SuperClass.isPopUpDisplayedNow);

			video.gameObject.SendMessage("VideoPlaybackEnded");   // the plug-in's end of playback
			Host.Run(0.6f);

			NoExceptions("Exception:");
			Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(VideoPlayer_Controller)));
			Assert.False(PopUp_SuperClass.isPopUpDisplayedNow);
			// No coins are set in this test, and none are taken or paid, so the total stays 0.
			Assert.Equal(0, Config.getFullCoinsCount());
		}
	}
}
