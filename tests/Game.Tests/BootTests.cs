/*
 * Boots the game's first scene by adding a LoadController to the main camera and stepping frames
 * until the MenusAll level loads, then checks the saved preferences, the age answer and the logged
 * service calls. The first test boots once under a German system language. The second boots twice,
 * with statics and host reset in between, to check what a repeat launch keeps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BootTests : World
	{
		static LoadController BootScene()
		{
			GameObject cam = MainCamera();
			LoadController boot = cam.AddComponent<LoadController>();
			boot.timeouts = new float[] { 1f, 1f };
			return boot;
		}

		static void RunUntilMenu()
		{
			// The 600-frame cap lets a boot that never reaches the menu end the loop, so the
			// assert below fails instead of the test hanging.
			for (int i = 0; i < 600 && Application.loadedLevelName != "MenusAll"; i++)
				Host.Frame();
		}

		[Fact]
		public void J1_LaunchSavesFirstRunSettingsAsksAgeAndHandsOverToTheMenu()
		{
			Host.Language = SystemLanguage.German;
			try
			{
				BootScene();
				RunUntilMenu();
			}
			finally { Host.Language = SystemLanguage.English; }

			Assert.Equal("MenusAll", Application.loadedLevelName);
			Assert.Equal("de", PlayerPrefs.GetString("CurrentLang", ""));
			Assert.Equal(Config.CONTROLS_GYRO, PlayerPrefs.GetInt("GameControls", 0));
			Assert.Equal(Config.ITEM_WEAPON_ROGATKA, PlayerPrefs.GetString("WeaponInSlot_0", ""));
			// the age dialog answered "criteria not met" through the callbacks LoadController registered
			Assert.Equal(1, Config.ageOfGamer);
			Assert.Contains(Host.Log, l => l.StartsWith("Flurry StartSession"));
		}

		[Fact]
		public void ASecondStartKeepsTheSavedSettingsAndCountsTheRun()
		{
			BootScene();
			RunUntilMenu();
			Config.SetGameControls(Config.CONTROLS_JOYSTICK);

			// This reset between the two boots stands in for a second launch; the saved prefs must
			// outlast it for the run count to reach 2.
			ResetStatics();
			Host.Reset();
			BootScene();
			RunUntilMenu();

			Assert.Equal(2, Config.runCount);
			Assert.Equal(Config.CONTROLS_JOYSTICK, PlayerPrefs.GetInt("GameControls", 0));
			// the kept age answer comes back through InitTerms and starts the services again
			Assert.Equal(1, Config.ageOfGamer);
			Assert.Equal("MenusAll", Application.loadedLevelName);
		}
	}
}
