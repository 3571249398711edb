using System.Collections;
using UnityEngine;

/// <summary>
/// A flying bird (or vehicle) of the main levels: it flies along its path at xStep units a second,
/// stops while frozen, loses lifes from each hit and, at none left, leaves its death prefab, counts
/// as a kill and drops its bonus.
/// </summary>
public class Bird : MonoBehaviour {

	/// <summary>
	/// Shared by all birds: a single flag freezes every bird and the spawning.
	/// </summary>
	public static bool isFreezed = false;
	/// <summary>
	/// Speed factor of every bird, lowered by the slow-down bonus.
	/// </summary>
	public static float bonusSpeedKoef = 1;
	/// <summary>
	/// Only one bear flies at a time.
	/// </summary>
	public static bool isBearExist = false;

	public float lifes = 1;
	/// <summary>
	/// Set on the prefab as a speed divisor; the duplicator turns it into the signed speed on the path.
	/// </summary>
	public float xStep = 1;

	[HideInInspector]
	public string pathId;
	[HideInInspector]
	public bool canMove = true;
	[HideInInspector]
	public bool isMoveUp = false;		// диагональный путь: летит ещё и вверх
	[HideInInspector]
	public bool isBear = false;

	[HideInInspector]
	public exSpriteAnimation exAnimation;
	[HideInInspector]
	public GameObject ice;

	private bool isKilled = false;
	private bool isIcePaused = false;

	void Awake () {
		exAnimation = gameObject.GetComponent<exSpriteAnimation>();
	}

	/// <summary>
	/// The sprite looks left; a bird flying right is mirrored. The bear walks by its own script.
	/// </summary>
	void Start () {
		if (isBear) {
			isBearExist = true;
			GetComponent<Bear>().Init();
			return;
		}
		Vector3 scale = transform.localScale;
		transform.localScale = new Vector3(xStep > 0 ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x), scale.y, scale.z);
	}

	void Update () {
		// Only the flight is paused, so the tap animation of a hit plays even while frozen.
		if (isFreezed != isIcePaused && exAnimation != null && canMove) {
			isIcePaused = isFreezed;
			if (isFreezed) exAnimation.Pause(); else exAnimation.Resume();
		}

		if (isFreezed || !canMove || isBear || isKilled) return;

		float step = xStep * bonusSpeedKoef * Time.deltaTime;
		transform.position += new Vector3(step, isMoveUp ? Mathf.Abs(step) : 0, 0);

		// Gone once it has flown one sprite width past the world's edge, or above the world's top.
		exSprite sprite = GetComponent<exSprite>();
		float border = GameFerma.WORLD_WIDTH_3D / 2 + (sprite != null ? sprite.width : 0);
		if (transform.position.x * Mathf.Sign(xStep) > border || (isMoveUp && transform.position.y > GameFerma.TOP_OF_WORLD + 100)) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// A hit of the given power; with a delay it lands later. The counted hits speed up the spawning.
	/// A frozen bird dies from any hit, whatever lifes it has left.
	/// </summary>
	public void tap(float power, bool isNeedCount, GameObject weaponPrefab, GameObject specialDeath = null, float delay = 0) {
		if (delay > 0) {
			StartCoroutine(TapLater(power, isNeedCount, weaponPrefab, specialDeath, delay));
			return;
		}
		if (isKilled) return;

		lifes -= power;
		if (isNeedCount) FlyingDuplicator.AddOneToDuckCounter();
		gameObject.SendMessage("OnTap", SendMessageOptions.DontRequireReceiver);

		if (lifes <= 0 || isFreezed) {
			bang(specialDeath != null ? specialDeath : GetDeathPrefab(), isNeedCount, weaponPrefab, false);
		} else {
			if (exAnimation != null) exAnimation.Play("tap");
			if (isBear) GetComponent<Bear>().tap();
			if (Config.soundsIsOn && audio != null) audio.Play();
		}
	}

	IEnumerator TapLater(float power, bool isNeedCount, GameObject weaponPrefab, GameObject specialDeath, float delay) {
		yield return new WaitForSeconds(delay);
		tap(power, isNeedCount, weaponPrefab, specialDeath);
	}

	/// <summary>
	/// Kills the bird once: its death prefab takes its place, the score rises, the kill is counted for
	/// the quests (as the robot's when isRobot) and the bonus for it drops.
	/// </summary>
	public void bang(GameObject killPrefab, bool isNeedCount, GameObject weaponPrefab, bool isRobot) {
		if (isKilled) return;
		isKilled = true;
		lifes = 0;

		GameObject duckPrefab = GetComponent<PrefabPath>().prefab;
		if (killPrefab != null) {
			GameObject g = Instantiate(killPrefab) as GameObject;
			g.transform.position = transform.position;
			g.transform.localScale = transform.localScale;
			PrefabPath deathPath = g.GetComponent<PrefabPath>();
			if (deathPath != null) deathPath.prefab = duckPrefab;
		}

		// Destroy waits for the end of the frame, so the bird is still whole for the bonus drop.
		Destroy(gameObject);
		TopPanel.addScore(TopPanel.scoreForFlying);
		GameCompleteController.DuckKilled(duckPrefab, weaponPrefab, isRobot);
		BonusDuplicator.giveBonusForKill(gameObject);
	}

	/// <summary>
	/// The current gun's death for this kind of bird, else its default one; fat birds have their own.
	/// </summary>
	GameObject GetDeathPrefab() {
		bool isFat = GetComponent<JurdiayCounter>() != null;
		DeathPrefabProperties[] list = isFat ? Gun.jirdyaiFLPrefabDeathList : Gun.deathFLPrefabList;
		GameObject duckPrefab = GetComponent<PrefabPath>().prefab;
		if (list != null) {
			foreach (DeathPrefabProperties death in list) {
				if (death.duck == duckPrefab && death.deathPrefab != null) return death.deathPrefab;
			}
		}
		return isFat ? Gun.jirdyaiFLPrefabDeath : Gun.deathFLPrefab;
	}

	/// <summary>
	/// The bird survived the hit and flies on.
	/// </summary>
	public void OnTapAnimationFinished () {
		if (lifes > 0 && !isBear) exAnimation.Play("move");
	}

	/// <summary>
	/// Hides the bird at the end of the level.
	/// </summary>
	public void Hide() {
		canMove = false;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The bird leaves the shared list here, at the end of the frame, so loops over it are not broken.
	/// </summary>
	void OnDestroy () {
		if (isBear) isBearExist = false;
		if (FlyingDuplicator.ducksInGame != null) FlyingDuplicator.ducksInGame.Remove(this);
	}
}
