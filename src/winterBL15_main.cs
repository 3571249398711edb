/*
 * Runs the timed level: Update counts elapsed time, shows the remaining time as m:ss and calls
 * SetGameOver once time runs out or lives reach zero. GunFire sends a shot from the weapon tip to
 * the aim, and OnFireEnd hit-tests the end point against the creatures in the static
 * AngryDuplicator list, destroying the first one hit and advancing quests and score. Bonus clocks
 * extend the match through IncreaseTime, and creature hits cost a life through OnAngryKick. Start
 * must reset the shared list before AngryCreate adds to it, and isGameComplete blocks further
 * updates and spawns after the end.
 */
using UnityEngine;
using System.Collections.Generic;

public class winterBL15_main:MonoBehaviour {
    public float GAME_MATCH_TIME = 10f;// secs
    public GameObject _prefab_BlackLayers;
    public GameObject _weaponFire_prefab;
    public GameObject _bang_Prefab;

    private GameObject _blackLayerGO;


    public GameObject _aimGO;
    public GameObject _weaponGO;

    public GameObject _textTimeGO;
    public GameObject _textScoreGO;

    public GameObject pauseCompleteGO;

    public List<GameObject> _unitTypeListGO;

    private MapString _timeTextString;
    private MapString _scoreTextString;

    private bool isGameComplete = false;
    private float _timeMatchLeft = 0f;
    private bool isPause = false;

    public QuestInfo[] questInfos;

    private int meters;

    public exSprite[] lifeHeards;
    /// <summary>
    /// Setting lives also updates the heart icons: hearts with an index below the count are shown,
    /// so 2 lives show hearts 0 and 1 and hide the rest. Reaching zero sets the top panel's count
    /// to 0.
    /// </summary>
    public int foxLifes {
        get{
            return _foxLifes;
        }
        set{
            if (value < 0 || value > Config.MAX_FOX_LIFES){
                new System.ArgumentOutOfRangeException();
            }
            _foxLifes = value;
            if (_foxLifes <= 0){
                TopPanel.foxLifes = 0;
            }
            for (int i = 0; i < lifeHeards.Length; i++){
                lifeHeards[i].gameObject.SetActive((_foxLifes > i)?true:false);
            }
        }
    }
    private int _foxLifes;

