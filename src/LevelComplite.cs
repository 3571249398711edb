/*
 * Runs the end-of-level popup for both a finished level and a timed-out one, with the static
 * TimeIsOut choosing between them. Start sets up the buttons, sound and caption, and may play an
 * ending video after level 50. It then calls PlayVideoBeforeStart, either directly or from the
 * video player's hide callback, to fill in quest images, quest texts, stars and social buttons.
 * OnStartComplete unlocks the buttons and decides which tutorial or rate prompt comes next. Every
 * button handler shares the disableButtosProccesing lock, so only one action runs; each action
 * closes the popup, fades to black and starts a delayed load with Invoke.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelComplite : PopUp
{
    /// <summary>
    /// Static, so it is set before this popup exists and is read by Start, OnStartComplete and
    /// NextButtonClicked to pick the failure layout and the replay path.
    /// </summary>
    public static bool TimeIsOut = false;

    /// <summary>
    /// Continues after the optional bonus video: closes the popup, keeps bundle resources across
    /// the coming scene load, fades to black and, after 0.55 s, loads the level chosen by
    /// BonusLevelLoad. It is called directly or as the video player's hide callback.
    /// </summary>
    private void OnPlayVideoBeforeLeftCenterButtonClicked()
    {
        base.CloseButtonClicked();

        BundleStreemLoader.doNotUnloadResources = true;

        if (GameFerma.instance != null)
            GameFerma.instance.black.animation.Play("GUIFadeIn");
        Invoke("BonusLevelLoad", (float)0.55);
    }
    protected override void LeftCenterButtonClicked()
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow)
            return;
        if (disableButtosProccesing)
            return;

        bgMusicController.instance.PlayEffect(AudioEffect_.effect_levelCompleButtonCubes);

        // Locked before any video or fade starts, so taps during them are ignored; it stays locked
        // because the popup closes.
        disableButtosProccesing = true;

        bool isVideoWasPlayed = false;
        string videoName = string.Empty;
        // Levels below 21 use BONUS_LEVEL_FARM, levels 21 to 35 use BONUS_LEVEL_WINTER and all
        // higher levels use BONUS_LEVEL_SPACE; BonusLevelLoad and the tutorial choice use the same
        // thresholds.
        if (levelNumber < 21)
        {
            // With no player prefab, VideoController plays the video itself and reports whether it
            // did; with a prefab it only returns a name for the prefab to play.
            if (_prefab_VideoPlayer == null)
            {
                isVideoWasPlayed = VideoController.PlayVideoByLevel(VideoController.BONUS_LEVEL_FARM, true);
            }
            else
            {
                videoName = VideoController.PlayVideoByLevelUrl(VideoController.BONUS_LEVEL_FARM, true);
            }

        }
        else if (levelNumber < 36)
        {
            if (_prefab_VideoPlayer == null)
            {
                isVideoWasPlayed = VideoController.PlayVideoByLevel(VideoController.BONUS_LEVEL_WINTER, true);
            }
            else
            {
                videoName = VideoController.PlayVideoByLevelUrl(VideoController.BONUS_LEVEL_WINTER, true);
            }
        }
        else
        {
            if (_prefab_VideoPlayer == null)
            {
                isVideoWasPlayed = VideoController.PlayVideoByLevel(VideoController.BONUS_LEVEL_SPACE, true);
            }
            else
            {
                videoName = VideoController.PlayVideoByLevelUrl(VideoController.BONUS_LEVEL_SPACE, true);
            }
        }

        if (videoName != string.Empty)
            isVideoWasPlayed = true;

        // The ad is only considered when no video played and the player's age is above the edge
        // age, so one tap here never gives both.
        if (!isVideoWasPlayed)
        {
            if (Config.ageOfGamer > Config.edgeAgeOfGamer)
                FuseMainController.ShowAdv();
        }

        // If there is no prefab or no name to play, the bonus level loads at once; for example a
        // prefab with an empty returned name skips the player entirely.
        if (_prefab_VideoPlayer == null || videoName == string.Empty)
        {
            OnPlayVideoBeforeLeftCenterButtonClicked();
            return;
        }

        GameObject ob = Instantiate(_prefab_VideoPlayer) as GameObject;
        // The callback is set before playback so the bonus load waits until the player hides.
        ob.GetComponent<VideoPlayer_Controller>().actionOnHideComplete = OnPlayVideoBeforeLeftCenterButtonClicked;
        ob.GetComponent<VideoPlayer_Controller>().PlayVideoByName(videoName);
    }

    void BonusLevelLoad()
    {
        // Levels 1 to 20 load 200, 21 to 35 load 400 and 36 to 50 load 600; for example level 27
        // loads 400.
        if (levelNumber <= 20)
            Config.LoadLevel(200);
        else if (levelNumber <= 35)
            Config.LoadLevel(400);
        else if (levelNumber <= 50)
            Config.LoadLevel(600);
    }
    protected override void RightCenterButtonClicked()
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow)
            return;
        if (disableButtosProccesing)
            return;

        disableButtosProccesing = true;

        // The ad needs an age strictly above the edge age; at exactly the edge age the share
        // buttons still show (see Start), but no ad does.
        if (Config.ageOfGamer > Config.edgeAgeOfGamer)
            FuseMainController.ShowAdv();

        base.CloseButtonClicked();

        if (GameFerma.instance != null)
            GameFerma.instance.black.animation.Play("GUIFadeIn");
        Invoke("RestartCurrentLevel", (float)0.55);
    }
    private bool isWillShowTutorialOrRate()
    {
        // A pending rate prompt takes priority, so no tutorial is predicted when it will show.
        if (RateApp_Controller.isShowrateApp())
            return false;

        // Tutorial 109 takes precedence at every level whenever quest awards exist.
        if (Config.globalQuestsAwardsCount > 0 && !Config.IsTotorialWasShown(109))
            return true;
        if (levelNumber <= 20)
            return !Config.IsTotorialWasShown(108);
        if (levelNumber <= 35)
            return !Config.IsTotorialWasShown(113);

        return !Config.IsTotorialWasShown(114);
    }
    private void OnTutorialShowWasComplete(int num)
    {
    }
    private void OnTutorialWasClosed(int num)
    {
        // Unlocks the buttons first, because the handlers called next return at once while the
        // lock is set.
        disableButtosProccesing = false;

        if (num == 109)
        {
            GrannyClickProcess(buttonGranny);
            return;
        }

        // Closing a level tutorial (108, 113 or 114) acts like pressing the left center button.
        LeftCenterButtonClicked();
    }
    private void OnStartComplete()
    {
        disableButtosProccesing = false;
        // LevelAwards starts only here, after the buttons are unlocked.
        GetComponent<LevelAwards>().OnStart();

        if (TutorialHelper.instance != null)
        {
            // While tutorial 109 waits, the buttons stay locked and neither a level tutorial nor
            // the rate prompt starts; 109 opens later from OnGrannyShow.
            if (Config.globalQuestsAwardsCount > 0 && !Config.IsTotorialWasShown(109))
            {
                disableButtosProccesing = true;
                return;
            }
        }

        // A timed-out level unlocks the buttons and shows no tutorial or rate prompt.
        if (TimeIsOut)
        {
            disableButtosProccesing = false;
            return;
        }

        if (TutorialHelper.instance != null)
        {
            if (levelNumber <= 20)
            {
                // ShowTutorial is called even for a tutorial already seen, but the buttons are
                // locked only for an unseen one, whose closing unlocks them in
                // OnTutorialWasClosed.
                if (!Config.IsTotorialWasShown(108))
                    disableButtosProccesing = true;
                TutorialHelper.instance.ShowTutorial(108, leftCenter, 1.3f);
            }
            else if (levelNumber <= 35)
            {
                if (!Config.IsTotorialWasShown(113))
                    disableButtosProccesing = true;
                TutorialHelper.instance.ShowTutorial(113, leftCenter, 1.3f);
            }
            else
            {
                if (!Config.IsTotorialWasShown(114))
                    disableButtosProccesing = true;
                TutorialHelper.instance.ShowTutorial(114, leftCenter, 1.3f);
            }
        }

        // The rate prefab is created only when TryShowrateApp returns true.
        if (RateApp_Controller.TryShowrateApp())
        {
            Instantiate(_prefab_RateApp);
        }
    }
    private void PlayVideoBeforeStart()
    {
        // Hiding the granny button here also skips its handler wiring below.
        if (Config.globalQuestsAwardsCount <= 0)
            buttonGranny.gameObject.SetActive(false);

        int count = 1;
        int i = 0;
        foreach (GameObject ob in questImages)
        {
            exSprite sp = ob.GetComponent<exSprite>();
            if (sp != null)
            {
                // The sprite name joins the two-digit level number and the 1-based image index;
                // for level 7, the second image looks up "Level-07.2".
                sp.SetSprite(LocationsAtlases[i], LocationsAtlases[i].GetIndexByName("Level-" + string.Format("{0:00}", levelNumber) + "." + count.ToString()));
            }
            count++;
        }

        int j = 1;
        foreach (GameObject ob in questText)
        {
            // j is the 1-based quest number, so it indexes star from 0 as j - 1.
            bool isComplte = Config.getLevelSubQuestStatus(j, levelNumber);
            if (isComplte)
            {
                star[j - 1].transform.FindChild("StarGold").gameObject.SetActive(true);
            }

            // The localization key is QUEST_DISCRIPTION, then the level, "_" and j, and the text
            // wraps at 360 units through SetDescription.
            SetDescription(Localization.GetText(Localization.QUEST_DISCRIPTION + levelNumber.ToString() + "_" + j.ToString()), ob.GetComponent<exSpriteFont>(), text_test, -1, 360f);
            j++;
        }

        // Only visible buttons get handlers; when the Facebook button's jump ends, FBJumpEnd may
        // start an automatic share.
        if (buttonFaceBook != null && buttonFaceBook.gameObject.activeSelf)
        {
            buttonFaceBook.doUpAction = FBClickProcess;
            buttonFaceBook.gameObject.GetComponent<startJumper>().OnJumpEnd = FBJumpEnd;
        }

        if (buttonTwitter != null && buttonTwitter.gameObject.activeSelf)
        {
            buttonTwitter.doUpAction = TWClickProcess;
        }

        if (buttonGranny != null && buttonGranny.gameObject.activeSelf)
        {
            buttonGranny.doUpAction = GrannyClickProcess;
            buttonGranny.gameObject.GetComponent<startJumper>().OnJumpEnd = OnGrannyShow;
        }


    }
    protected override void Start()
    {
        base.Start();
        // The buttons stay locked until OnStartComplete unlocks them.
        disableButtosProccesing = true;

        string endGameVideo = string.Empty;

        if (TutorialHelper.instance != null)
        {
            // Registers this popup's callbacks on the shared TutorialHelper, replacing whatever
            // handlers were set before.
            TutorialHelper.instance.TutorialShowWasComplete = OnTutorialShowWasComplete;
            TutorialHelper.instance.TutorialCompletedAction = OnTutorialWasClosed;

            if (isWillShowTutorialOrRate())
                disableButtosProccesing = true;
        }

        TouchScreenController touchController = FindObjectOfType(typeof(TouchScreenController)) as TouchScreenController;
        if (touchController != null)
        {
            // Turns the gameplay touch controller off while the popup covers the level.
            touchController.enabled = false;
        }

        // Players below the edge age never see the share buttons; otherwise, on success, each one
        // is shown only if its network is logged in.
        if (Config.ageOfGamer < Config.edgeAgeOfGamer)
        {
            buttonTwitter.gameObject.SetActive(false);
            buttonFaceBook.gameObject.SetActive(false);
        }
        else if (!TimeIsOut)
        {
            bgMusicController.instance.PlayEffect(AudioEffect_.effect_levelCompleShareButtons);

            buttonTwitter.gameObject.SetActive(TwitterBinding.isLoggedIn());
            buttonFaceBook.gameObject.SetActive(Config.FBauth);
        }

        isEndGame = true;
        // Read here because the caption, the failure log and all level thresholds depend on it.
        levelNumber = Config.getCurrenLevel();

        exSprite nextButtonExSprite = nextButton.GetComponent<exSprite>();
        if (Config._DEBUG && nextButtonExSprite == null)
        {
            Debug.LogError("!!! nextButton exSprite Fail");
            Debug.Break();
        }

        GetComponent<CaptionTextController>().levelNum = levelNumber;

        // The failure layout hides the share buttons again, turns the next button into a replay
        // sprite, hides both center buttons and logs "Level_N_Finished_Fail".
        if (TimeIsOut)
        {
            bgMusicController.instance.PlayEffect(AudioEffect_.effect_levelCompleteFail);

            if (buttonFaceBook != null)
                buttonFaceBook.gameObject.SetActive(false);
            if (buttonTwitter != null)
                buttonTwitter.gameObject.SetActive(false);

            GetComponent<CaptionTextController>().isComplete = false;
            if (nextButtonExSprite != null)
            {
                nextButtonExSprite.SetSprite(nextButtonExSprite.atlas, nextButtonExSprite.atlas.GetIndexByName("replay"));
            }

            if (hiScore != null)
                hiScore.SetActive(false);

            leftCenter.gameObject.SetActive(false);
            rightCenter.gameObject.SetActive(false);

            FlurryAgent.Instance.LogEvent("Level_" + levelNumber.ToString() + "_Finished_Fail");
        }
        else
        {
            bgMusicController.instance.PlayEffect(AudioEffect_.effect_levelCompleteSuccses);

            GetComponent<CaptionTextController>().isComplete = true;
            if (nextButtonExSprite != null)
            {
                nextButtonExSprite.SetSprite(nextButtonExSprite.atlas, nextButtonExSprite.atlas.GetIndexByName("right"));
            }
            // Level 50 hides the next button and requests the ending video under level id 51.
            if (levelNumber == 50)
            {
                nextButton.SetActive(false);

                if (_prefab_VideoPlayer == null)
                {
                    VideoController.PlayVideoByLevel(51, false);
                }
                else
                {
                    endGameVideo = VideoController.PlayVideoByLevelUrl(51, false);
                }
            }
        }

        // When the prefab plays the ending video, filling the content waits for its hide callback.
        if (endGameVideo != string.Empty)
        {
            GameObject ob = Instantiate(_prefab_VideoPlayer) as GameObject;
            ob.GetComponent<VideoPlayer_Controller>().actionOnHideComplete = PlayVideoBeforeStart;
            ob.GetComponent<VideoPlayer_Controller>().PlayVideoByName(endGameVideo);
        }
        else
            PlayVideoBeforeStart();
    }
    private void OnGrannyShow(GameObject self)
    {
        // Sets the callback again before tutorial 109, so closing it leads to GrannyClickProcess.
        TutorialHelper.instance.TutorialCompletedAction = OnTutorialWasClosed;
        TutorialHelper.instance.ShowTutorial(109, self, 0);
    }
    void RestartCurrentLevel()
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow)
            return;

        BundleStreemLoader.doNotUnloadResources = true;
        // Resets the time scale in case the level left it paused or slowed.
        Time.timeScale = 1;

        // The two mini scenes and levels 8 and 16 reload directly; any other level hides the scene
        // objects and opens the shop prefab instead.
        if (Application.loadedLevelName == Config.SCENE_LEVEL_WINTER_MINI_01 || Application.loadedLevelName == Config.SCENE_LEVEL_SPACE_MINI_02)
        {
            Config.LoadLevel(Config.getCurrenLevel());
            return;
        }

        if (LevelDescription.levelNumber == 8 || LevelDescription.levelNumber == 16)
        {
            Config.LoadLevel(LevelDescription.levelNumber);
            return;
        }

        HideAllGameObjects();

        GameObject _popUp = Instantiate(_prefab_Shop) as GameObject;

        // Keeps the camera's z but moves it to x = 0, y = 0, and puts the shop at the origin so it
        // appears in view.
        Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
        _popUp.transform.position = Vector3.zero;
    }
    protected override void NextButtonClicked()
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow)
            return;
        if (disableButtosProccesing)
            return;

        disableButtosProccesing = true;

        base.CloseButtonClicked();

        // After a time-out the next button shows a replay sprite, so it restarts the level like
        // RightCenterButtonClicked.
        if (TimeIsOut)
        {
            PopUp.dontTouchPlane = false;
            if (GameFerma.instance != null)
                GameFerma.instance.black.animation.Play("GUIFadeIn");

            if (Config.ageOfGamer > Config.edgeAgeOfGamer)
                FuseMainController.ShowAdv();
            Invoke("RestartCurrentLevel", (float)0.55);
        }
        else
        {
            PopUp.dontTouchPlane = true;
            // The level number goes up before the description opens, so the description shows the
            // next level.
            Config.setCurrenLevel(Config.getCurrenLevel() + 1);

            if (!TimeIsOut)
                if (Config.ageOfGamer > Config.edgeAgeOfGamer)
                    FuseMainController.ShowAdv();
            Invoke("OnOpenDescription", (float)0.55);
        }
    }
    private void OnOpenDescription()
    {
        // Uses a PopupsInGame in the scene if one exists and falls back to GameFerma otherwise.
        PopupsInGame popsInGame = FindObjectOfType(typeof(PopupsInGame)) as PopupsInGame;
        if (popsInGame != null)
        {
            popsInGame.OpenLevelDesctiption();
            return;
        }

        if (GameFerma.instance != null)
            GameFerma.instance.OpenDescription();
    }
    protected override void CloseButtonClicked()
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow)
            return;

        if (disableButtosProccesing)
            return;

        disableButtosProccesing = true;

        if (Config.ageOfGamer > Config.edgeAgeOfGamer)
            FuseMainController.ShowAdv();

        base.CloseButtonClicked();
        Config.CURRENT_MENU_SCENE = _MenuScenes.mapsMenu;
        // GameFerma handles the change to the maps menu itself; without it the scene loads through
        // SceneLoader, aimed at the menu scene or the map scene depending on isMapInPrefab.
        if (GameFerma.instance != null)
        {
            GameFerma.instance.gotoMainMenu("openMapsMenu");
            return;
        }

        if (MenuAll_cameraScript.isMapInPrefab)
        {
            Config.CURRENT_MENU_SCENE = _MenuScenes.mapsMenu;

            SceneLoader.sceneNameToLoad = "MenusAll";
            Application.LoadLevel("SceneLoader");
        }
        else
        {
            SceneLoader.sceneNameToLoad = "Map";
            Application.LoadLevel("SceneLoader");
        }
    }
    protected override void OnDestroy()
    {
        // Clears the static end-screen flag that Start set, so it does not outlive this popup.
        isEndGame = false;
        base.OnDestroy();

        if (coinsCounter != null)
            Destroy(coinsCounter);
    }
    public GameObject coins;
    public GameObject exps;
    public GameObject level1;
    public GameObject badge1;
    public GameObject expsBack1;
    public GameObject[] questImages;
    public GameObject[] questText;
    public GameObject[] star;
    public GameObject coinsImage;
    public GameObject coinsBack3;
    public static bool isEndGame = false;

    public exAtlas[] LocationsAtlases;

    public GameObject hiScore;
    public buttons3 buttonTwitter;
    public buttons3 buttonFaceBook;
    public buttons3 buttonGranny;

    public GameObject coinsCounter;

    public exSpriteFont text_test;

    /// <summary>
    /// Set in Start from Config; every level threshold in this class reads it.
    /// </summary>
    private int levelNumber = 0;
    /// <summary>
    /// A single lock shared by every button handler and the tutorial flow.
    /// </summary>
    private bool disableButtosProccesing = false;

    public GameObject _prefab_VideoPlayer;

    public GameObject _prefab_RateApp;

    ////////////////////////////////
    //SOCIAL

    private IEnumerator wait(float _time, buttons3 _button)
    {
        // Waits, then posts through FBClickProcess; used only by the automatic share.
        yield return new WaitForSeconds(_time);
        FBClickProcess(_button);
    }
    void FBJumpEnd(GameObject _self)
    {
        // The automatic share runs only when Facebook is logged in and auto-share is on, 0.5 s
        // after the jump ends.
        if (Config.FBauth && Config.isFBAutoShare)
        {
            StartCoroutine(wait(0.5f, _self.GetComponent<buttons3>()));
        }
    }
    void FBClickProcess(buttons3 _button)
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow)
            return;

        if (!Config.FBauth)
            return;

        // The %level_num and %score_count placeholders are replaced in the localized template; the
        // same text goes to Twitter.
        string message = Localization.GetText("POPUP_COMPLETE_SOCIAL_MESSAGE").Replace("%level_num",Config.getCurrenLevel().ToString());
        message = message.Replace("%score_count", Config.GetCurrentScorePlay().ToString());
        FacebookPlugin.post2Wall(message);

        // Hides the button after posting, so one press gives one post.
        _button.gameObject.GetComponent<startJumper>().DoHide();
    }
    void TWClickProcess(buttons3 _button)
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow)
            return;

        if (!TwitterBinding.isLoggedIn())
        {
            return;
        }
        string message = Localization.GetText("POPUP_COMPLETE_SOCIAL_MESSAGE").Replace("%level_num", Config.getCurrenLevel().ToString());
        message = message.Replace("%score_count", Config.GetCurrentScorePlay().ToString());
		TwitterBinding.postStatusUpdate(message);

        _button.gameObject.GetComponent<startJumper>().DoHide();
    }
    void GrannyClickProcess(buttons3 _button)
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow)
            return;

        if (disableButtosProccesing)
            return;

        // Locks like the other actions, so granny, restart and bonus cannot all start.
        disableButtosProccesing = true;

        base.CloseButtonClicked();

        if (GameFerma.instance != null)
            GameFerma.instance.black.animation.Play("GUIFadeIn");
        BundleStreemLoader.doNotUnloadResources = true;
        // Waits 0.5 s for the fade, then OnGrannyShow1 loads granny_room through SceneLoader with
        // its tutorial flag off.
        Invoke("OnGrannyShow1", (float)0.5);
    }
    void OnGrannyShow1()
    {
        SceneLoader.isShowTutorial = false;
        SceneLoader.sceneNameToLoad = "granny_room";
        Application.LoadLevel("SceneLoader");
    }

    private void SetDescription(string str, exSpriteFont fontToShow, exSpriteFont tmpFont, int count, float MAX_WIDTH = 330)
    {
        List<string> strings = new List<string>();

        const char c_stop_1 = ' ';

        // Splits on single spaces; two spaces in a row give an empty word, and "a b" gives "a" and
        // "b".
        int start = 0;
        do
        {
            int index = str.IndexOf(c_stop_1, start);
            if (index == -1)
            {
                index = str.Length;
                // Stops when nothing is left after the last space, so an empty string gives no
                // words and a trailing space adds no empty word.
                if ((index - start) <= 0) break;
            }
            string substr = str.Substring(start, index - start);
            strings.Add(substr);
            start = index + 1;
        } while (start < str.Length);


        // The hidden font measures each word and is turned off again at the end.
        tmpFont.gameObject.SetActive(true);
        fontToShow.text = string.Empty;
        float sum_width = 0;

        // Commits the cleared text before the words are added.
        fontToShow.Commit();

        for (int i = 0; i < strings.Count; i++)
        {
            string str1 = strings[i];
            str1 += " ";
            tmpFont.text = str1;
            tmpFont.Commit();
            // A word that would push the line past MAX_WIDTH starts a new line, unless the line is
            // still empty; with widths 200, 150 and 100 and a limit of 360, the sum goes 200, 350,
            // then a break with the new line's sum at 100.
            if (sum_width + tmpFont.boundingRect.width > MAX_WIDTH && sum_width > 0)
            {
                fontToShow.text += "\n";
                sum_width = tmpFont.boundingRect.width;
            }
            else
            {
                sum_width += tmpFont.boundingRect.width;
            }
            fontToShow.text += str1;
            
        }
        tmpFont.gameObject.SetActive(false);
    }
}
