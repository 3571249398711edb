/*
 * Runs the level-complete screen. On start it reads the finished play's results from Config, keeps
 * the level high score, adds the earned coins to the total, marks completed sub-quests for the
 * level, and clears the per-play values, so a later read of those values sees them reset. For the
 * first location only, it then fills three quest photos from the level's atlas and animates stars
 * for sub-quests completed now but not before, with staggered delays. It schedules the score
 * counter to start after the last star. Update counts the score up on screen, chains into the coin
 * counter, and lets a click on a photo toggle the board between the results panel and that quest's
 * description.
 */
using UnityEngine;
using CrystalSDK;

public class locationComplete_camscript : MonoBehaviour {

    /// <summary>
    /// One description file per location, picked with locationnum - 1; Start returns before loading
    /// for any location above 1, so only the first entry is read.
    /// </summary>
    public TextAsset[] xmlLocationDescription;
    /// <summary>
    /// One quest-photo atlas per level, picked with levelnum - 1, so level 15 needs at least 15
    /// entries; a texture of the same name is also loaded from Resources for the photo materials.
    /// </summary>
    public exAtlas[] exQuestAtlas;
    //класс для видимых объектов
    GameObject _descriptionPhoto1 = null;
    GameObject _descriptionPhoto2 = null;
    GameObject _descriptionPhoto3 = null;
    GameObject _textScoreGO = null;
    GameObject _textMoneyGO = null;
    GameObject _levelResult = null;
    GameObject _levelDescription1 = null;
    GameObject _levelDescription2 = null;
    GameObject _levelDescription3 = null;
    GameObject _levelDescriptionText = null;