    /// <summary>
    /// Adds to the total match length rather than to the elapsed time, then redraws the label at
    /// once. With a total of 10, 3.4 s elapsed and val 5, the remaining 11.6 rounds to 12 and shows
    /// "0:12".
    /// </summary>
    public void IncreaseTime(int val){
        GAME_MATCH_TIME += val;
        this.gameObject.GetComponent<StatusBar>().showText("+" + val.ToString() + " " + Localization.GetText(Localization.SECONDS), true);
        int curtime = System.Convert.ToInt32(GAME_MATCH_TIME - _timeMatchLeft);
        int seconds = curtime % 60;
        int minutes = curtime / 60;
        _timeTextString.text = string.Format("{0}:{1:00}", minutes, seconds);

        // The label pops to scale 0.6 over 0.1 s, then after that delay settles back to 0.5 over
        // 0.2 s.
        iTween.ScaleTo(_timeTextString.gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.1f, "easetype", iTween.EaseType.easeInCubic));
        iTween.ScaleTo(_timeTextString.gameObject, iTween.Hash("delay",0.1f, "x", 0.5f, "y", 0.5f, "time", 0.2f, "easetype", iTween.EaseType.easeOutCubic));
        // Each bonus clock advances the second quest, whose goal is 3.
        this.questInfos[1].StatusChanged(2, this.questInfos[1].questValue + 1, 3, false);
    }

    /// <summary>
    /// The score lives only in the label text, so it is read back, increased and written out again
    /// on each call.
    /// </summary>
    private void IncreaseScore(int val){
        this.gameObject.GetComponent<StatusBar>().showText(string.Format("+{0} {1}", val, Localization.GetText(Localization.POINTS)), true);
        int score = System.Convert.ToInt16(_scoreTextString.text);
        score += val;
        _scoreTextString.text = score.ToString();

        iTween.ScaleTo(_scoreTextString.gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.1f, "easetype", iTween.EaseType.easeInCubic));
        iTween.ScaleTo (_scoreTextString.gameObject, iTween.Hash ("delay", 0.1f, "x", 0.5f, "y", 0.5f, "time", 0.2f, "easetype", iTween.EaseType.easeOutCubic));
    }

    private void SetGameOver(){
        GameObject topPanelGO = gameObject.transform.FindChild("Cabine").transform.FindChild("TopPanel").gameObject;
        GameObject bottomPanelGO = gameObject.transform.FindChild("Cabine").transform.FindChild("BottomPanel").gameObject;

        iTween.MoveBy(topPanelGO, new Vector2(0 , 200), 1f);
        iTween.MoveBy(bottomPanelGO, new Vector2(0 , -200), 1f);

        // The final score is read back from the label and passed to Config.
        int scorePlay = System.Convert.ToInt32(_scoreTextString.text);
        Config.SetCurrentScorePlay(scorePlay);

        // Parallax scrolling eases to a stop over 5 seconds instead of halting at once.
        gameObject.GetComponent<winterBL15_movingParalax>().StopParalaxMove(5f);
        gameObject.GetComponent<spaceBL05_MoveController>().SetGameOver();
        gameObject.GetComponent<winterBL15_shake>().SetGameOver();

        bool noQuestDone = true;
        LevelProps lp = this.gameObject.GetComponent<LevelsConfig>().GetLevelProps();

        int index = 0;
        // Quest results are copied by position, so questInfos needs at least as many entries as
        // lp.isQuestsComplete.
        foreach (QuestCompletion quest in lp.isQuestsComplete){
            quest.isComplete = this.questInfos[index].isDone;
            if (this.questInfos[index].isDone){
                noQuestDone = false;
            }
            index++;
        }

        // The popup receives true when no quest was done or no lives are left.
        gameObject.GetComponent<PopupsInGame>().OpenLevelComplete(noQuestDone || foxLifes <= 0);
        isGameComplete = true;
    }
    /// <summary>
    /// Pause is forwarded to the parallax and shake components, and Update here also stops counting
    /// time.
    /// </summary>
    public void GamePause(bool flag){
        isPause = flag;
        gameObject.GetComponent<winterBL15_movingParalax>().SetPause(flag);
        gameObject.GetComponent<winterBL15_shake>().SetPause(flag);
    }

    void Awake (){
        SpriteTexturesController.ChangeAllTexturesInScene();
        TopPanel.foxLifes = 3;
        Config.currentLevel = Config.SCENE_LEVEL_WINTER_MINI_03;
        Application.targetFrameRate = 60;
        // The camera width is stored only when no earlier scene has set it.
        if (GameFerma.cameraWight3d <= 0){
            float camheight = 2f * Camera.main.orthographicSize;
            float camwidth = camheight * Camera.main.aspect;

            GameFerma.cameraWight3d = camwidth;
        }
    }

    public void OnAngryKick(){
        foxLifes -=1;
        // The attack plane blinks at the camera's x and y, ten units further along z.
        attackPlane.SetPosition(new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z + 10));
        attackPlane.Blink();
        Debug.Log("OnAngryKick");
    }

    public void OnFireEnd(Vector3 pos){
        for (int i = 0; i < AngryDuplicator._angryDucksInGame.Count; i++){
            GameObject ar = AngryDuplicator._angryDucksInGame[i];
            if (ar == null){
                continue;
            }
            // The hit box is centred on x using the scaled width and starts at the pivot's y,
            // going up. For example, x 100, width 80 and scale -0.5 give x from 80 to 120, and
            // Mathf.Abs keeps mirrored creatures at a positive size.
            Rect body = new Rect(
                ar.transform.position.x - ar.GetComponent<exSprite>().width/2f * Mathf.Abs(ar.transform.localScale.x), 
                ar.transform.position.y, 
                ar.GetComponent<exSprite>().width * Mathf.Abs(ar.transform.localScale.x), 
                ar.GetComponent<exSprite>().height * Mathf.Abs(ar.transform.localScale.y)
                );
            // Rect.Contains with a Vector3 checks only x and y.
            if (body.Contains(pos)){
                if (_bang_Prefab != null){
                    GameObject bang = Instantiate(_bang_Prefab) as GameObject;
                    bang.transform.position = ar.transform.position;
                    bang.transform.localScale = ar.transform.lossyScale; 
                    bang.transform.parent = ar.transform.parent;
                }
                // Only the first creature containing the point is destroyed, because the method
                // returns right after.
                AngryDestroy(ar);
                // A kill advances the first quest (goal 5) and the third (goal 9) and scores 70.
                this.questInfos[0].StatusChanged(1, this.questInfos[0].questValue + 1, 5, false);
                this.questInfos[2].StatusChanged(3, this.questInfos[2].questValue + 1, 9, false);

                this.IncreaseScore(70);
                bgMusicController.instance.PlayRandomizeEffect(AudioEffect2_.effect2_duckExplode);
                return;
            }
        }
    }

    public void GunFire(){
        float newPosX = 0;
        float newPosY = 0;
        Quaternion newRot;
        newPosX = _weaponGO.transform.position.x;
        newPosY = _weaponGO.transform.position.y;
        newRot = _weaponGO.transform.localRotation;
        // The shot starts past the barrel tip, at the weapon's local y plus its scaled sprite
        // height plus 480 units.
        float lenToAim = _weaponGO.transform.localPosition.y + _weaponGO.GetComponent<exSprite>().height * _weaponGO.transform.localScale.y + 480;
        // The offset runs along the weapon's rotated up axis: at 0° the start is straight above,
        // and at 90° it is to the left, since x takes minus sine.
        newPosY = newPosY + lenToAim*Mathf.Cos(newRot.eulerAngles.z/180*Mathf.PI);
        newPosX = newPosX - lenToAim*Mathf.Sin(newRot.eulerAngles.z/180*Mathf.PI);

        // Both ends sit one unit behind the weapon in z.
        Vector3 startPos = new Vector3(newPosX, newPosY, _weaponGO.transform.position.z + 1);
        Vector3 endPos = new Vector3(_aimGO.transform.position.x, _aimGO.transform.position.y, _weaponGO.transform.position.z + 1);
        GameObject go = Instantiate(_weaponFire_prefab) as GameObject;
        SpriteTexturesController.ChangeTexturesAllChild(go);
        go.GetComponent<gunFirePrefab>().SetStartPos(startPos);
        go.GetComponent<gunFirePrefab>().SetEndPos(endPos);
        go.GetComponent<gunFirePrefab>().SetSpeed(25f);
        go.GetComponent<gunFirePrefab>().SetEndScale(0.5f);

        if (Config.soundsIsOn && _weaponGO.audio != null) {
            _weaponGO.audio.Play ();
        }
    }

    void Start () {
        // The creature list is static, so it is cleared here to drop objects left over from an
        // earlier run of the scene, or made here when no level before has made it.
        if(AngryDuplicator._angryDucksInGame!=null){
            AngryDuplicator._angryDucksInGame.Clear();
        }else AngryDuplicator._angryDucksInGame = new List<GameObject>();
        _timeTextString    = _textTimeGO.GetComponent<MapString>();
        _scoreTextString   = _textScoreGO.GetComponent<MapString>();

        // Bundles stay loaded for the whole level.
        BundleStreemLoader.doNotUnloadResources = true;
        foxLifes = Config.MAX_FOX_LIFES;

        // These maxima match the goals passed to StatusChanged in IncreaseTime and OnFireEnd.
        this.questInfos[0].maxQuestValue = 5;
        this.questInfos[1].maxQuestValue = 3;
        this.questInfos[2].maxQuestValue = 9;
        meters = 0;
        bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.winter03mini);
    }

    /// <summary>
    /// Destroy takes effect later in the frame, but the object leaves the list at once, so
    /// OnFireEnd will not test it again.
    /// </summary>
    public void AngryDestroy(GameObject obj){
        Destroy(obj);
        AngryDuplicator._angryDucksInGame.Remove(obj);
    }

    /// <summary>
    /// Ignored once the game is over; otherwise it creates a random unit type at the point's
    /// position and scale and tracks it in the shared list.
    /// </summary>
    public void AngryCreate(GameObject point, GameObject parent){
        if(isGameComplete){
            return;
        }
        int rands = Random.Range(0, _unitTypeListGO.Count);
        GameObject obj = Instantiate(_unitTypeListGO[rands]) as GameObject;
        obj.transform.parent = parent.transform;
        obj.transform.position = point.transform.position;
        obj.transform.localScale = point.transform.localScale;
        AngryDuplicator._angryDucksInGame.Add(obj);
    }
    void Update () {
        if(isGameComplete){
            return;
        }
        if(isPause){
            return;
        }
        _timeMatchLeft += Time.deltaTime;

        meters = meters + System.Convert.ToInt32(Time.deltaTime*100);

        int curtime = System.Convert.ToInt32(GAME_MATCH_TIME - _timeMatchLeft);

        // Clamped so the label never shows negative time; 75 s remaining shows "1:15".
        if (curtime < 0) curtime = 0;

        int seconds = curtime % 60;
        int minutes = curtime / 60;
        _timeTextString.text = string.Format("{0}:{1:00}", minutes, seconds);

        // Elapsed time must exceed the total, so the end comes on the first frame past it.
        if (_timeMatchLeft > GAME_MATCH_TIME || foxLifes <= 0){
            if(!isGameComplete){
                SetGameOver();
            }
            return ;
        }
    }
}
