/*
 * Runs the in-game top panel through mostly static state: a countdown clock, score and coin
 * counters, life hearts, and a minimap where tracked objects get small sprite copies. Start caches
 * the instance, the sound clips and the minimap geometry. init sets the clock and finds the three
 * text fields, which the static timer and counters need. Update ticks the clock once per
 * accumulated second, and FinishGame ends the game when time runs out. Static fields outlive the
 * object, so Start, init and OnDestroy reset or clear them.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopPanel : MonoBehaviour {
	
	public GameObject scoreTf;
	public GameObject timeTf;
	public GameObject coinsTf;
	public GameObject miniMapIndicator;
	public GameObject panelElements;
	public AudioClip preEndSound;
	public AudioClip EndSound;
	private static AudioClip preEndSoundSt;
	private static AudioClip EndSoundSt;
	private static AudioSource asPreEnd;
	private static AudioSource asEnd;
	public static float coins = 0f;
	public static float score = 0f;
	public static float scoreForFlying = 10f;
	public static float scoreForWalking = 3f;
	public static float scoreForAngry = 5f;
	public static TopPanel topPanelInstanceScript;
	private static MapString _Score;
	private static MapString _Time;
	private static MapString _Coins;
	private static Transform _miniMapIndicator;
	public static bool _isDoubledCoins = false;
	private static float _miniMapDeltaWidth  = 160;
	public float gameTotalTime = 5;
	/// <summary>
	/// Seconds left on the clock; the game finishes once this drops below zero.
	/// </summary>
	private static float _lastTimeSeconds = 0;
	public static bool dontStartClock = true;
	/// <summary>
	/// lastScore and lastCoins sum what was gained since the last clock tick, so the status text
	/// shows the running total for the current second.
	/// </summary>
	private static float lastScore;
	private static float lastCoins;
	private const float reflectionScale = 0.2f;
	
	public static TopPanel instance = null;
	private float lastTime = 0f;

	private static GameObject thisGameObject;
	public GameObject[] additonalContols;
	private static int _foxLifes = 0;
	public exSprite[] lifeHeards;
	private static bool isTimerComplete = false;
	/// <summary>
	/// Setting the count shows heart i only when lives exceed i, so 2 lives show hearts 0 and 1.
	/// With no instance, only the value is stored.
	/// </summary>
	public static int foxLifes {
		get {
			return TopPanel._foxLifes;
		}
		set {
			if (value < 0 || value > Config.MAX_FOX_LIFES) {
				new System.ArgumentOutOfRangeException();
			}
			TopPanel._foxLifes = value;
			if (instance == null) {
				return;
			}
			for (int i = 0; i < instance.lifeHeards.Length; i++) {
				instance.lifeHeards[i].gameObject.SetActive(TopPanel._foxLifes > i?true:false);  
			}
		}
	}

	public static float GetLastTime() {
		return TopPanel._lastTimeSeconds;
	}

	/// <summary>
	/// Resets the clock to gameTime and coins to zero, looks up the three MapString fields and
	/// draws the clock at once.
	/// </summary>
	public void init(float gameTime) {
		isTimerComplete = false;
		TopPanel._lastTimeSeconds = gameTime;
		TopPanel.coins = 0;
		TopPanel._Score = scoreTf.GetComponent<MapString>();
		TopPanel._Time = timeTf.GetComponent<MapString>();
		TopPanel._Coins = coinsTf.GetComponent<MapString>();
		TopPanel.topPanelInstanceScript = this;

		UpdateTimer();
	}

	void Start() {
		instance = this;
		TopPanel._miniMapIndicator = miniMapIndicator.transform;
		if (TopPanel.thisGameObject == null) {
			TopPanel.thisGameObject = this.gameObject;
		}
		TopPanel.preEndSoundSt = this.preEndSound;
		TopPanel.EndSoundSt = this.EndSound;
		TopPanel.score = 0;
		// Geometry for the minimap sprites of tracked objects: the same y as the indicator, one
		// unit nearer on z, and an x range of the half-width plus half the indicator sprite's
		// width.
		TopPanel.trackingObjectsY  = TopPanel._miniMapIndicator.transform.localPosition.y;
		TopPanel.trackingObjectsZ = TopPanel._miniMapIndicator.transform.localPosition.z - 1;
		TopPanel.trackingObjectsDeltaX = TopPanel._miniMapDeltaWidth + TopPanel._miniMapIndicator.GetComponent<exSprite>().width/2;
		if (additonalContols == null || this.additonalContols.Length == 0) {
			Config.Log("!!! additonalContols not initialazed in TopPanel");
		}
		foreach (GameObject item in additonalContols) {
			item.SetActive(true);
		}
		exSprite expanelSpr = this.panelElements.GetComponent<exSprite>();
		if (expanelSpr != null) {
			expanelSpr.SetSprite(expanelSpr.atlas, expanelSpr.atlas.GetIndexByName("top-panel_with-controls"), false);
		}
		TopPanel.foxLifes = Config.MAX_FOX_LIFES;
		if (lifeHeards == null || lifeHeards.Length == 0) {
			throw new System.ArgumentException("array not init");
		}
	}

	void OnDestroy() {
		TopPanel.topPanelInstanceScript = null;
		TopPanel.thisGameObject = null;
		instance = null;
	}
	
	void Update () {
		if (dontStartClock) {
			return;
		}

		if (GameFerma.isPaused) {
			return;
		}
		// Time accumulates until a whole second has passed; whatever is left over is dropped when
		// the counter resets to zero.
		this.lastTime += Time.deltaTime;
		if (this.lastTime < 1f) {
			return;
		}
		lastTime = 0f;
		TopPanel._lastTimeSeconds--;

		GameCompleteController.AddSeconds();

		if (isTimerComplete) {
			return;
		}
		UpdateTimer();
		lastScore = 0;
		lastCoins = 0;
		if (TopPanel.objectsForTracking != null) {
			ObjWithReflection objWithRefl;
			// When a tracked object's base was destroyed, its minimap sprite is destroyed and its
			// entry removed.
			for (int i = 0; i < TopPanel.objectsForTracking.Count; i++) {
				objWithRefl = TopPanel.objectsForTracking[i];
				if (objWithRefl.objBase == null) {
					GameObject.Destroy(objWithRefl.objReflection);
					TopPanel.objectsForTracking.Remove(objWithRefl);
					continue;
				}
				float perc = 0.1f;
				// Maps world x to minimap x: an object at x equal to a quarter of WORLD_WIDTH_3D
				// gives perc 0.5, which places its sprite at half of trackingObjectsDeltaX.
				perc = objWithRefl.objBase.transform.position.x  / (GameFerma.WORLD_WIDTH_3D / 2);
				objWithRefl.objReflection.transform.localPosition = new Vector3(TopPanel.trackingObjectsDeltaX * (perc), TopPanel.trackingObjectsY, TopPanel.trackingObjectsZ);
			}
		}
	}

	/// <summary>
	/// Slides the panel 200 units up over one second, turns gravity to point up, tells GameFerma
	/// the game is over, and stops further timer and tracking updates.
	/// </summary>
	public static void FinishGame() {
		iTween.MoveBy(TopPanel.instance.panelElements, new Vector2(0, 200), 1);
		Physics.gravity = new Vector3(0, 9.8f, 0);
		GameFerma.instance.GameOver(false, false);
		isTimerComplete = true;
	}

	/// <summary>
	/// At zero it shows 0:00 and plays the end sound. The game only finishes on the next tick, when
	/// the value drops below zero and is clamped back to zero. Under 6 seconds, each tick blinks
	/// the clock and plays the tick sound.
	/// </summary>
	private static void UpdateTimer() {
		if (TopPanel._lastTimeSeconds <= 0) {
			EndSoundPlay();
		}
		if (TopPanel._lastTimeSeconds < 0) {
			TopPanel._lastTimeSeconds = 0;
			UpdateText();
			FinishGame();
			return;
		}
		UpdateText();
		if (TopPanel._lastTimeSeconds < 6) {
			TopPanel.blinkField(TopPanel._Time);
			TickSoundPlay();
		}
	}
	
	/// <summary>
	/// On first use an AudioSource is added to the panel object, and each call restarts the tick
	/// clip on it; nothing plays while sounds are off.
	/// </summary>
	private static void TickSoundPlay() {
		if (Config.soundsIsOn) {
			if (asPreEnd == null) {
				asPreEnd = thisGameObject.AddComponent<AudioSource>();
			}
			if (preEndSoundSt != null && asPreEnd != null) {
				asPreEnd.playOnAwake = false;
				asPreEnd.clip = TopPanel.preEndSoundSt;
				asPreEnd.Play();
			}
		}
	}

	/// <summary>
	/// The end sound plays only on the call that creates its AudioSource; later calls return while
	/// that source exists.
	/// </summary>
	private static void EndSoundPlay() {
		if (Config.soundsIsOn) {
			if (asEnd == null) {
				asEnd = thisGameObject.AddComponent<AudioSource>();
			} else {
				return;
			}
			if (EndSoundSt != null && asEnd != null) {
				asEnd.playOnAwake = false;
				asEnd.clip = TopPanel.EndSoundSt;
				asEnd.Play();
			}
		}
	}
	
	/// <summary>
	/// Formats as minutes:seconds with two-digit seconds, so 65 seconds becomes 1:05 and 125
	/// becomes 2:05.
	/// </summary>
	private static void UpdateText() {
		int sec = Mathf.RoundToInt(TopPanel._lastTimeSeconds) % 60;
		int min = (Mathf.RoundToInt(TopPanel._lastTimeSeconds) - sec) / 60;
		TopPanel._Time.text = min + ":" + (sec < 10 ? '0' + sec.ToString():sec.ToString()).ToString();
	}

	/// <summary>
	/// xK 0.5 puts the indicator at the center, 0 puts it at -160 and 1 at 160.
	/// </summary>
	public static void setMinimapPos(float xK) {
		TopPanel._miniMapIndicator.localPosition = new Vector3((xK - 0.5f) / 0.5f * _miniMapDeltaWidth, TopPanel._miniMapIndicator.localPosition.y, TopPanel._miniMapIndicator.localPosition.z);
	}
	
	public static void addCoins(float n) {
		TopPanel.coins += n * (_isDoubledCoins ? 2 : 1);
		TopPanel.lastCoins += n * (_isDoubledCoins ? 2 : 1);
		TopPanel._Coins.text = Mathf.RoundToInt(TopPanel.coins).ToString();
	}

	private static void updateCoins() {
	}
	
	public static void removeTime(float n) {
		GameFerma.statusBar.showText("-" + n + " " + Localization.GetText(Localization.SECONDS), true);
		TopPanel._lastTimeSeconds -= n;
		TopPanel.blinkField(TopPanel._Time);
	}
	
	public static void addTime(float n) {
		GameFerma.statusBar.showText("+" + n + " " + Localization.GetText(Localization.SECONDS), true);
		TopPanel._lastTimeSeconds += n;
		TopPanel.blinkField(TopPanel._Time);
	}

	public static void addLife(int n) {
		TopPanel.foxLifes += n;
	}

	private static void blinkField(MapString field) {
		iTween.ScaleTo(field.gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.1f, "easetype", iTween.EaseType.easeInCubic));
		iTween.ScaleTo(field.gameObject, iTween.Hash("delay", 0.1f, "x", 0.5f, "y", 0.5f, "time", 0.2f, "easetype", iTween.EaseType.easeOutCubic));
	}

	public static void addScore(float n) {
		float mult = 1;
		TopPanel.score += n * mult;
		TopPanel.lastScore += n * mult;
		GameFerma.statusBar.showText("+" + TopPanel.lastScore, true);
		TopPanel._Score.text = Mathf.RoundToInt(TopPanel.score).ToString();
		TopPanel.blinkField(TopPanel._Score);
	}

	public static bool addObjectForTracking(GameObject go) {
		if (go == null) {
			return false;
		}
		return TopPanel.addObjectForTracking(go, go.GetComponent<exSprite>());
	}

	public static bool addObjectForTracking(GameObject go, exSprite exS) {
		if (go == null || exS == null) {
			return false;
		}
		return TopPanel.addObjectForTracking(go, exS.atlas, exS.index);
	}

	/// <summary>
	/// Creates a sprite at one fifth scale under the indicator's parent, from the given atlas
	/// entry, and places it the same way Update does. Adds it to the tracking list, creating the
	/// list on first use. Sprite index 0 is rejected.
	/// </summary>
	public static bool addObjectForTracking(GameObject go, exAtlas exA, int index) {
		if (go == null || exA == null || index == 0) {
			return false;
		}
		ObjWithReflection obl = new ObjWithReflection();
		obl.objBase = go;
		GameObject reflObj = new GameObject();
		reflObj.name = go.name + "(Reflection)";
		reflObj.transform.parent = TopPanel._miniMapIndicator.transform.parent;
		float perc = 0.1f;
		perc = obl.objBase.transform.position.x  / (GameFerma.WORLD_WIDTH_3D / 2);
		reflObj.transform.localPosition = new Vector3(TopPanel.trackingObjectsDeltaX * (perc), TopPanel.trackingObjectsY, TopPanel.trackingObjectsZ);
		exSprite exS = reflObj.AddComponent<exSprite>();
		if (exS == null) {
			return false;
		}
		exS.scale = new Vector2(reflectionScale, reflectionScale);
		exS.SetSprite(exA, index, false);
		obl.objReflection = reflObj;
		if (TopPanel.objectsForTracking == null) {
			TopPanel.objectsForTracking = new List<ObjWithReflection>();
		}
		TopPanel.objectsForTracking.Add(obl);
		return true;
	}

	/// <summary>
	/// Destroys the minimap sprite of the first entry whose base is go and removes that entry.
	/// </summary>
	public static bool removeObjectForTracking(GameObject go) {
		if (TopPanel.objectsForTracking == null) {
			return false;
		}
		foreach (ObjWithReflection item in TopPanel.objectsForTracking) {
			if (item.objBase == go) {
				GameObject.Destroy(item.objReflection);
				TopPanel.objectsForTracking.Remove(item);
				break;
			}
		}
		return false;
	}

	private static List<ObjWithReflection> objectsForTracking = null;
	private static float trackingObjectsY = -112;
	private static float trackingObjectsZ = -5;
	private static float trackingObjectsDeltaX = 240;
}

/// <summary>
/// Pairs a tracked scene object with its minimap sprite.
/// </summary>
public class ObjWithReflection {
	public GameObject objBase;
	public GameObject objReflection;
}
