/*
 * Spawns flying birds on a timer, keeps the static list of live birds that other code reads, and
 * resolves shots against that list. Paths are registered through addPath into a table keyed by
 * name. On each spawn tick Update reads the next code string from a fixed cycle, and smardAddDuck
 * uses it to pick a path and a prefab group, then places, aims and scales the new bird. Nothing
 * spawns and the shot counter does not decay until init or StartAll sets isInitialised. Awake
 * publishes the bang prefabs, resets the bird list and claims the static instance whose polygons
 * checkDuckFor reads; OnDestroy tears these down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Linq;

public class FlyingDuplicator : MonoBehaviour {

	public float interval = 1;

	public GameObject simpleBangPrefab;
	public GameObject diagonallBangPrefab;
	/// <summary>
	/// Prefab groups chosen by the last character of a code, '1' to '7'; each group is walked in
	/// turn, and an entry whose isEnabled is off yields no bird.
	/// </summary>
	public LevelFlyingDucks[] ducksGroup1;
	public LevelFlyingDucks[] ducksGroup2;
	public LevelFlyingDucks[] ducksGroup3;
	public LevelFlyingDucks[] ducksGroup4;
	public LevelFlyingDucks[] ducksGroup5;
	public LevelFlyingDucks[] ducksGroup6_vehicle;
	public LevelFlyingDucks[] ducksGroup7_vehicle;


	/// <summary>
	/// Group cursors are incremented before use, so the first pick is element 1 modulo the group
	/// length; group 7 starts at 2, so its first pick is element 3 (in a group of two, element 1).
	/// </summary>
	private int lastGroup1_Index = 0;
	private int lastGroup2_Index = 0;
	private int lastGroup3_Index = 0;
	private int lastGroup4_Index = 0;
	private int lastGroup5_Index = 0;
	private int lastGroup6_Index = 0;
	private int lastGroup7_Index = 2;

	public static GameObject simpleBang = null;
	public static GameObject diagonallBang = null;
	public static List<Bird> ducksInGame = null;

	public polygonDrawer[] polygons;

	private static FlyingDuplicator instance;

	/// <summary>
	/// Set when a digger or robocop spawns; while it is true, neither can spawn again.
	/// </summary>
	private bool isBossExist = false;

	private void Awake() {
		FlyingDuplicator.simpleBang = simpleBangPrefab;
		FlyingDuplicator.diagonallBang = diagonallBangPrefab;
		FlyingDuplicator.ducksInGame = new List<Bird>();
		// Cleared with the fresh list so that a bear may spawn again.
		Bird.isBearExist = false;

		if (instance == null) {
			instance = this;
		}
	}

	/// <summary>
	/// Paths keyed by the name given to addPath; spawning looks them up as "way_" plus a
	/// two-character code.
	/// </summary>
	private Dictionary<String, FlyingPath> pathHash = new Dictionary<String, FlyingPath>();

	private void Start () {


	}

	/// <summary>
	/// Destroys every tracked bird before dropping the list; an exception is only logged, so the
	/// references below are still cleared.
	/// </summary>
	private void OnDestroy() {
		try {
			foreach (Bird duck in ducksInGame) {
				Destroy(duck.gameObject);
			}


			FlyingDuplicator.ducksInGame = null;
		} catch (Exception e) {
			Config.Log("!!!!! " + e.Message);
		}

		FlyingDuplicator.simpleBang = null;
		simpleBangPrefab = null;

		FlyingDuplicator.diagonallBang = null;
		diagonallBangPrefab = null;

		instance = null;
	}

	/// <summary>
	/// Takes effect only on an enabled component; a disabled one stays idle until StartAll.
	/// </summary>
	public void init() {
		if (this.enabled) {
			isInitialised = true;
		}
	}

	/// <summary>
	/// Clamps the counter to 0..3: removing at 0 keeps 0, and adding at 3 keeps 3.
	/// </summary>
	public static void RemoveOneToDuckCounter() {
		shootedDuckCounter = (shootedDuckCounter - 1 > 0) ? shootedDuckCounter - 1 : 0;
	}
	public static void AddOneToDuckCounter() {
		shootedDuckCounter = (shootedDuckCounter + 1 < 3) ? shootedDuckCounter + 1 : 3;
	}

	/// <summary>
	/// Lowers the counter by one per accumulated second; the timer resets to 0 instead of keeping
	/// the excess, so a single 1.2 s frame still removes only one.
	/// </summary>
	void LateUpdate() {
		if (!isInitialised) {
			return;
		}

		shootCounterTotalTime += Time.deltaTime;
		if (shootCounterTotalTime < 1) {
			return;
		}
		shootCounterTotalTime = 0;

		RemoveOneToDuckCounter();
	}

	private float totalTime = 0;
	private bool isDiagPath = false;

	/// <summary>
	/// Codes are read in order and wrap around: characters 1-2 name the path and character 3 picks
	/// the group, while the first character is not read here. For "1432" that is way_43 and group
	/// 4; the path code "02" marks the diagonal path.
	/// </summary>
	private string[] duckConfigRandomArray = new string[] {
		"1222",
		"1311",
		"1432",
		"0521",
		"1001",
		"1334",
		"1122",
		"1211",
		"1332",
		"0421",
		"1512",
		"1232",
		"1025",
		"1321",
		"1412",
		"1124",
		"1132",
		"1221",
		"1312",
		"0431",
		"1522",
		"1334",
		"1025",
		"1212",
		"1331",
		"1011",
		"1422",
		"0511",
		"1112",
		"1231",
		"1322",
		"1334",
		"1025",
		"1213",
		"1221",
		"1312",
		"1431",
		"0522",
		"1121",
		"1212",
		"1331",
		"0422",
		"1511",
		"1334",
		"1025",
		"1231",
		"1322",
		"1133",
		"1131",
		"1311",
		"1025",
		"0432",
		"1521",
		"1211",
		"1332",
		"1421",
		"1025",
		"0512",
		"1111",
		"1232",
		"0334",
		"1321"
	};

	/// <summary>
	/// Tried only on a tick where the first cycle gives no bird: "0666" gives path way_66 with
	/// group 6, and "0777" gives way_77 with group 7.
	/// </summary>
	private string[] duckConfigRandomArray2 = new string[] {
		"0666", "0777"
	};

	private int duckConfigRandomArrayIndex = 0;
	private int duckConfigRandomArrayIndex2 = 0;
	private float shootCounterTotalTime = 0;
	public static int shootedDuckCounter = 0;

	void Update () {
		if (!isInitialised) {
			return;
		}

		// The spawn timer stands still while birds are frozen.
		if (!Bird.isFreezed) {
			totalTime += Time.deltaTime;
		}

		// The interval shrinks as the counter rises: with interval 1 the thresholds are 1, 0.5,
		// 0.33 and 0.25 s for counters 0 to 3.
		if (totalTime < (interval / (shootedDuckCounter + 1))) {
			return;
		}

		// The second cycle runs only if the first fails. The timer resets only on a spawn, so
		// after a failure the next frame tries again, and because both indexes advance on every
		// attempt, a failed code is skipped rather than retried.
		if (smardAddDuck(duckConfigRandomArrayIndex, duckConfigRandomArray) || smardAddDuck(duckConfigRandomArrayIndex2, duckConfigRandomArray2)) {
			totalTime = 0;
			ChechForTutorial();
		}
		duckConfigRandomArrayIndex++;
		duckConfigRandomArrayIndex2++;
	}

	/// <summary>
	/// Shows the tutorial once on level 2, after at least 7 birds exist and 7 s have passed; once
	/// is set before the lookup, so if the dynamite object is absent the tutorial is never tried
	/// again.
	/// </summary>
	void ChechForTutorial() {
		if (!once && Config.getCurrenLevel() == 2 && FlyingDuplicator.ducksInGame != null && FlyingDuplicator.ducksInGame.Count >= 7 && Time.timeSinceLevelLoad >= 7) {
			once = true;

			if (TutorialHelper.instance != null) {
				GameObject ducklinkGO = GameObject.Find("Bonus_dynamite(Clone)");
				if (ducklinkGO == null) {
					return;
				}

				TutorialHelper.instance.ShowTutorial(112,
				                                     ducklinkGO, 0);
			}
		}
	}

	private bool once = false;

	/// <summary>
	/// Returns true only when a bird was created.
	/// </summary>
	bool smardAddDuck(int arrayIndex, string[] workingArray) {
		String state = workingArray[arrayIndex % workingArray.Length];

		String pathLinkId = state.Substring(1, 2);

		// On Level_Space and Level_Winter the "02" path is treated as an ordinary one.
		isDiagPath = (pathLinkId == "02");

		if (isDiagPath) {
			if (Application.loadedLevelName == "Level_Space" || Application.loadedLevelName == "Level_Winter") {
				isDiagPath = false;
			}
		}
		
		FlyingPath path;
		// An unregistered or null path gives no bird this attempt.
		if (this.pathHash.ContainsKey("way_" + pathLinkId)) {
			path = this.pathHash["way_" + pathLinkId];
			if (path == null) {
				return false;
			}
		} else {
			return false;
		}
		
		
		GameObject duckPrefab = null;
		int index = 0;
		// Any character other than 1-7 leaves duckPrefab null, and the method returns false.
		switch (state.Substring(3, 1)) {
		case "1":
			lastGroup1_Index++;
			index = lastGroup1_Index % ducksGroup1.Length;
			if (ducksGroup1[index].isEnabled) {
				duckPrefab = ducksGroup1[index].duck;
			}
			break;
			
		case "2":
			// Groups 2, 5, 6 and 7 may be empty; then nothing is picked and their cursor does not
			// move.
			if (ducksGroup2.Length > 0) {
				lastGroup2_Index++;
				index = lastGroup2_Index % ducksGroup2.Length;
				if (ducksGroup2[index].isEnabled) {
					duckPrefab = ducksGroup2[index].duck;
				}
			}
			break;
			
		case "3":
			lastGroup3_Index++;
			index = lastGroup3_Index % ducksGroup3.Length;
			if (ducksGroup3[index].isEnabled) {
				duckPrefab = ducksGroup3[index].duck;
			}
			break;
			
		case "4":
			lastGroup4_Index++;
			index = lastGroup4_Index % ducksGroup4.Length;
			if (ducksGroup4[index].isEnabled) {
				duckPrefab = ducksGroup4[index].duck;
			}
			break;
			
		case "5":
			if (ducksGroup5.Length > 0) {
				lastGroup5_Index++;
				index = lastGroup5_Index % ducksGroup5.Length;
				
				if (ducksGroup5[index].isEnabled) {
					duckPrefab = ducksGroup5[index].duck;
				}
			}
			break;

		case "6":
			if (ducksGroup6_vehicle.Length > 0) {
				lastGroup6_Index++;
				index = lastGroup6_Index % ducksGroup6_vehicle.Length;
				if (ducksGroup6_vehicle[index].isEnabled) {
					duckPrefab = ducksGroup6_vehicle[index].duck;
				}
			}
			break;

		case "7":
			if (ducksGroup7_vehicle.Length > 0) {
				lastGroup7_Index++;
				index = lastGroup7_Index % ducksGroup7_vehicle.Length;
				if (ducksGroup7_vehicle[index].isEnabled) {
					duckPrefab = ducksGroup7_vehicle[index].duck;
				}
			}
			break;

		default:
				break;
		}
		
		if (duckPrefab != null) {
			
			// Only one bear at a time, tracked by the static Bird.isBearExist; a rejected pick has
			// still used up its group cursor.
			if (duckPrefab.name.Equals("Bear") && Bird.isBearExist) {
				return false;
			}

			if (duckPrefab.name.Equals("digger")) {
				if (isBossExist) {
					return false;
				}
			}
			
			if (duckPrefab.name.Equals("robocop")) {
				if (isBossExist) {
					return false;
				}
			}

			if (duckPrefab.name.Equals("digger") || duckPrefab.name.Equals("robocop")) {
				isBossExist = true;
			}

			var duckGO = Instantiate(duckPrefab) as GameObject;
			Bird bird = duckGO.GetComponent("Bird") as Bird;
			bird.GetComponent<PrefabPath>().prefab = duckPrefab;

			bird.pathId = path.name;
			
			int directioning = 0;

			// On an ordinary path the bird takes the heading of the first live bird on the same
			// path, so birds sharing a path fly the same way.
			if (!isDiagPath) {
				foreach (Bird bird2 in FlyingDuplicator.ducksInGame) {
					if (bird2.pathId == bird.pathId) {
						if (bird2.xStep > 0) {
							directioning = 1; 
						} else {
							directioning = -1;
						}
						break;
					}
				}
			}
			
			// Otherwise the heading is random: RoundToInt(value*10) exceeds 5 only from about 0.55
			// up, so slightly under half get +1.
			if (directioning == 0) {
				if ((Mathf.RoundToInt(UnityEngine.Random.value * 10) > 5)) {

					directioning = 1; 
				} else {
					directioning = -1;
				}
			}
			Transform duckTransform = duckGO.transform;

			// Replaces the prefab's xStep with its reciprocal times heading and path speed: xStep
			// 2, speed 100 and heading -1 give -50. The sign is what later spawns on this path
			// read back.
			bird.xStep = 1f/bird.xStep*directioning*path.speed;
			
			
			// Diagonal birds start at a random x in -1000..999 and move up. Bears start at a fixed
			// point on the side opposite their heading. Others start past the edge they fly away
			// from: half the world width plus the sprite width.
			if (isDiagPath) {
				bird.isMoveUp = true;
				duckTransform.position = new Vector3(UnityEngine.Random.Range(-1000, 1000), path.y + 50, path.depth); 
			} else if (duckPrefab.name.Equals("Bear")) {
				bird.isBear = true;
				duckTransform.position = new Vector3(660 * -directioning, 40, 280);
			} else if (bird.pathId == "way_02" && isDiagPath) {
				duckTransform.position = new Vector3(-directioning * (GameFerma.WORLD_WIDTH_3D / 2 + duckTransform.GetComponent<exSprite>().width), path.y - 300, path.depth );
			} else {
				duckTransform.position = new Vector3(-directioning * (GameFerma.WORLD_WIDTH_3D / 2 + duckTransform.GetComponent<exSprite>().width), path.y + 50, path.depth );
			}

			// Depth maps linearly onto scale, from 1.3 at depth 0 to 0.4 at leveldeapthLength;
			// half that depth gives 1.3 - 0.9 * 0.5 = 0.85.
			float maxScale = 0.4f;
			float minScale = 1.3f;
			
			float depth_level = path.depth / GameFerma.leveldeapthLength;
			float resultScale = minScale - (minScale - maxScale) * depth_level;
			
			duckTransform.localScale *= resultScale;
			
			FlyingDuplicator.ducksInGame.Add(bird);
			return true;
		}

		return false;
	}

	/// <summary>
	/// A missing attribute makes GetNamedItem return null, so reading its Value throws.
	/// </summary>
	public void addPath(XmlNode nodeItem) {
		addPath(nodeItem.Attributes.GetNamedItem("y").Value, nodeItem.Attributes.GetNamedItem("z").Value, nodeItem.Attributes.GetNamedItem("speed").Value, nodeItem.Attributes.GetNamedItem("name_id").Value );
	}

	/// <summary>
	/// Dictionary.Add throws on a duplicate name; the float overload updates the existing path in
	/// place instead.
	/// </summary>
	public void addPath(string y, string z, string speed, string name) {
		FlyingPath path = new FlyingPath();
		path.setProperties(y, z, speed, name);
		pathHash.Add(path.name, path);
	}

	public void addPath(float y, float z, float speed, string name) {

		if (pathHash.ContainsKey(name)) {
			pathHash[name].setProperties(y, z, speed, name);
		} else {
			FlyingPath path = new FlyingPath(y, z, speed, name);
			pathHash.Add(path.name, path);
		}
	}

	/// <summary>
	/// Returns the scale and z of the last bird tapped, or null when nothing is hit or the list is
	/// gone. With the default sizeScale the hit radius is 150 * 0.5 = 75.
	/// </summary>
	public static GunTargetProps checkDuckFor(Vector2 vec, float firePower = 1, float sizeScale = 0.5f, bool isDot = true, bool isNeedCount = false, GameObject weaponPrefab = null) {
		GunTargetProps temp = null;
		if (FlyingDuplicator.ducksInGame == null) {
			return temp;
		}

		polygonDrawer curPoly = null;

		// The first polygon containing the point hides birds behind it: any bird with a larger z
		// is skipped.
		for (int nn = 0; nn < FlyingDuplicator.instance.polygons.Length; nn++) {
			if (FlyingDuplicator.instance.polygons[nn].CheckInside(vec)) {
				curPoly = FlyingDuplicator.instance.polygons[nn];
				break;
			}
		}

		List<_HITED_DUCKS> finalTarget = new List<_HITED_DUCKS>(10);

		for (int k = 0; k < FlyingDuplicator.ducksInGame.Count; k++) {
			var bird = FlyingDuplicator.ducksInGame[k];

			Transform transform = bird.gameObject.transform;

			if (curPoly != null) {
				if (transform.position.z > curPoly.gameObject.transform.position.z) {
					continue;
				}
			}

			float birdBoundingRadius = 150f;

			if (bird.lifes > 0	&&
			    GeomertyController.CheckBirdTap(bird.gameObject, vec, birdBoundingRadius*sizeScale)
			    ) {
				
				
				
				var target = new _HITED_DUCKS();
				target.bird = bird;
				target.distance = Vector2.Distance(vec, transform.position);
				target.zorder = transform.position.z;
				
				finalTarget.Add(target);
			} else {
			}
		}

		if (finalTarget == null || finalTarget.Count == 0) {
			return temp;
		}



		// With this gun every hit bird is tapped, nearest first. The nearest gets the gun's
		// special death when others were hit too, and the rest follow after delays of
		// specialDeathDelay times 1, 2, 3 and so on.
		if (GunController.CurrentGunString == Gun.gunType[9]) {
			finalTarget.Sort(_HITED_DUCKS.CompareByDistance);

			temp = new GunTargetProps(finalTarget[0].bird.gameObject.transform.localScale.x, finalTarget[0].bird.gameObject.transform.position.z);

			if (finalTarget.Count > 1) {
				finalTarget[0].bird.tap(firePower, isNeedCount, weaponPrefab, GunController._curentGun.GetComponent<SpecialDeath>().specialDeath);
			} else {
				finalTarget[0].bird.tap(firePower, isNeedCount, weaponPrefab);
			}

			finalTarget.RemoveAt(0);

			int offset = 1;

			foreach (_HITED_DUCKS d in finalTarget) {
				var fireTarget = d;
				
				temp = new GunTargetProps(fireTarget.bird.gameObject.transform.localScale.x, fireTarget.bird.gameObject.transform.position.z);
				
				fireTarget.bird.tap(firePower, isNeedCount, weaponPrefab, null, GunController._curentGun.GetComponent<SpecialDeath>().specialDeathDelay * offset);
				offset++;
			}
		} else {
			// Other guns tap hit birds in ascending z; with isDot only the first is tapped and
			// returned.
			var ortoducks = from x in finalTarget
				orderby x.zorder
					select x;
			
			foreach(_HITED_DUCKS d in ortoducks) {
				var fireTarget = d;
				
				temp = new GunTargetProps(fireTarget.bird.gameObject.transform.localScale.x, fireTarget.bird.gameObject.transform.position.z);
				
				fireTarget.bird.tap(firePower, isNeedCount, weaponPrefab);
				
				
				if (isDot) {
					return temp;
				}
			}
		}
		
		return temp;
	}

	public void HideAll() {
		foreach (Bird bird2 in FlyingDuplicator.ducksInGame) {
			bird2.Hide();
		}
	}

	private bool isInitialised = false;

	/// <summary>
	/// Halts spawning and counter decay. With destroy, each bird's object is destroyed; otherwise
	/// each bird stops and its animation pauses. An exception ends the loop and is logged only when
	/// debug messages are on.
	/// </summary>
	public void StopAll(bool destroy = false) {
		this.isInitialised = false;
		try {
			for (int i = 0; i < FlyingDuplicator.ducksInGame.Count; i++) {
					if (destroy) {
						Destroy (FlyingDuplicator.ducksInGame [i].gameObject);
					} else {
						Bird bird = FlyingDuplicator.ducksInGame [i];
						bird.canMove = false;
						bird.exAnimation.Pause ();
					}
			}
		} catch (Exception e) {
			if (Config.isShowDebugMessages) {
				Debug.Log(e.Message);
			}
		}
	}

	/// <summary>
	/// Unlike init, this does not check whether the component is enabled.
	/// </summary>
	public void StartAll() {
		this.isInitialised = true;
		for (int i = 0; i < FlyingDuplicator.ducksInGame.Count; i++) {
			
			Bird bird = FlyingDuplicator.ducksInGame[i];
			bird.canMove = true;
			bird.exAnimation.Resume();
			
		}
	}
}