    //------------ - Internal data
    int locationnum = 0;
    int levelnum = 0;
    string languages = null;
    /// <summary>
    /// Quest number whose description was last requested (1 to 3), or 0 for none; ShowResults
    /// compares it with a new request to decide whether to toggle.
    /// </summary>
    int qestshow = 0;
    bool isResultsShow = false;
    /// <summary>
    /// The three quest descriptions for this level, indexed by quest number minus one.
    /// </summary>
    string[] levelDescription = null;
    /// <summary>
    /// Totals from the finished play, kept here because Start resets the Config values to 0; Update
    /// counts the display up to these.
    /// </summary>
    int iCurrentScoreCount = 0;
    int iCurrentCoinsCount = 0;
    /// <summary>
    /// Update runs coin counting only while score counting is off, and the score counter schedules
    /// the coin counter when it finishes.
    /// </summary>
    bool isScoreCounting = false;
    bool isMoneyCounting = false; 
    GameObject _buttonBackGO;
    GameObject _buttonShopGO;
    GameObject _buttonForwardGO;
    GameObject _buttonReplayGO;
    /// <summary>
    /// Drops each button 149.8 units below its current position and tweens it back to the recorded
    /// y after 0.2 seconds with an elastic ease, so the buttons spring into place; the y values
    /// must be captured before the drop.
    /// </summary>
    private void ShowButtons()
    {
        float posYBack  = _buttonBackGO.transform.position.y;
        float posYShop  = _buttonShopGO.transform.position.y;
        float posYForw  = _buttonForwardGO.transform.position.y;
        float posYRepla = _buttonReplayGO.transform.position.y;
        _buttonBackGO.transform.position = new Vector3(_buttonBackGO.transform.position.x, _buttonBackGO.transform.position.y - 149.8f, _buttonBackGO.transform.position.z);
        _buttonShopGO.transform.position = new Vector3(_buttonShopGO.transform.position.x, _buttonShopGO.transform.position.y - 149.8f, _buttonShopGO.transform.position.z);
        _buttonForwardGO.transform.position = new Vector3(_buttonForwardGO.transform.position.x, _buttonForwardGO.transform.position.y - 149.8f, _buttonForwardGO.transform.position.z);
        _buttonReplayGO.transform.position = new Vector3(_buttonReplayGO.transform.position.x, _buttonReplayGO.transform.position.y - 149.8f, _buttonReplayGO.transform.position.z);
        iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 1.25f, "delay", 0.2f, "islocal", true, "x", _buttonBackGO.transform.position.x, "y", posYBack, "EaseType", "easeOutElastic"));
        iTween.MoveTo(_buttonShopGO, iTween.Hash("time", 1.25f, "delay", 0.2f, "islocal", true, "x", _buttonShopGO.transform.position.x, "y", posYShop, "EaseType", "easeOutElastic"));
        iTween.MoveTo(_buttonForwardGO, iTween.Hash("time", 1.25f, "delay", 0.2f, "islocal", true, "x", _buttonForwardGO.transform.position.x, "y", posYForw, "EaseType", "easeOutElastic"));
        iTween.MoveTo(_buttonReplayGO, iTween.Hash("time", 1.25f, "delay", 0.2f, "islocal", true, "x", _buttonReplayGO.transform.position.x, "y", posYRepla, "EaseType", "easeOutElastic"));        
    }
    /// <summary>
    /// Tweens each button 149.8 units down from where it is now over 0.4 seconds with a back-in
    /// ease, the reverse of the ShowButtons drop.
    /// </summary>
    public void HideButtons()
    {
        iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 0.4f, "delay", 0.0f, "islocal", true, "x", _buttonBackGO.transform.position.x, "y", _buttonBackGO.transform.position.y - 149.8f, "EaseType", "easeInBack"));
        iTween.MoveTo(_buttonShopGO, iTween.Hash("time", 0.4f, "delay", 0.0f, "islocal", true, "x", _buttonShopGO.transform.position.x, "y", _buttonShopGO.transform.position.y - 149.8f, "EaseType", "easeInBack"));
        iTween.MoveTo(_buttonForwardGO, iTween.Hash("time", 0.4f, "delay", 0.0f, "islocal", true, "x", _buttonForwardGO.transform.position.x, "y", _buttonForwardGO.transform.position.y - 149.8f, "EaseType", "easeInBack"));
        iTween.MoveTo(_buttonReplayGO, iTween.Hash("time", 0.4f, "delay", 0.0f, "islocal", true, "x", _buttonReplayGO.transform.position.x, "y", _buttonReplayGO.transform.position.y - 149.8f, "EaseType", "easeInBack"));
    }
    /// <summary>
    /// Switches the board between the results panel (flag true) and the description of quest
    /// questsel (flag false). A request equal to the stored state is flipped, so a repeated click
    /// toggles: from results, clicking photo 1 gives (false, 1) and shows description 1; clicking
    /// again matches the stored state, becomes (true, 1) and shows results.
    /// </summary>
    private void ShowResults(bool flag, int questsel)
    {
        if (flag == isResultsShow && questsel == qestshow)
           flag = !flag;

        isResultsShow = flag;
        qestshow      = questsel;

       // The results panel and its two counters are shown or hidden together.
       _levelResult.renderer.enabled = flag;
       _levelResult.transform.FindChild("coins_count").gameObject.renderer.enabled = flag;
       _levelResult.transform.FindChild("points_count").gameObject.renderer.enabled = flag;

        // Only the description image matching questsel is shown, and only while results are
        // hidden.
        _levelDescription1.transform.renderer.enabled = !flag && (questsel == 1);
        _levelDescription2.transform.renderer.enabled = !flag && (questsel == 2);
        _levelDescription3.transform.renderer.enabled = !flag && (questsel == 3);
        _levelDescriptionText.transform.renderer.enabled = !flag;

        if (!flag)
        {
            // questsel must be 1 to 3 here, since it indexes the three-entry description array.
            _levelDescriptionText.GetComponent<TextMesh>().text = levelDescription[questsel - 1];
        }        
    }

    /// <summary>
    /// Makes quest qestid's star appear by setting its scale to zero and tweening it to 1 after
    /// dellayTyme seconds; qestid must be 1, 2 or 3, since any other value leaves star null.
    /// </summary>
    private void SetQestComplete(float dellayTyme, int qestid)
    {        
        GameObject star = null;
        switch (qestid)
        {            
            case 1:
                star = _descriptionPhoto1.transform.FindChild("star_01").gameObject;
                break;
            case 2:
                star = _descriptionPhoto2.transform.FindChild("star_01").gameObject;
                break;
            case 3:
                star = _descriptionPhoto3.transform.FindChild("star_01").gameObject;
                break;
        }
        // The renderer is enabled here because Start hides the stars of sub-quests not completed
        // before this play.
        star.transform.renderer.enabled = true;       
        star.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);           

        iTween.ScaleTo(star, iTween.Hash("time", 0.5d, "islocal", true, "x", 1.0, "y", 1.0, "delay", dellayTyme, "easetype", "easeOutBack"));//(time, islocal, x, y, delay, EaseType)
    }

    /// <summary>
    /// Called through Invoke from Start once the star delays have passed; Update does the counting.
    /// </summary>
    private void StartScoreCounting()
    {
        isScoreCounting = true;
    }
    /// <summary>
    /// Called through Invoke from Update half a second after the score counter finishes.
    /// </summary>
    private void StartMoneyCounting()
    {
        isMoneyCounting = true;
    }

	// Use this for initialization
	void Start () {

        // Buttons are cached first because ShowButtons and HideButtons use these fields.
        _buttonBackGO    = gameObject.transform.FindChild("button_back").gameObject;
        _buttonShopGO    = gameObject.transform.FindChild("button_shop").gameObject;
        _buttonForwardGO    = gameObject.transform.FindChild("button_forward").gameObject;
        _buttonReplayGO = gameObject.transform.FindChild("button_replay").gameObject;

        locationnum = Config.getCurrentLocation();
        levelnum = Config.getCurrenLevel();
        languages = Config.getCurrentLang();

        // A stored 0 is treated as the first location or level, so the value-minus-one indexing
        // below stays in range.
        if (locationnum == 0) locationnum = 1;
        if (levelnum == 0) levelnum = 1;
        
        // These statuses are read before this play's results are written below, so they tell which
        // stars were earned earlier; only quests completed now but not then are animated.
        bool SubQuestStatus =Config.getLevelSubQuestStatus(1, levelnum);
        bool SubQuestStatus2 =Config.getLevelSubQuestStatus(2, levelnum);
        bool SubQuestStatus3 = Config.getLevelSubQuestStatus(3, levelnum);        

        // Per-play completion flags use indices 0 to 2 for quests 1 to 3.
        bool isQuestComplete1     = Config.GetCurrentQuestCompletePlay(0);
        bool isQuestComplete2     = Config.GetCurrentQuestCompletePlay(1);
        bool isQuestComplete3     = Config.GetCurrentQuestCompletePlay(2);

        //видимость кнопки След. Уровня
        if (levelnum < 15)
        {
            // The forward button is enabled when the next level is already open or any quest was
            // completed this play; from level 15 up it is left as the scene has it.
            GameObject buttonForward = gameObject.transform.FindChild("button_forward").gameObject;
            buttonForward.SetActive(false);
            if (!Config.getLevelIsOpen(levelnum + 1))
            {
                if (isQuestComplete1 || isQuestComplete2 || isQuestComplete3)  
                    buttonForward.SetActive(true);
            }
            else 
                buttonForward.SetActive(true);
        }

        //установка полученных очков и денег
        iCurrentScoreCount = Config.GetCurrentScorePlay();
        iCurrentCoinsCount = Config.GetCurrentCoinsPlay();

        // The high score is stored per level and location and replaced only by a higher score; the
        // per-play score is then reset to 0.
        int hightSocore = Config.getLevelHightScore(levelnum, locationnum);

        if (hightSocore < iCurrentScoreCount)
        {
            Config.setLevelHightScore(levelnum, locationnum, iCurrentScoreCount);
        }

        Config.SetCurrentScorePlay(0);
       
        // Earned coins are added to the total and the per-play count zeroed, so a second pass
        // finds 0 and adds nothing.
        if (iCurrentCoinsCount != 0)
        {        
            Config.setFullCoinsCount(Config.getFullCoinsCount() + iCurrentCoinsCount);
            Config.SetCurrentCoinsPlay(0);
        }

        //установка квестов с фотографиями
        if (isQuestComplete1)
        {
            Config.setLevelSubQuestStatus(1, levelnum, true);
        }
        if (isQuestComplete2)
        {           
            Config.setLevelSubQuestStatus(2, levelnum, true);
        }
        if (isQuestComplete3)
        {            
            Config.setLevelSubQuestStatus(3, levelnum, true);
        }
         
        //установка полученных квестов 
        Config.SetCurrentQuestCompletePlay(0,false);
        Config.SetCurrentQuestCompletePlay(1,false);
        Config.SetCurrentQuestCompletePlay(2,false);

        qestshow = 0;

        exSprite exspr = gameObject.transform.FindChild("level_number").GetComponent<exSprite>();
        // The sprite name uses the level in two digits, e.g. level 7 gives
        // LevelCompleteMenu_07Text.
        int curIndSpr = exspr.atlas.GetIndexByName("LevelCompleteMenu_" +  levelnum.ToString("00") +"Text");
        exspr.SetSprite(exspr.atlas, curIndSpr, false);
        // Everything below, including photo setup, the counters and ShowButtons, runs only for
        // location 1; elsewhere the counters never start.
        if (locationnum > 1)
            return; //если не локация дорог , подгрузка описаний квестов не нужна

        levelDescription = Config.LoadQestsDescription(xmlLocationDescription[locationnum - 1], languages, levelnum);

        // With isResultsShow false, the ShowResults(true, 0) call below is not a repeat, so
        // results are shown rather than toggled off.
        isResultsShow = false;

        // Photos are looked up by name across the whole scene, not among this object's children.
        _descriptionPhoto1 = GameObject.Find("photo_01");
        _descriptionPhoto2 = GameObject.Find("photo_02");
        _descriptionPhoto3 = GameObject.Find("photo_03");       

        exSprite sprPhoto1 = _descriptionPhoto1.GetComponent<exSprite>();
        exSprite sprPhoto2 = _descriptionPhoto2.GetComponent<exSprite>();
        exSprite sprPhoto3 = _descriptionPhoto3.GetComponent<exSprite>();
        exSprite sprPhotoStar1 = _descriptionPhoto1.transform.FindChild("star_01").GetComponent<exSprite>();
        exSprite sprPhotoStar2 = _descriptionPhoto2.transform.FindChild("star_01").GetComponent<exSprite>();
        exSprite sprPhotoStar3 = _descriptionPhoto3.transform.FindChild("star_01").GetComponent<exSprite>();

        GameObject descriptionResult = gameObject.transform.FindChild("board").gameObject;
        _levelResult = descriptionResult.transform.FindChild("level_result").gameObject;
        _levelDescription1 = descriptionResult.transform.FindChild("level1_descript").gameObject;
        _levelDescription2 = descriptionResult.transform.FindChild("level2_descript").gameObject;
        _levelDescription3 = descriptionResult.transform.FindChild("level3_descript").gameObject;
        _levelDescriptionText = descriptionResult.transform.FindChild("LevelDescriptionText").gameObject;

        _textScoreGO = descriptionResult.transform.FindChild("level_result").gameObject.transform.FindChild("points_count").gameObject;
        _textMoneyGO = descriptionResult.transform.FindChild("level_result").gameObject.transform.FindChild("coins_count").gameObject;
        // Counters start at 0 because Update parses this text as the current displayed value each
        // frame.
        _textScoreGO.GetComponent<TextMesh>().text = "0";
        _textMoneyGO.GetComponent<TextMesh>().text = "0";

        ShowResults(true, 0);  

        // The texture named after the level's atlas is assigned to all three photo materials
        // below.
        Texture2D pngResult  = Resources.Load(exQuestAtlas[levelnum - 1].name) as Texture2D;        

        sprPhotoStar1.SetSprite(sprPhotoStar1.atlas, sprPhotoStar1.atlas.GetIndexByName("LevelCompleteMenu_Star_active"), false);
        sprPhotoStar2.SetSprite(sprPhotoStar2.atlas, sprPhotoStar2.atlas.GetIndexByName("LevelCompleteMenu_Star_active"), false);
        sprPhotoStar3.SetSprite(sprPhotoStar3.atlas, sprPhotoStar3.atlas.GetIndexByName("LevelCompleteMenu_Star_active"), false);
        
        // Photo sprite names hold location, level and photo number in two digits, e.g. location 1,
        // level 3, photo 2 gives QuestPhoto_Location_01_Level_03_Photo_02Color.
        sprPhoto1.SetSprite(exQuestAtlas[levelnum - 1], exQuestAtlas[levelnum - 1].GetIndexByName("QuestPhoto_Location_" + locationnum.ToString("00") + "_Level_" + levelnum.ToString("00") + "_Photo_" + (1).ToString("00")+"Color"), false);
        sprPhoto2.SetSprite(exQuestAtlas[levelnum - 1],exQuestAtlas[levelnum - 1].GetIndexByName("QuestPhoto_Location_" + locationnum.ToString("00") + "_Level_" + levelnum.ToString("00") + "_Photo_" + (2).ToString("00")+"Color"), false);
        sprPhoto3.SetSprite(exQuestAtlas[levelnum - 1],exQuestAtlas[levelnum - 1].GetIndexByName("QuestPhoto_Location_" + locationnum.ToString("00") + "_Level_" + levelnum.ToString("00") + "_Photo_" + (3).ToString("00")+"Color"), false);

        sprPhoto1.renderer.material.mainTexture = pngResult;
        sprPhoto2.renderer.material.mainTexture = pngResult;
        sprPhoto3.renderer.material.mainTexture = pngResult;

        //видимость звезд
        if (!SubQuestStatus)
        {
            // Stars start hidden for sub-quests not completed before this play; SetQestComplete
            // reveals the newly completed ones.
            _descriptionPhoto1.transform.FindChild("star_01").gameObject.transform.renderer.enabled = false;
        }
        if (!SubQuestStatus2)
        {
            _descriptionPhoto2.transform.FindChild("star_01").gameObject.transform.renderer.enabled = false;
        }
        if (!SubQuestStatus3)
        {
            _descriptionPhoto3.transform.FindChild("star_01").gameObject.transform.renderer.enabled = false;
            
        }

        //анимированая настройка квестов с фотографиями
        float dxTime = 0.25f;
        // Each new star starts 0.6 seconds after the previous one, the first at 0.25; with two new
        // stars the delays are 0.25 and 0.85, and dxTime ends at 1.45, when score counting starts.
        if (isQuestComplete1 && (!SubQuestStatus))
        {           
            SetQestComplete(dxTime, 1);
            dxTime += 0.6f;
        }
        if (isQuestComplete2 && (!SubQuestStatus2))
        {  
            SetQestComplete(dxTime, 2);
            dxTime += 0.6f;
        }
        if (isQuestComplete3 && (!SubQuestStatus3))
        {  
            SetQestComplete(dxTime, 3);
            dxTime += 0.6f;
        }
        Invoke("StartScoreCounting",dxTime);

        // Levels 5, 10 and 15 show only the first photo; this runs after the star setup, so it
        // also hides stars 2 and 3 even if SetQestComplete just enabled them.
        if (levelnum == 5 || levelnum == 10 || levelnum == 15)
        {
            _descriptionPhoto2.transform.renderer.enabled = false;
            _descriptionPhoto3.transform.renderer.enabled = false;
            _descriptionPhoto2.transform.FindChild("star_01").gameObject.transform.renderer.enabled = false;
            _descriptionPhoto3.transform.FindChild("star_01").gameObject.transform.renderer.enabled = false;
        }

        //кнопки сложность и перезапуск уровня
        ShowButtons();        
    }

	/// <summary>
	/// On mouse release, maps the pointer to world space at this object's z and tests it against
	/// each photo's box in order; the first hit toggles that description and returns, skipping the
	/// counter step for that frame. Otherwise it advances whichever counter is active.
	/// </summary>
	void Update () {

        if (Input.GetMouseButtonUp(0))
        {//клик миши

            Vector2 pos = Input.mousePosition;

            // _descriptionPhoto1 is null outside location 1, since Start returns before assigning
            // it, so clicks are ignored there.
            if (gameObject == null || _descriptionPhoto1 == null)
                return;

            Vector3 posCamera = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, gameObject.GetComponent<Transform>().position.z));

            //клик по фотографии 1
            Rect colliderPhoto1;  //проверяем если клик в поле квадрата камеры
            // The rectangle is the collider's x-y extent around the photo's world position plus
            // collider center, using the collider size as is, without the object's scale or
            // rotation.
            colliderPhoto1 = new Rect(_descriptionPhoto1.transform.position.x +
                                        _descriptionPhoto1.GetComponent<BoxCollider>().center.x -
                                        _descriptionPhoto1.GetComponent<BoxCollider>().size.x / 2,
                                        _descriptionPhoto1.transform.position.y +
                                        _descriptionPhoto1.GetComponent<BoxCollider>().center.y -
                                        _descriptionPhoto1.GetComponent<BoxCollider>().size.y / 2,
                                        _descriptionPhoto1.GetComponent<BoxCollider>().size.x,
                                        _descriptionPhoto1.GetComponent<BoxCollider>().size.y);
            if (colliderPhoto1.Contains(posCamera))
            {
                ShowResults(false, 1);
                return;
            }

            //клик по фотографии 2
            Rect colliderPhoto2;  //проверяем если клик в поле квадрата камеры
            colliderPhoto2 = new Rect(_descriptionPhoto2.transform.position.x +
                                        _descriptionPhoto2.GetComponent<BoxCollider>().center.x -
                                        _descriptionPhoto2.GetComponent<BoxCollider>().size.x / 2,
                                        _descriptionPhoto2.transform.position.y +
                                        _descriptionPhoto2.GetComponent<BoxCollider>().center.y -
                                        _descriptionPhoto2.GetComponent<BoxCollider>().size.y / 2,
                                        _descriptionPhoto2.GetComponent<BoxCollider>().size.x,
                                        _descriptionPhoto2.GetComponent<BoxCollider>().size.y);

            if (colliderPhoto2.Contains(posCamera))
            {
                ShowResults(false, 2);
                return;
            }

            //клик по фотографии 3
            Rect colliderPhoto3;  //проверяем если клик в поле квадрата камеры
            colliderPhoto3 = new Rect(_descriptionPhoto3.transform.position.x +
                                        _descriptionPhoto3.GetComponent<BoxCollider>().center.x -
                                        _descriptionPhoto3.GetComponent<BoxCollider>().size.x / 2,
                                        _descriptionPhoto3.transform.position.y +
                                        _descriptionPhoto3.GetComponent<BoxCollider>().center.y -
                                        _descriptionPhoto3.GetComponent<BoxCollider>().size.y / 2,
                                        _descriptionPhoto3.GetComponent<BoxCollider>().size.x,
                                        _descriptionPhoto3.GetComponent<BoxCollider>().size.y);

            if (colliderPhoto3.Contains(posCamera))
            {
                ShowResults(false, 3);
                return;
            }
        }
           
        //отображение количественых параметров
        int currentScore = 0;
        int score = 0;
        if (isScoreCounting)
        {            
            // The displayed text is the counter's state; it is parsed, advanced and written back
            // each frame.
            currentScore = System.Convert.ToInt16(_textScoreGO.GetComponent<TextMesh>().text);
            // The step is half the total per second of frame time, so counting takes about two
            // seconds for any total: 600 at 0.02 seconds per frame adds 6 per frame. A step
            // rounding to 0 becomes 1 so small totals still advance, and a total of 0 finishes on
            // the first frame because 1 is clamped back to 0.
            score =  System.Convert.ToInt16((iCurrentScoreCount*Time.deltaTime)/2);
            if (score == 0) score = 1;
            currentScore += score;
            // Clamping lets the equality test below hit the exact total instead of overshooting
            // it.
            if (currentScore > iCurrentScoreCount) currentScore = iCurrentScoreCount;
            _textScoreGO.GetComponent<TextMesh>().text = string.Format("{0}", currentScore);
            if (currentScore == iCurrentScoreCount)
            {
                isScoreCounting = false;
                // Pulse the counter to scale 12 and back to 10, then start coin counting half a
                // second later.
                iTween.ScaleTo(_textScoreGO, iTween.Hash("time", 0.2d, "islocal", true, "x", 12, "y", 12));//(time, islocal, x, y)
                iTween.ScaleTo(_textScoreGO, iTween.Hash("time", 0.2d, "islocal", true, "x", 10.0f, "y", 10.0f,"delay", 0.1f));//
                Invoke("StartMoneyCounting", 0.5f);
            }
        }
        else
        {
            if (isMoneyCounting)
            {
                // Same stepping and clamping as the score counter, applied to the coins earned
                // this play.
                currentScore = System.Convert.ToInt16(_textMoneyGO.GetComponent<TextMesh>().text);
                score = System.Convert.ToInt16((iCurrentCoinsCount * Time.deltaTime) / 2);
                if (score == 0) score = 1;
                currentScore += score;
                if (currentScore > iCurrentCoinsCount) currentScore = iCurrentCoinsCount;
                _textMoneyGO.GetComponent<TextMesh>().text = string.Format("{0}", currentScore);
                if (currentScore == iCurrentCoinsCount)
                {
                    isMoneyCounting = false;
                    iTween.ScaleTo(_textMoneyGO, iTween.Hash("time", 0.2d, "islocal", true, "x", 12, "y", 12));//(time, islocal, x, y)
                    iTween.ScaleTo(_textMoneyGO, iTween.Hash("time", 0.2d, "islocal", true, "x", 10.0f, "y", 10.0f, "delay", 0.1f));
                }
            }
        }        
	}  
}
