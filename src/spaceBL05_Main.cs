/*
 * Runs a timed shooting round. Start builds the lane tables and the first target. Update then
 * counts down the match clock and, every DUCK_GENERATION_TIME seconds, purges flagged objects and
 * spawns a new target and an asteroid. GunFire sends a projectile toward the aim marker with
 * iTween, and when that tween ends OnFireEnd hit-tests both lists, damages the nearest target or
 * bounces the shot off an asteroid, and advances the quest counters. When the clock runs out,
 * SetGameOver freezes everything, stores the score, writes quest results into the level props and
 * opens the result popup. objectsList and asteroidList are shared by spawning, purging, pausing
 * and hit testing, and they exist only after Start has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class spaceBL05_Main : MonoBehaviour
{
    public GameObject _prefab_BackGroundGO;
    public GameObject _prefab_Objects;
    public GameObject _prefab_BlackLayers;
    public GameObject goPointTL;
    public GameObject goPointBR;
    public GameObject _aimGO;
    public GameObject _textTimeGO;
    public GameObject _textScoreGO;
    public GameObject pauseCompleteGO;
    public GameObject _prefab_gunSpheraGO;
    public GameObject gunGO;
    public GameObject topPanelGO;
    public GameObject bottomPanelGO;
    /// <summary>
    /// Kill targets for the three quests shown by quentInfos[0..2]. Start copies them into each
    /// QuestInfo's maximum.
    /// </summary>
    public int QUEST_COUNT_01 = 20;
    public int QUEST_COUNT_02 = 15;
    public int QUEST_COUNT_03 = 50;
    /// <summary>
    /// Match length in seconds, compared against the elapsed time accumulated in Update.
    /// </summary>
    public float GAME_MATCH_TIME = 10.0f;
    /// <summary>
    /// Health removed from a target per hit in OnFireEnd.
    /// </summary>
    public int DEMAGE_WEAPON = 9;

    /// <summary>
    /// Spawn caps checked at the top of CreateNewObjects and CreateAsteroid. Once a list reaches
    /// its cap, spawn calls do nothing until DeleteUnusedItems removes entries.
    /// </summary>
    private int MAX_DUCK_COUNT = 100;
    private int MAX_ASTEROID_COUNT = 30;

    /// <summary>
    /// Unit templates chosen at random when spawning. Their name decides which quest a kill counts
    /// toward in OnFireEnd.
    /// </summary>
    public List<winterBL05_unitStuct> _unitTypeList;
    public List<winterBL05_unitStuct> _asteroidList;
    /// <summary>
    /// Indexed 0, 1 and 2 by OnFireEnd, Start and SetGameOver, so at least three entries are
    /// expected.
    /// </summary>
    public QuestInfo[] quentInfos;
    private List<GameObject> objectsList;
    private List<GameObject> asteroidList;
    private List<Vector3> firstPlaneHighwayList;
    private List<Vector3> highwayList;
    /// <summary>
    /// Trajectory strings passed to spaceBL05_object.SetTrajectory. The index comes from
    /// spaceBL05_highwaySelector.
    /// </summary>
    public List<string> highwayListNew;
    public List<string> asteroidHighwayListNew;
    private List<Vector3> asteroidHighwayList;
    /// <summary>
    /// Elapsed match time in seconds, despite the name. Update subtracts it from GAME_MATCH_TIME to
    /// show the time left.
    /// </summary>
    private float _timeMatchLeft = 0.0f;
    private int _gameScore = 0;
    /// <summary>
    /// Accumulates frame time between spawn waves. It is reset to zero when a wave fires.
    /// </summary>
    private float _duckGeneratorTimer = 0;
    private float DUCK_GENERATION_TIME = 0.15f;
    private GameObject _blackLayerGO;
    private MapString _timeString;
    private MapString _scoreString;
    private bool isGameComplete = false;
    private bool isGamePause = false;
    private string sMissionQuwstion = string.Empty;

    void SetGameOver()
    {
        // Pausing first stops every object and the spawn timer before the end-of-round tweens
        // start.
        GamePause(true);
        Config.SetCurrentScorePlay(_gameScore);
        float timeTween = 0.35f;
        
        // The panels slide off screen with ignoretimescale set, so the tweens still play if time
        // scale has been stopped for the pause.
        iTween.MoveTo(topPanelGO, iTween.Hash("y", 120, "time", timeTween, "islocal", true,
            "easetype", iTween.EaseType.easeInBack, "ignoretimescale", true));
        iTween.MoveTo(bottomPanelGO, iTween.Hash("y", -260, "time", timeTween, "islocal", true,
            "easetype", iTween.EaseType.easeInBack, "ignoretimescale", true));
        ShowHideQuestInfo(false, timeTween);
        // Stays true only if no quest reached its target. OpenLevelComplete gets it so the popup
        // can tell a failed round from one with at least one quest done.
        bool noQuestDone = true;
        LevelProps levelProps = gameObject.GetComponent<LevelsConfig>().GetLevelProps();
        int i = 0;
        // Quest flags are copied by position: completion i takes quentInfos[i].isDone. The loop
        // reads one QuestInfo per entry in isQuestsComplete.
        foreach (QuestCompletion completion in levelProps.isQuestsComplete)
        {
            completion.isComplete = quentInfos[i].isDone;
            if (quentInfos[i].isDone)
            {
                noQuestDone = false;
            }
            i++;
        }   
        gameObject.GetComponent<PopupsInGame>().OpenLevelComplete(noQuestDone);
        // Setting this flag makes Update return early from now on, so SetGameOver runs once per
        // round.
        isGameComplete = true;
        gameObject.GetComponent<spaceBL05_MoveController>().SetGameOver();
    }

    /// <summary>
    /// Finds every QuestInfo in the scene, not only those in quentInfos, and shifts each one 150
    /// units along local x. It moves right when showing and left when hiding. A time of 0 moves
    /// them at once; any other value tweens over that many seconds.
    /// </summary>
    private void ShowHideQuestInfo(bool isShow = true, float time = 0.35f)
    {
        QuestInfo[] quenInfos = FindObjectsOfType(typeof(QuestInfo)) as QuestInfo[];
        foreach (QuestInfo quest in quenInfos)
        {
            if (time == 0)
            {
                quest.transform.localPosition += (isShow ? 1 : -1) * 150 * Vector3.right;
            }
            else
            {
                iTween.MoveBy(quest.gameObject, iTween.Hash("x", (isShow ? 1 : -1) * 150, "time", time, "islocal", true, "easetype", iTween.EaseType.linear,
                "ignoretimescale", true));
            }
            
        }
    }

    /// <summary>
    /// Forwards the pause flag to each live target and asteroid. Update also checks isGamePause, so
    /// the clock and spawning stop too.
    /// </summary>
    public void GamePause(bool flag)
    {
        isGamePause = flag;
        for (int i = 0; i < objectsList.Count; i++)
        {
            objectsList[i].GetComponent<spaceBL05_object>().GamePause(flag);
        }
        for (int i = 0; i < asteroidList.Count; i++)
        {
            asteroidList[i].GetComponent<spaceBL05_object>().GamePause(flag);
        }
    }

    /// <summary>
    /// Draws random unit names until one differs from sMissionQuwstion. The last line then clears
    /// the field again.
    /// </summary>
    private void GenerateMission()
    {
        string newMissionQuwstion = string.Empty;
        do
        {
            int questionID = UnityEngine.Random.Range(0, _unitTypeList.Count);
            newMissionQuwstion = _unitTypeList[questionID].name;
        } while (newMissionQuwstion == sMissionQuwstion);

        sMissionQuwstion = newMissionQuwstion;
        sMissionQuwstion = string.Empty;
    }

    void Awake()
    {
        SpriteTexturesController.ChangeAllTexturesInScene();
        Config.currentLevel = Config.SCENE_LEVEL_SPACE_MINI_01;
        // Requests a 60 fps cap from Unity for this scene.
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// Tiles 32-unit-wide background pieces between the two corner markers, starting 16 units
    /// inside the left one. Example: TL.x = -100 and BR.x = 100 give a width of 184, and 184/32 =
    /// 5.75 rounds to 6, plus 1 makes 7 tiles. Their x positions are -84, -52 and so on up to 108.
    /// </summary>
    private void CreateBg()
    {
        float bg_width = goPointBR.transform.position.x - goPointTL.transform.position.x - 16;
        int num = Convert.ToInt32(bg_width / 32) + 1;
        for (int i = 0; i < num; i++)
        {
            GameObject newBg = Instantiate(_prefab_BackGroundGO) as GameObject;
            SpriteTexturesController.ChangeTexturesAllChild(newBg);
            newBg.transform.position = new Vector3(goPointTL.transform.position.x + 16 + 32 * i, 0, 0);
            newBg.transform.parent = gameObject.transform.FindChild("BackGround").gameObject.transform;
        }
    }

    public void DeleteUnusedItems()
    {
        // Walks the list backwards so that Remove never shifts an entry that has not been visited
        // yet.
        for (int i = objectsList.Count; i > 0; i--)
        {
            GameObject newGO = objectsList[i - 1];
            if (newGO.GetComponent<spaceBL05_object>().GetDestroyFlag())
            {
                // A target whose highway move value is 1 gets an immediate replacement before it
                // is destroyed. Replacements still obey MAX_DUCK_COUNT and lane availability.
                if (newGO.GetComponent<spaceBL05_object>().GetHighwayMove() == 1)
                {
                    CreateNewObjects(false);
                }
                Destroy(newGO);
                objectsList.Remove(newGO);
            }
        }

        for (int i = asteroidList.Count; i > 0; i--)
        {
            GameObject newGO = asteroidList[i - 1];
            if (newGO.GetComponent<spaceBL05_object>().GetDestroyFlag())
            {
                Destroy(newGO);
                asteroidList.Remove(newGO);
            }
        }
    }

    public void CreateAsteroid()
    {
        if (asteroidList.Count >= MAX_ASTEROID_COUNT)
        {
            return;
        }
        spaceBL05_object.OBJECT_DIRECTION direction;
        // The same highway selector serves both targets and asteroids, so its lane list and
        // occupant list are set again before every query.
        gameObject.GetComponent<spaceBL05_highwaySelector>().SetHighwayList(asteroidHighwayListNew);
        gameObject.GetComponent<spaceBL05_highwaySelector>().SetObjectList(asteroidList);
        int highwayID = gameObject.GetComponent<spaceBL05_highwaySelector>().GetHighwayID();
        direction = gameObject.GetComponent<spaceBL05_highwaySelector>().GetDirection();
        // -1 means the selector found no usable lane, and nothing is spawned this time.
        if (highwayID == -1)
        {
            return;
        }

        int rotationSpeed = UnityEngine.Random.Range(55, 145);
        int moveSpeed = rotationSpeed;
        // Move speed is an integer from 5 to 9 because Random.Range excludes the int maximum.
        // Rotation speed is 100 times that, giving 500 to 900.
        moveSpeed = UnityEngine.Random.Range(5, 10);
        rotationSpeed = moveSpeed * 100;

        GameObject newObject = Instantiate(_prefab_Objects) as GameObject;
        SpriteTexturesController.ChangeTexturesAllChild(newObject);
        newObject.GetComponent<spaceBL05_object>().SetObjectType(spaceBL05_object.OBJECT_TYPE.asteroid);
        newObject.GetComponent<spaceBL05_object>().SetRotationSpeed(rotationSpeed);
        newObject.transform.parent = gameObject.transform.FindChild("AsteriodsConteiner").transform;

        winterBL05_unitStuct newUnit = _asteroidList[UnityEngine.Random.Range(0, _asteroidList.Count)];
        newObject.GetComponent<spaceBL05_object>().SetMoveSpeed(moveSpeed);
        newObject.GetComponent<spaceBL05_object>().SetAnimationMove(newUnit._exMove);
        // The lane string and direction from the selector fix the asteroid's path. The lane index
        // is kept on the object.
        newObject.GetComponent<spaceBL05_object>().SetTrajectory(asteroidHighwayListNew[highwayID], direction, highwayID);
        asteroidList.Add(newObject);
    }

    /// <summary>
    /// Spawns one target from a random unit template if the cap allows and a lane is free. It
    /// copies the template's health, score, speed, animations and name into the new object. Both
    /// branches of isSimpleDuck set the same speed.
    /// </summary>
    public void CreateNewObjects(bool isSimpleDuck)
    {
        if (objectsList.Count >= MAX_DUCK_COUNT)
        {
            return;
        }
        spaceBL05_object.OBJECT_DIRECTION direction;

        gameObject.GetComponent<spaceBL05_highwaySelector>().SetHighwayList(highwayListNew);
        gameObject.GetComponent<spaceBL05_highwaySelector>().SetObjectList(objectsList);
        int highwayID = gameObject.GetComponent<spaceBL05_highwaySelector>().GetHighwayID();
        direction = gameObject.GetComponent<spaceBL05_highwaySelector>().GetDirection();
        if (highwayID == -1)
        {
            return;
        }

        GameObject newObject = Instantiate(_prefab_Objects) as GameObject;
        newObject.GetComponent<spaceBL05_object>().SetObjectType(spaceBL05_object.OBJECT_TYPE.duck);
        newObject.GetComponent<spaceBL05_object>().SetRotationSpeed(0);
        newObject.transform.parent = gameObject.transform.FindChild("GameObjectsContainer").transform;

        winterBL05_unitStuct newUnit = _unitTypeList[UnityEngine.Random.Range(0, _unitTypeList.Count)];
        
        newObject.GetComponent<spaceBL05_object>().SetHealth(newUnit._health);
        newObject.GetComponent<spaceBL05_object>().SetScore(newUnit._score);
        if (isSimpleDuck)
        {
            newObject.GetComponent<spaceBL05_object>().SetMoveSpeed(newUnit._speed);
        }
        else
        {
            newObject.GetComponent<spaceBL05_object>().SetMoveSpeed(newUnit._speed);
        }
        // The bang animation is assigned only when the template defines one.
        if (newUnit._prefab_Bang != null)
        {
            newObject.GetComponent<spaceBL05_object>().SetAnimationBang(newUnit._prefab_Bang);
        }
        newObject.GetComponent<spaceBL05_object>().SetAnimationMove(newUnit._exMove);
        newObject.GetComponent<spaceBL05_object>().SetAnimationTap(newUnit._exTap);
        // The name stored here is what OnFireEnd compares with "yelow_ship" and "Purpur" to credit
        // quests.
        newObject.GetComponent<spaceBL05_object>().SetName(newUnit.name);
        newObject.GetComponent<spaceBL05_object>().SetTrajectory(highwayListNew[highwayID], direction, highwayID);
        objectsList.Add(newObject);
    }

    /// <summary>
    /// iTween completion callback for a deflected shot. It stops any remaining tweens on the shot,
    /// then destroys it.
    /// </summary>
    public void OnFireEndBack(GameObject fireObj)
    {
        iTween.Stop(fireObj);
        Destroy(fireObj);
    }

    /// <summary>
    /// iTween completion callback for a shot reaching the aim point. The shot's x/y is tested
    /// against each object's sprite rectangle, which is its sprite size times its scale, centred on
    /// its position. Among hits with health above zero, the lowest z wins. Because asteroids are
    /// scanned first and share minDistanceZ, a target counts only when it lies in front of every
    /// hit asteroid. That way an asteroid in front shields the targets behind it.
    /// </summary>
    public void OnFireEnd(GameObject fireObj)
    {
        iTween.Stop(fireObj);
        Vector2 fireHolePosition = new Vector2(fireObj.transform.position.x, fireObj.transform.position.y);
        float minDistanceZ = 9999;
        GameObject goDuck = null;
        GameObject goAsteroid = null;
        for (int i = 0; i < asteroidList.Count; i++)
        {
            GameObject goTmp = asteroidList[i];
            Rect collider = new Rect(goTmp.transform.position.x - goTmp.GetComponent<exSprite>().width / 2 * goTmp.transform.localScale.x,
                goTmp.transform.position.y - goTmp.GetComponent<exSprite>().height / 2 * goTmp.transform.localScale.y,
                goTmp.GetComponent<exSprite>().width * goTmp.transform.localScale.x,
                goTmp.GetComponent<exSprite>().height * goTmp.transform.localScale.y);

            if (collider.Contains(fireHolePosition))
            {
                if (goTmp.GetComponent<spaceBL05_object>().transform.position.z < minDistanceZ && goTmp.GetComponent<spaceBL05_object>().GetHealth() > 0 )
                {
                    minDistanceZ = goTmp.GetComponent<spaceBL05_object>().transform.position.z;
                    goAsteroid = goTmp;
                }
            }
        }

        for (int i = 0; i < objectsList.Count; i++)
        {
            GameObject goTmp = objectsList[i];
            // Target rectangles use the absolute x scale, so targets mirrored with a negative
            // scale still get a positive width.
            Rect collider = new Rect(goTmp.transform.position.x - goTmp.GetComponent<exSprite>().width / 2 * Mathf.Abs(goTmp.transform.localScale.x),
                goTmp.transform.position.y - goTmp.GetComponent<exSprite>().height / 2 * goTmp.transform.localScale.y,
                goTmp.GetComponent<exSprite>().width * Mathf.Abs(goTmp.transform.localScale.x),
                goTmp.GetComponent<exSprite>().height * goTmp.transform.localScale.y);

            if (collider.Contains(fireHolePosition))
            {
                if (goTmp.GetComponent<spaceBL05_object>().transform.position.z < minDistanceZ && goTmp.GetComponent<spaceBL05_object>().GetHealth() > 0)
                {
                    minDistanceZ = goTmp.GetComponent<spaceBL05_object>().transform.position.z;
                    goDuck = goTmp;
                }
            }
        }

        if (goDuck != null)
        {
            goDuck.GetComponent<spaceBL05_object>().SetDamage(DEMAGE_WEAPON);
            Destroy(fireObj);
            // A hit that drops health to zero or below is a kill. It always advances quest 3, and
            // it also advances quest 1 or quest 2 when the unit name matches.
            if (goDuck.GetComponent<spaceBL05_object>().GetHealth() <= 0)
            {
                if (goDuck.GetComponent<spaceBL05_object>().GetName() == "yelow_ship")
                {
                    quentInfos[0].StatusChanged(1, quentInfos[0].questValue + 1, QUEST_COUNT_01, false);
                }
                else if (goDuck.GetComponent<spaceBL05_object>().GetName() == "Purpur")
                {
                    quentInfos[1].StatusChanged(2, quentInfos[1].questValue + 1, QUEST_COUNT_02, false);
                }
                quentInfos[2].StatusChanged(3, quentInfos[2].questValue + 1, QUEST_COUNT_03, false);
            }
        }
        else if (goAsteroid != null)
        {
            // A hit on an asteroid shows its energy field, and the shot is re-parented to the
            // camera so it can fly to a random spot in camera-local space.
            goAsteroid.GetComponent<spaceBL05_object>().ShowEnergyField();
            fireObj.transform.parent = Camera.main.transform;
            float height = 2f * Camera.main.orthographicSize;
            float width = height * Camera.main.aspect;
            // Picks a spot away from the screen centre. Example: orthographicSize 5 and aspect 1.6
            // give height 10 and width 16. Then posX = 2 + Range(0,13) - 8, which is -6 to 6, and
            // values from 1 to 4 in either direction are pushed out to ±5. Likewise posY = 2 +
            // Range(0,6) - 5, which is -3 to 2, and ±1 becomes ±2. A value of exactly 0 is left as
            // it is.
            int posX = Convert.ToInt32(width * 0.1f) + UnityEngine.Random.Range(0, Convert.ToInt32(width * 0.8f)) - Convert.ToInt32(width / 2);
            int posY = Convert.ToInt32(height * 0.2f) + UnityEngine.Random.Range(0, Convert.ToInt32(height * 0.6f)) - Convert.ToInt32(height / 2);
            if (posX < 0 && posX > -Convert.ToInt32(width * 0.3f))
            {
                posX = -Convert.ToInt32(width * 0.3f);
            }
            else if (posX > 0 && posX < Convert.ToInt32(width * 0.3f))
            {
                posX = Convert.ToInt32(width * 0.3f);
            }
            if (posY < 0 && posY > -Convert.ToInt32(height * 0.2f))
            {
                posY = -Convert.ToInt32(height * 0.2f);
            }
            else if (posY > 0 && posY < Convert.ToInt32(height * 0.2f))
            {
                posY = Convert.ToInt32(height * 0.2f);
            }
            // The shot moves for 0.05 s while it grows to 1.75 scale, then OnFireEndBack destroys
            // it.
            iTween.MoveTo(fireObj, iTween.Hash("time", 0.05f, "islocal", true, "x", posX, "y", posY,
                "EaseType", iTween.EaseType.linear, "oncomplete", "OnFireEndBack", "oncompletetarget", gameObject, "oncompleteparams", fireObj));
            iTween.ScaleTo(fireObj, iTween.Hash("time", 0.05f, "islocal", true, "x", 1.75f, "y", 1.75f,
                "EaseType", iTween.EaseType.linear));
        }
        else
        {
            // A shot that hits nothing is removed at once.
            Destroy(fireObj);
        }
    }

    /// <summary>
    /// Plays the gun sound only when sounds are enabled and the gun has an audio source. It spawns
    /// a plasma sphere at the gun's FireBegin child. The sphere flies to the aim marker in 0.05 s
    /// while shrinking to 0.05 scale. Its completion calls OnFireEnd on this object and passes the
    /// sphere along.
    /// </summary>
    private void ShowGunLight()
    {
        if (Config.soundsIsOn && gunGO.audio != null)
        {
            gunGO.audio.Play();
        }
        exSprite goSprite = gunGO.GetComponent<exSprite>();
        GameObject newFireObj = Instantiate(_prefab_gunSpheraGO) as GameObject;
        SpriteTexturesController.ChangeTexturesAllChild(newFireObj);
        exSprite newSprite = newFireObj.GetComponent<exSprite>();
        // The sphere takes its sprite from the gun's own atlas, looked up by frame name.
        newSprite.SetSprite(goSprite.atlas, goSprite.atlas.GetIndexByName("SpaceBL15_PlasmaSphera"), false);
        newFireObj.transform.position = gunGO.transform.FindChild("FireBegin").transform.position;
        iTween.MoveTo(newFireObj, iTween.Hash("name", "ShowGunLightMove", "time", 0.05f, "islocal", true, "x", _aimGO.transform.position.x, "y", _aimGO.transform.position.y,
                "EaseType", iTween.EaseType.linear, "oncomplete", "OnFireEnd", "oncompletetarget", gameObject, "oncompleteparams", newFireObj));
        iTween.ScaleTo(newFireObj, iTween.Hash("name", "ShowGunLightScale", "time", 0.05f, "islocal", true, "x", 0.05f, "y", 0.05f,
                "EaseType", iTween.EaseType.linear));
    }

    public void GunFire()
    {
        ShowGunLight();
    }

    /// <summary>
    /// Fills the lane tables. Five front lanes sit at z = 1, and eight lanes are split over z = 2
    /// and z = 3. The asteroid table repeats the nine z = 1 and z = 2 entries.
    /// </summary>
    private void CreateHighwayList()
    {
        Vector3 highway;
        highway = new Vector3(0, 650, 1);
        firstPlaneHighwayList.Add(highway);
        highway = new Vector3(0, 350, 1);
        firstPlaneHighwayList.Add(highway);
        highway = new Vector3(0, 50, 1);
        firstPlaneHighwayList.Add(highway);
        highway = new Vector3(0, -150, 1);
        firstPlaneHighwayList.Add(highway);
        highway = new Vector3(0, -450, 1);
        firstPlaneHighwayList.Add(highway);	

        highway = new Vector3(0, 550, 2);
        highwayList.Add(highway);
        highway = new Vector3(0, 250, 2);
        highwayList.Add(highway);
        highway = new Vector3(0, -50, 2);
        highwayList.Add(highway);
        highway = new Vector3(0, -250, 2);
        highwayList.Add(highway);	

        highway = new Vector3(0, 450, 3);
        highwayList.Add(highway);
        highway = new Vector3(0, 150, 3);
        highwayList.Add(highway);
        highway = new Vector3(0, -150, 3);
        highwayList.Add(highway);
        highway = new Vector3(0, -350, 3);
        highwayList.Add(highway);	

        ////астероиды
        highway = new Vector3(0, 650, 1);
        asteroidHighwayList.Add(highway);
        highway = new Vector3(0, 350, 1);
        asteroidHighwayList.Add(highway);
        highway = new Vector3(0, 50, 1);
        asteroidHighwayList.Add(highway);
        highway = new Vector3(0, -150, 1);
        asteroidHighwayList.Add(highway);
        highway = new Vector3(0, -450, 1);
        asteroidHighwayList.Add(highway);	

        highway = new Vector3(0, 550, 2);
        asteroidHighwayList.Add(highway);
        highway = new Vector3(0, 250, 2);
        asteroidHighwayList.Add(highway);
        highway = new Vector3(0, -50, 2);
        asteroidHighwayList.Add(highway);
        highway = new Vector3(0, -250, 2);
        asteroidHighwayList.Add(highway);
    }

    void Start()
    {
        _timeString = _textTimeGO.GetComponent<MapString>();
        _scoreString = _textScoreGO.GetComponent<MapString>();
        
        bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.space01mini);

        // Lists must exist before CreateHighwayList and the first spawn, because both add to them.
        asteroidList = new List<GameObject>();
        objectsList = new List<GameObject>();
        highwayList = new List<Vector3>();
        firstPlaneHighwayList = new List<Vector3>();
        asteroidHighwayList = new List<Vector3>();
        CreateHighwayList();
        CreateNewObjects(false);
        GenerateMission();
        // Adding 0 only writes the starting score text and skips the popup and pulse.
        IncreaseGameScore(0);
        quentInfos[0].maxQuestValue = QUEST_COUNT_01;
        quentInfos[1].maxQuestValue = QUEST_COUNT_02;
        quentInfos[2].maxQuestValue = QUEST_COUNT_03;
        // Sets the static life counter on TopPanel to 3 for this round.
        TopPanel.foxLifes = 3;
    }

    /// <summary>
    /// Adds val to the score and refreshes the text. Any nonzero change also shows a status-bar
    /// popup and pulses the score text from 0.5 to 0.6 scale and back over 0.3 s.
    /// </summary>
    public void IncreaseGameScore(int val)
    {
        _gameScore += val;
        _scoreString.text = _gameScore.ToString();
        if (val == 0)
        {
            return;
        }
        gameObject.GetComponent<StatusBar>().showText(val.ToString(),true);
        iTween.ScaleTo(_scoreString.gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.1f, "easetype", iTween.EaseType.easeInCubic));
        iTween.ScaleTo(_scoreString.gameObject, iTween.Hash("delay", 0.1f,"x", 0.5f, "y", 0.5f, "time", 0.2f, "easetype", iTween.EaseType.easeOutCubic));
    }

    void Update()
    {
        if (isGameComplete)
        {
            return;
        }
        if (isGamePause)
        {
            return;
        }

        _timeMatchLeft += Time.deltaTime;
        // Convert.ToInt32 rounds to the nearest whole second instead of truncating. With
        // GAME_MATCH_TIME 10 and 0.6 s elapsed, 9.4 becomes 9, shown as "0:09". With 75 s left it
        // shows "1:15".
        int time = System.Convert.ToInt32(GAME_MATCH_TIME - _timeMatchLeft);
        if (time < 0)
        {
            time = 0;
        }
        int sec = time % 60;
        int min = time / 60;
        _timeString.text = String.Format("{0}:{1:00}", min, sec);
        // The round ends on the first frame where elapsed time passes the match length. The music
        // stops after the results popup is opened.
        if (_timeMatchLeft > GAME_MATCH_TIME)
        {
            if (!isGameComplete)
            {
                SetGameOver();
                bgMusicController.instance.StopSound();
            }
            return;
        }

        // The frame that fires a wave does not add its deltaTime, so waves come slightly more than
        // 0.15 s apart. Each wave purges flagged objects first, which frees slots before the new
        // target and asteroid are attempted.
        if (_duckGeneratorTimer >= DUCK_GENERATION_TIME)
        {
            _duckGeneratorTimer = 0;
            DeleteUnusedItems();
            CreateNewObjects(true);
            CreateAsteroid();
        }
        else
        {
            _duckGeneratorTimer += Time.deltaTime;
        }
    }
}
