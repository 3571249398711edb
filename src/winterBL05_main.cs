/*
 * Runs one of three mini levels, chosen by _levelNum. It spawns enemies from one prefab onto
 * trajectory objects, keeps the live ones in the static listObject, and damages those inside a
 * square aim area when the gun fires. WINTER_MINI_05 sends timed waves through Invoke.
 * WINTER_MINI_10 runs one yeti at a time with a life shared across runs, chaining runs through
 * zero-length iTween tweens whose oncomplete calls CreateFlyObject. SPACE_MINI_15 spawns worms,
 * and KillObject starts the next one. Start must run before OnGunFire or KillObject, because it
 * creates the list that KillObject prunes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-unit settings read when a unit spawns: animation clips, explosion and weapon prefabs,
/// health, speed, score and asset names.
/// </summary>
[System.Serializable]
public class winterBL05_unitStuct {
    public string name;
    
    public exSpriteAnimClip _exMove;
    public exSpriteAnimClip _exTap;
    public GameObject _prefab_Bang;
    public GameObject _prefab_Weapon;
	
    public float _health;
    public float _speed;
    public float _score;
    public string bundleName;
	public string AtlasName;
    public string progressIcoName;
}


public class winterBL05_main : MonoBehaviour {
    /// <summary>
    /// Counts MINI_05 waves requested so far; once it reaches ATACK_NUMBER, CreateFlyObject stops
    /// scheduling more.
    /// </summary>
    private int cutAtack;
    public enum LEVEL_NUM {
        SCENE_LEVEL_WINTER_MINI_05,
        SCENE_LEVEL_WINTER_MINI_10,
        SCENE_LEVEL_SPACE_MINI_15,
    }

    public LEVEL_NUM _levelNum;


    public GameObject _prefab_FlyObject;
    public List<GameObject> _trajectoryList;
    public List<winterBL05_unitStuct> _unitTypeList;

    /// <summary>
    /// Static, so every instance shares one list; each Start replaces it with an empty one.
    /// </summary>
    static List<GameObject> listObject;
    /// <summary>
    /// Side length of the square aim area before the gun's targetSizeScale is applied.
    /// </summary>
    const float AIM_SIZE = 300.0f;

    float timer = 0.0f;

    bool isInit = false;

    bool isGameOver = false;
    bool isGamePause = false;

    /// <summary>
    /// In MINI_10 each new yeti run starts with etiCurLife, so damage carries over between runs
    /// until the shared life is spent.
    /// </summary>
    public float etiMaxLife;
    float etiCurLife;

    /// <summary>
    /// Chosen once per MINI_05 wave; when false, every unit of that wave uses a track four entries
    /// further along the list.
    /// </summary>
    bool isLeft;
    /// <summary>
    /// Waves are 15 s apart plus a float Random.Range(-2, 3) offset, so the gap is 13 to 18 s.
    /// </summary>
    float TIME_ATACK_INTERVAL = 15.0f;
    float TIME_ATACK_RANDIM = 2.0f;
    /// <summary>
    /// With 5, the fifth call to CreateFlyObject ends the waves, so four waves are launched.
    /// </summary>
    int ATACK_NUMBER = 5;

    public void SetGameOver() {
        isGameOver = true;
        SetGamePause(true);
    }

    public void SetGamePause(bool flag) {
        isGamePause = flag;
    }

    public void IncreaseScore(int val) {
		TopPanel.addScore(val);
    }

    /// <summary>
    /// The aim area is centred on pos: scale 0.5 gives a 150 by 150 rectangle starting at pos.x -
    /// 75, pos.y - 75. Hit objects are damaged in place, and every path returns null.
    /// </summary>
    public GunTargetProps OnGunFire(Vector3 pos, GunProperties prop) {
        Rect aimRect = new Rect(pos.x - AIM_SIZE / 2.0f * prop.targetSizeScale, pos.y - AIM_SIZE / 2.0f * prop.targetSizeScale, AIM_SIZE * prop.targetSizeScale, AIM_SIZE * prop.targetSizeScale);
        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_SPACE_MINI_15) {
            spqceBL15_worm scpt;
            // A worm counts as hit if any of its parts lies inside the area. It takes damage once,
            // then the search moves to the next worm, or ends if the gun hits only one target.
            for (int i = 0; i < listObject.Count; i++) {
                scpt = listObject[i].transform.GetComponent<spqceBL15_worm>();
                if (scpt.GetDestroyStatus()) {
                    continue;
                }
                for (int j = 0; j < scpt.wormPartGO.Length; j++) {
                    if (aimRect.Contains(scpt.wormPartGO[j].transform.position)) {
                        scpt.SetDamage(prop.power);
                        if (prop.isForOneTarget) {
                            return null;
                        }
                        else {
                            break;
                        }

                    }
                }
            }
        }
        else
            if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10) {
                // Angry objects of this level are tested against the same rectangle first, so one
                // shot can hit both kinds.
                GetComponent<winterBL10_angreeCreator>().OnGunFire(pos, prop, aimRect);
                winterBL05_Objects scrpt;
                for (int i = 0; i < listObject.Count; i++) {
                    scrpt = listObject[i].transform.GetComponent<winterBL05_Objects>();
                    if (scrpt.GetDestroyStatus()) {
                        continue;
                    }
                    if (aimRect.Contains(listObject[i].transform.position)) {
                        scrpt.SetDamage(prop.power);
                        // The yeti's remaining health becomes the shared life, which is then
                        // written back together with the maximum.
                        etiCurLife = scrpt.GetHealth();
                        scrpt.SetHealth(etiCurLife, etiMaxLife);
                        // The kill is reported only when the shared life reaches zero (SetDamage
                        // adds the score), and the object is not removed here.
                        if (etiCurLife <= 0.0f) {
                            GameCompleteController.DuckKilled((GameObject)_prefab_FlyObject, null, false);
                        }
                        //объект не убиваем
                        if (prop.isForOneTarget) {
                            return null;
                        }
                        else {
                            break;
                        }
                    }
                }
            }
            else
                if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_05) {
                    winterBL05_Objects scrptd;
                    for (int i = 0; i < listObject.Count; i++) {
                        scrptd = listObject[i].transform.GetComponent<winterBL05_Objects>();
                        if (scrptd.GetDestroyStatus()) {
                            continue;
                        }
                        // Every object inside the area takes damage, unless the gun hits only one
                        // target.
                        if (aimRect.Contains(listObject[i].transform.position)) {
                            scrptd.SetDamage(prop.power);
                            if (prop.isForOneTarget) {
                                return null;
                            }
                            else {
                                continue;
                            }
                        }
                    }
                }
        return null;

    }


    int yetiTreeCount = -1;
    public void SetTreeNum(int val)
    {
    }
    public void KillObject(GameObject obj) {
        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10)
		{
			// The next yeti run follows after 2.0 to 3.9 s, since integer Random.Range excludes
			// 40. The zero-time tween serves only to call CreateFlyObject as its oncomplete.
			float randTime = Random.Range(20, 40)/10.0f;
            iTween.ScaleBy(gameObject, iTween.Hash("name", "SetTreeNum", "time", 0, "delay", randTime, "islocal", true, "oncomplete", "CreateFlyObject"));
        }
        else if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_05)
        {
            // Only a shot one is a kill; one that reached its track's end still has life.
            bool isShot = obj.GetComponent<winterBL05_Objects>().GetHealth() <= 0;
            if (isShot && (obj.GetComponent<winterBL05_Objects>().UnitName == "green samolet") && globalQuests.instance != null)
                globalQuests.instance.AddKill("SamoletGreen", 1);
            if (isShot)
                GameCompleteController.DuckKilled((GameObject)_prefab_FlyObject, null, false);
        }
        else
            CreateFlyObject();

        // In every level the object is destroyed and dropped from the list after the
        // level-specific follow-up above.
        Destroy(obj);

        listObject.Remove(obj);
    }


    /// <summary>
    /// Tracks taken by the current wave. They are cleared at the start of each wave, so units in
    /// one wave never share a track.
    /// </summary>
    List<int> listTraectoryID = new List<int>();
    void CreateUnitLevelGift() {
        winterBL05_unitStuct unitItem = _unitTypeList[Random.Range(0, _unitTypeList.Count)];


        int randDist;
        //ищем свободный трек 
        do {
            // Picks from the first half of the list, retrying until a track not yet used in this
            // wave comes up.
            randDist = Random.Range(0, _trajectoryList.Count / 2);
        } while (listTraectoryID.Contains(randDist));

        listTraectoryID.Add(randDist);

        if (!isLeft) {
            // A right-side unit takes the track four entries further on; for example, pick 2
            // becomes 6.
            randDist += 4;
        }



        GameObject obj = Instantiate(_prefab_FlyObject) as GameObject;
        // Unit settings are copied onto the spawned object, skipping null clips and prefabs.
        winterBL05_Objects scpt = obj.GetComponent<winterBL05_Objects>();
        scpt.SetTrajectory(_trajectoryList[randDist]);
        // The maximum passed here is 0, unlike the shared-life call in MINI_10.
        scpt.SetHealth(unitItem._health, 0);
        scpt.SetSpeed(unitItem._speed);
        scpt.SetScore(unitItem._score);
        scpt.UnitName = unitItem.name;
        if (unitItem._exMove != null) {
            scpt.SetTAnimationMove(unitItem._exMove);
        }
        if (unitItem._exTap != null) {
            scpt.SetTAnimationTap(unitItem._exTap);
        }
        if (unitItem._prefab_Bang != null) {
            scpt.SetTAnimationBang(unitItem._prefab_Bang);
        }

        // The new object is parked far off-screen.
        obj.transform.position = new Vector3(-10000.0f, -10000.0f, -2.0f);

        listObject.Add(obj);
    }

    public void CreateFlyObject() {
        if (isGameOver) {
            return;
        }

        if (_trajectoryList.Count == 0) {
            return;
        }

        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_05) {
            // Waves 1 and 2 spawn one unit, wave 3 spawns two and wave 4 spawns three, each unit
            // one second after the previous one.
            cutAtack++;
            if (cutAtack >= ATACK_NUMBER) {
                return;
            }

            listTraectoryID.Clear();
            if (Random.Range(0, 100) < 50) {
                isLeft = true;
            }
            else {
                isLeft = false;
            }

            if (cutAtack <= 2) {
                for (int i = 0; i < 1; i++) {
                    Invoke("CreateUnitLevelGift", 1.0f * i);
                }
            }
            else
                if (cutAtack == 3) {
                    for (int i = 0; i < 2; i++) {
                        Invoke("CreateUnitLevelGift", 1.0f * i);
                    }
                }
                else {

                    for (int i = 0; i < 3; i++) {
                        Invoke("CreateUnitLevelGift", 1.0f * i);
                    }
                }

            // Each wave schedules the next one, so the chain stops only at the wave limit or game
            // over.
            Invoke("CreateFlyObject", TIME_ATACK_INTERVAL + Random.Range(-TIME_ATACK_RANDIM, TIME_ATACK_RANDIM + 1));

            return;

        }



        // Once the shared life is zero no new run starts.
        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10 && etiCurLife <= 0.0f) {
            return;
        }

        // Random default pick, used as is for worms and re-drawn the same way for MINI_10's first
        // run.
        int randDist = Random.Range(0, _trajectoryList.Count);

        GameObject obj = Instantiate(_prefab_FlyObject) as GameObject;
        float zCoord = 0;

        winterBL05_unitStuct unitItem = _unitTypeList[Random.Range(0, _unitTypeList.Count)];

        // Worm textures are swapped on every child before the worm is set up.
        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_SPACE_MINI_15) {
            SpriteTexturesController.ChangeTexturesAllChild(obj);
            spqceBL15_worm scrpt = obj.GetComponent<spqceBL15_worm>();
            scrpt.SetTrajectory(_trajectoryList[randDist]);
            if (randDist >= 18) {
                scrpt.SetSpeed(unitItem._speed * 1.5f);//примитивное ускорение врагов из отделов 18-23
            }
            else {
                scrpt.SetSpeed(unitItem._speed);
            }
            

                    
            if (unitItem._prefab_Bang != null) {
                scrpt.SetTAnimationBang(unitItem._prefab_Bang);
            }


            zCoord = _trajectoryList[randDist].transform.position.z;
            // The worm joins the trajectory's parent and copies the trajectory's scale and z
            // depth.
            obj.transform.parent = _trajectoryList[randDist].transform.parent.transform;
            obj.transform.localScale = new Vector3(_trajectoryList[randDist].transform.localScale.x, _trajectoryList[randDist].transform.localScale.y, _trajectoryList[randDist].transform.localScale.z);
        }
        else
            if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10) {
                // Tracks follow a chain. A state of -1 gives a random track; 1 gives track 0; 4
                // gives 5; 3 gives 3 (60%) or 4; 2 gives 1 (40%) or 2.
                if (yetiTreeCount == -1) {
                    randDist = Random.Range(0, _trajectoryList.Count);
                }

                if (yetiTreeCount == 1) {
                    randDist = 0;
                }
                else if (yetiTreeCount == 4) {
                    randDist = 5;
                }
                else if (yetiTreeCount == 3) {
                    if (Random.Range(0, 100) < 60) {
                        randDist = 3;
                    }
                    else {
                        randDist = 4;
                    }
                }
                else if (yetiTreeCount == 2) {
                    if (Random.Range(0, 100) < 40) {
                        randDist = 1;
                    }
                    else {
                        randDist = 2;
                    }
                }


                // Each track sets the next state: 0 and 3 give 2, 1 gives 1, 2 and 5 give 3, and 4
                // gives 4. Example: track 0 leads to state 2, then to track 1 or 2; track 1 leads
                // to state 1 and back to track 0.
                if (randDist == 0) {
                    yetiTreeCount = 2;
                }
                else if (randDist == 1) {
                    yetiTreeCount = 1;
                }
                else if (randDist == 2) {
                    yetiTreeCount = 3;
                }
                else if (randDist == 3) {
                    yetiTreeCount = 2;
                }
                else if (randDist == 4) {
                    yetiTreeCount = 4;
                }
                else if (randDist == 5) {
                    yetiTreeCount = 3;
                }

                winterBL05_Objects scrpt = obj.GetComponent<winterBL05_Objects>();
                scrpt.SetTrajectory(_trajectoryList[randDist]);
                obj.transform.localScale = new Vector3(0.85f, 0.85f, 1.0f);
                obj.transform.parent = GameObject.Find("Middle").transform;
                obj.transform.position = new Vector3(-100000.0f, -100000.0f, -5.0f);
                // A new run starts with the shared remaining life, not a fresh one.
                scrpt.SetHealth(etiCurLife, etiMaxLife);
                scrpt.SetSpeed(unitItem._speed);
                scrpt.SetScore(unitItem._score);
                if (unitItem._exMove != null) {
                    scrpt.SetTAnimationMove(unitItem._exMove);
                }
                if (unitItem._exTap != null) {
                    scrpt.SetTAnimationTap(unitItem._exTap);
                }
                if (unitItem._prefab_Bang != null) {
                    scrpt.SetTAnimationBang(unitItem._prefab_Bang);
                }
                exClipping clp = GameObject.Find("ClippingObject").GetComponent<exClipping>();

                // The clipping object follows the track pair: tracks 0 and 1 sit at x -680, tracks
                // 2 and 3 at 0, and the rest at 680.
                if (randDist < 2) {
                    clp.transform.localPosition = new Vector3(-680, -20, 0);

                }
                else if (randDist < 4) {
                    clp.transform.localPosition = new Vector3(0, -20, 0);

                }
                else {
                    clp.transform.localPosition = new Vector3(680, -20, 0);

                }
                zCoord = 493;
            }

        // This final placement overrides the earlier one and keeps the chosen z: 493 for a yeti,
        // or the trajectory's z for a worm.
        obj.transform.position = new Vector3(-10000.0f, -10000.0f, zCoord);
        listObject.Add(obj);
    }

    void Awake() {
        SpriteTexturesController.ChangeAllTexturesInScene();//меняем текстуры из атласов

        // Each level number maps to a Config level id before Start runs.
        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_05) {
            Config.currentLevel = Config.SCENE_LEVEL_WINTER_MINI_01;
        }
        else
            if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10) {
                Config.currentLevel = Config.SCENE_LEVEL_WINTER_MINI_02;
            }
            else
                if (_levelNum == LEVEL_NUM.SCENE_LEVEL_SPACE_MINI_15) {
                    Config.currentLevel = Config.SCENE_LEVEL_SPACE_MINI_03;
                }
    }

    void Init() {
        isInit = true;
    }

    // Use this for initialization
    void Start() {
        // The shared life starts full, and listObject is created before any spawn can happen.
        etiCurLife = etiMaxLife;
		
        listObject = new List<GameObject>();
        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10) {
            // The first yeti arrives after 5.0 to 8.9 s and the first MINI_05 wave after 13 to 18
            // s; space levels spawn at once.
            float randTime = Random.Range(50, 90) / 10.0f;
            iTween.MoveBy(gameObject, iTween.Hash("name", "CreateFlyObject", "time", 0, "delay", randTime, "islocal", true, "oncomplete", "CreateFlyObject"));
        }
        else
            if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_05) {

                Invoke("CreateFlyObject", TIME_ATACK_INTERVAL + Random.Range(-TIME_ATACK_RANDIM, TIME_ATACK_RANDIM + 1));
            }
            else {
                CreateFlyObject();
            }
    }




    // Update is called once per frame
    void Update() {

        if (isGameOver) {
            return;
        }
        if (isGamePause) {
            return;
        }

        // MINI_05 is driven entirely by Invoke calls, so Update has nothing to do for it.
        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_05) {
            return;
        }


        if (!isInit) {
            Init();
        }

        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10) {
            // Every frame the clipping is rebuilt around the newest object only, using its plane
            // and its sprite material as the single clip material.
            exClipping clp = GameObject.Find("ClippingObject").GetComponent<exClipping>();
            if (listObject.Count > 0) {
                clp.clipMaterialList.RemoveRange(0, clp.clipMaterialList.Count);
                clp.planeInfoList.RemoveRange(0, clp.planeInfoList.Count);
                exPlane pln = listObject[listObject.Count - 1].GetComponent<exPlane>();
                clp.AddPlane(pln);
                clp.clipMaterialList.RemoveRange(0, clp.clipMaterialList.Count);
                clp.clipMaterialList.Add(listObject[listObject.Count - 1].GetComponent<exSprite>().renderer.material);
            }

            return;
        }

        if (_levelNum == LEVEL_NUM.SCENE_LEVEL_WINTER_MINI_10 || _levelNum == LEVEL_NUM.SCENE_LEVEL_SPACE_MINI_15) {
            return;
        }

        timer += Time.deltaTime;

        if (timer >= 6.0f)
        {
            timer = 0.0f;
            CreateFlyObject();
        }
    }
}
