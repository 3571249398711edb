using System.Collections.Generic;
using UnityEngine;

namespace Game.Tests
{
	// The set-up the mini-level tests share: the menu's music, a level object's popups, quests and flight paths.
	public abstract class MiniLevelWorld : World
	{
		// The level-end popups of a level object: the result text, and the complete popup prefab
		// (its own work is J14's; here it stays unstarted).
		protected static PopupsInGame Popups(GameObject main)
		{
			PopupsInGame popups = main.AddComponent<PopupsInGame>();
			popups.centerText = Make("centerText", typeof(exSpriteFont), typeof(Animation)).GetComponent<exSpriteFont>();
			popups.levelCompletePrefab = Prefab("levelComplete");
			popups.levelCompletePrefab.AddComponent<LevelComplite>().enabled = false;
			return popups;
		}

		// A quest card of the level's panel.
		protected static QuestInfo Quest(int number)
		{
			QuestInfo q = Make("quest" + number).AddComponent<QuestInfo>();
			q.number = number;
			q.count = Label("count" + number);
			q.photo = Make("photo" + number, typeof(exSprite), typeof(MeshRenderer)).GetComponent<exSprite>();
			q.okState = Make("ok" + number);
			q.failState = Make("fail" + number);
			q.progressContent = Make("progress" + number);
			return q;
		}

		// A flight path: a straight cubic curve between two points.
		protected static GameObject Track(string name, Vector3 from, Vector3 to)
		{
			Bezier b = Make(name).AddComponent<Bezier>();
			b.P0 = from; b.P1 = from + (to - from) * (1f / 3); b.P2 = from + (to - from) * (2f / 3); b.P3 = to;
			return b.gameObject;
		}

		// The level object as GameFerma.Initialize leaves it for a mini-level: the top panel counting
		// score, the status bar, the level's quests (kill `need` of anything); with `fullLives` the fox
		// has its 3 lives.
		protected static LevelProps Level(GameObject main, int need, bool fullLives = true)
		{
			MainCamera();
			Make("globalQuests", typeof(globalQuests));
			LevelsConfig config = main.AddComponent<LevelsConfig>();
			LevelProps props = new LevelProps();
			LevelKillUnitsProps kill = new LevelKillUnitsProps();
			kill.name = "kill"; kill.amount = need; kill.duck = new GameObject[0]; kill.andDontKill = new GameObject[0];
			props.needKill = new List<LevelKillUnitsProps> { kill };
			props.needCollect = new List<LevelCollectTask>();
			props.needActivate = new List<LevelCollectTask>();
			props.needOpenBox = new List<OpenBoxes>();
			props.isQuestsComplete = new List<QuestCompletion> { new QuestCompletion { startName = "kill" } };
			config.levels = new List<LevelProps> { props };
			main.AddComponent<GameCompleteController>().Init();

			StatusBar bar = main.AddComponent<StatusBar>();
			bar.statusBarText = Make("status", typeof(exSpriteFont)).GetComponent<exSpriteFont>();
			GameFerma.statusBar = bar;
			TopPanel top = Make("TopPanel").AddComponent<TopPanel>();
			top.enabled = false;
			top.scoreTf = Label("score").gameObject;
			top.timeTf = Label("time").gameObject;
			top.coinsTf = Label("coins").gameObject;
			top.init(60f);
			if (fullLives)
				TopPanel.foxLifes = 3;
			return props;
		}
	}
}
