/*
 * Builds a horizontal strip of 18 video tiles with a row of page dots, lets the user drag or fling
 * it, and eases the nearest tile to world x 0. Tapping the centred tile plays its video, or offers
 * to buy the unlock for its location. Start builds the dots and the tiles before selecting page 0,
 * because SetActivePage indexes both lists with the same number. Update turns mouse motion into
 * steps for Scrolling, which clamps at both ends and keeps activePage on the tile nearest x 0. A
 * purchase lowers ResourceMenu_Main.FullCoinsCount, then UnlockCurrentLocation saves the unlock
 * flags and updates the tiles in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class VideoScene_camScript : MonoBehaviour
{
    /// <summary>
    /// Template cloned once per page by CreatePagePoint.
    /// </summary>
    public VideoScene_pageSelectorPrefab curPageGOorign;
    /// <summary>
    /// Template cloned once per tile by CreateVideoPage.
    /// </summary>
    public VideoScene_videoPrefab videoPrefabOrign;
    
    /// <summary>
    /// Dots and tiles share indices: entry i of each list belongs to page i, and SetActivePage
    /// relies on this.
    /// </summary>
    private List<VideoScene_pageSelectorPrefab> arrayPoint;
    private List<VideoScene_videoPrefab> arrayVideo;
    
    GameObject containerGO = null;
    GameObject captionGO = null;
    GameObject ropeGO = null;
    
    public GameObject _prefab_MessageBoxUnlock;
    public GameObject _prefab_MessageBoxNotMoney;
    
    GameObject _buttonBackGO = null;
    
    /// <summary>
    /// Index of the tile nearest x 0; a release in Update is tested only against this tile.
    /// </summary>
    private int activePage = 0;
    /// <summary>
    /// True from press to release; it chooses between drag handling and easing in Update.
    /// </summary>
    private bool bMousePressed = false;
    /// <summary>
    /// Set once a drag step moves the strip; a release while it is set is not a tap.
    /// </summary>
    private bool isMoving = false;
    private Vector3 v3OldPos;
    private Vector3 v3StartPos;
    /// <summary>
    /// While dragging, the x motion summed since the last reversal. On release it is divided by the
    /// elapsed time, and its sign tells GetDistance which side to target.
    /// </summary>
    private float scrollVelocity;
    /// <summary>
    /// World x of the snap target tile, taken at release; easing moves it toward 0 and stops there.
    /// </summary>
    private float distance;
    private float timeTouchBegin;
    /// <summary>
    /// Sign of the last nonzero drag step; used when a release carries no velocity.
    /// </summary>
    private float direction;
    /// <summary>
    /// How far the pointer must travel in x from the press point before dragging moves the strip.
    /// </summary>
    public float sensetivityScroll;
    GameObject messageBoxGOunlock = null;
    GameObject MessageBoxNotMoney = null;
 
    /// <summary>
    /// Coin prices that ShowMB charges per location; any other location name is priced 0.
    /// </summary>
    private int FARM_COST_VALUE = 1500;
    private int WINTER_COST_VALUE = 5000;
    private int SPACE_COST_VALUE = 15000;
    private int MD_COST_VALUE = 30000;
    
    /// <summary>
    /// Indices 0 to 17 each have a case in CreateVideoPage; a higher index would fall through with
    /// an empty movie name.
    /// </summary>
    int pageCount = 18;
    
    /// <summary>
    /// When unset, videos play in Handheld's full-screen player; otherwise a copy of this prefab
    /// plays them.
    /// </summary>
    public GameObject _prefab_videoPlayer;
    
    //
    // Core
    //
    
    void Awake() {
		SpriteTexturesController.ChangeAllTexturesInScene();
        Application.targetFrameRate = 60;
    }
    
    
    
    /// <summary>
    /// Same slide-in as the trophy screen: drops the back button 149.8 units, then tweens it
    /// elastically back to the saved y.
    /// </summary>
    void ShowButtons() {
        float y_orign;
        
        y_orign = _buttonBackGO.transform.position.y;
        _buttonBackGO.transform.position = new Vector3(_buttonBackGO.transform.position.x, _buttonBackGO.transform.position.y - 149.8f, _buttonBackGO.transform.position.z);
        
        iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 1.25f, "delay", 0.2f, "islocal", true, "x", _buttonBackGO.transform.position.x, "y", y_orign , "EaseType", "easeOutElastic" ));
    }
    
    /// <summary>
    /// Tweens the back button 149.8 units down over 0.4 s.
    /// </summary>
    public void HideButtons() {
        iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 0.4f, "delay", 0.0f, "islocal", true, "x", _buttonBackGO.transform.position.x, "y", _buttonBackGO.transform.position.y - 149.8f, "EaseType", "easeInBack" ));
    }
    
    /// <summary>
    /// Lays out pageCount dots, each 20 wide with 15-unit gaps, centred on x 0 at y -300. fullSize
    /// is 20*18 + 15*17 = 615, so dot 0 is at -307 + 10 = -297 and dot 17 at 298. Positions are set
    /// before parenting, and assigning the parent keeps world positions.
    /// </summary>
    void CreatePagePoint() {
        int spaace = 15;
        int sizex = 20;
        int fullSize = sizex * pageCount + spaace*(pageCount - 1);
        
        for (int i = 0; i < pageCount; i++) {
            VideoScene_pageSelectorPrefab curPageGO = (GameObject.Instantiate(curPageGOorign) as VideoScene_pageSelectorPrefab);
            SpriteTexturesController.ChangeTexturesAllChild(curPageGO.gameObject);
            
            arrayPoint.Add(curPageGO);
            
            curPageGO.transform.position = new Vector3(-fullSize / 2 + sizex / 2 + (sizex + spaace) * i, -300, -1);
            curPageGO.SetPageNum(i);
            
            curPageGO.transform.parent = gameObject.transform;
        }
    }
    
    /// <summary>
    /// For each index, picks a movie id and location, decides whether the tile is unlocked, and
    /// places the tiles left to right 20 units apart edge to edge. The top edges are at y 223.06
    /// and tile 0 is centred on world x 0.
    /// </summary>
    void CreateVideoPage() {
        float posX = 0;
        float space = 20;
        
        for (int i = 0; i < pageCount; i++) {
            float posY = 223.06f;
            
            VideoScene_videoPrefab videoGO = (GameObject.Instantiate(videoPrefabOrign) as VideoScene_videoPrefab);
            SpriteTexturesController.ChangeTexturesAllChild(videoGO.gameObject);
            
            arrayVideo.Add(videoGO);
            
            string sPath = string.Empty;
            string sMoviePoint = string.Empty;
            
            int iLevelNumOpen = 0;
            bool isLevelNumOpen = true;
            
            // The cases are not in index order. Indices 0 to 6 are farm, 7 to 11 winter, 12 to 16
            // space and 17 middle age.
            switch(i) {
            case 0:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_FARM_MAIN;
                    videoGO.SetVideoLocation("FARM");
                }
                break;
            case 4:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_FERM_HONEY;
                    videoGO.SetVideoLocation("FARM");
                }
                break;
                
            case 2:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_FERM_FIELD;
                    videoGO.SetVideoLocation("FARM");
                }
                break;
                
            case 6:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_FERM_MUDAK;
                    videoGO.SetVideoLocation("FARM");
                }
                break;
                
            case 1:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_FERM_WELL;
                    videoGO.SetVideoLocation("FARM");
                }
                break;
            case 3:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_FERM_TELEPORT_WINTER;
                    videoGO.SetVideoLocation("FARM");
                }
                break;
            case 5:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE;
                    videoGO.SetVideoLocation("FARM");
                }
                break;
                
            case 7:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_WINTER_MAIN;
                    videoGO.SetVideoLocation("WINTER");
                }
                break;
                
            case 10:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_WINTER_ELECTRO;
                    videoGO.SetVideoLocation("WINTER");
                }
                break;
                
            case 11:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_WINTER_GIFT;
                    videoGO.SetVideoLocation("WINTER");
                }
                break;
                
            case 9:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_WINTER_SNOWGUN;
                    videoGO.SetVideoLocation("WINTER");
                }
                break;
                
            case 8:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_WINTER_SNOWMAN;
                    videoGO.SetVideoLocation("WINTER");
                }
                break;
                
            case 12:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_SPACE_MAIN;
                    videoGO.SetVideoLocation("SPACE");
                }
                break;
                
            case 16:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_SPACE_PROFESOR;
                    videoGO.SetVideoLocation("SPACE");
                }
                break;
                
            case 14:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_SPACE_WORMS;
                    videoGO.SetVideoLocation("SPACE");
                }
                break;
                
            case 15:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_SPACE_COSMOGUN;
                    videoGO.SetVideoLocation("SPACE");
                }
                break;
                
            case 13:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_SPACE_CAVE;
                    videoGO.SetVideoLocation("SPACE");
                }
                break;
            
            case 17:
                {
                    sMoviePoint = Config.VIDEO_MOVIE_MIDDLEAGE_MAIN;
                    videoGO.SetVideoLocation("MIDDLEAGE");
                }
                break;
            }
            
            // When GetLevelByVideo returns -1, the level test counts as passed.
            iLevelNumOpen = VideoController.GetLevelByVideo(sMoviePoint);
            bool isVideoAlreadyPlay = VideoController.GetVideoAlreadyPlay(iLevelNumOpen);
            
            if (iLevelNumOpen == -1) isLevelNumOpen = true;
            else isLevelNumOpen = Config.getLevelIsOpen(iLevelNumOpen);
            
            sPath = VideoController.GetVideoPath(sMoviePoint);
            // A tile is unlocked if Config does not mark its movie locked, or if its level is open
            // and the video has already played. A locked movie on an open level that never played
            // stays locked.
            videoGO.SetVideoNum(i, "VideoMenu_" + sMoviePoint, (Config.GetVideoMovieLocked(sMoviePoint) == false) || ((isLevelNumOpen) && (isVideoAlreadyPlay)) );
            videoGO.SetVideoLinck(sPath);
            
            exSprite exsprite = videoGO.GetComponent<exSprite>();
            
            posY = posY - exsprite.height / 2;
            
            // Tile 0 keeps posX 0; every later tile adds half its own width to reach its centre.
            if (i != 0) posX = posX + exsprite.width / 2;
            
            videoGO.transform.position = new Vector3(posX, posY, -1);
            videoGO.transform.parent = containerGO.transform;
            
            posX = posX + exsprite.width / 2 + space;
            
            // All tiles except 0 get ShowPlayButton(0); SetActivePage then gives 255 to the active
            // tile.
            if (i != 0) {
                videoGO.ShowPlayButton(0);
            }
        }
    }
    
    
    /// <summary>
    /// Selects dot num and clears the others, calls ShowPlayButton(0) on every tile, then
    /// ShowPlayButton(255) on tile num. num must be a valid index in both lists.
    /// </summary>
    void SetActivePage(int num) {
        activePage = num;
       
        for (int i = 0; i < arrayPoint.Count; i++) {
            VideoScene_pageSelectorPrefab _index = arrayPoint[i] as VideoScene_pageSelectorPrefab;
            
            if (_index.GetPageNum() != num) _index.SetSelected(false);
            else _index.SetSelected(true);
            
            arrayVideo[i].ShowPlayButton(0);
        }
        
        
        arrayVideo[num].ShowPlayButton(255);        
    }
    
    
    /// <summary>
    /// The named children must exist under this object. Both lists are created before the builders
    /// fill them, and SetActivePage(0) needs both filled.
    /// </summary>
    void Start () {
        containerGO = gameObject.transform.FindChild("ContainerVideo").gameObject;
        captionGO = gameObject.transform.FindChild("SpriteText").gameObject;
        ropeGO = gameObject.transform.FindChild("SpriteRope").gameObject;
        
        _buttonBackGO = gameObject.transform.FindChild("buttonBack").gameObject;
        
        arrayPoint = new List<VideoScene_pageSelectorPrefab>();
        arrayVideo = new List<VideoScene_videoPrefab>();
        
        CreatePagePoint();
        CreateVideoPage();
        SetActivePage(0);
        
        ShowButtons();
    }
    
    /// <summary>
    /// Makes active the tile whose world x is closest to 0, with the lower index winning a tie. For
    /// example, tiles at -40 and 180 select the first.
    /// </summary>
    void SelectPointPage(float xxx) {
        int num = 0;
        float distMin = 999999;
        
        for (int i = 0; i < pageCount; i++) {
            float dist = Mathf.Abs(arrayVideo[i].transform.position.x);
            
            if (dist < distMin) {
                distMin = dist;
                num = i;
            }
        }
        
        SetActivePage(num);
    }
    
    /// <summary>
    /// When the scroll sound last started; Scrolling replays it only after a full clip length has
    /// passed and sounds are on.
    /// </summary>
    float audioStartTime = 0.0f;
    /// <summary>
    /// Moves the container by delta, unless that would push tile 0 right of x 0 or the last tile
    /// left of x 0. In those cases the end is pinned and its page selected.
    /// </summary>
    void Scrolling(float delta) {
        if ( (audio != null) && ((Time.time - audioStartTime > audio.clip.length)) && (Config.soundsIsOn == true)) {
            audio.Play();
            audioStartTime = Time.time;
        }
        
        // Example: tile 0 at -10 with delta 30 would reach 20, so the container is set to x 0 and
        // page 0 is selected instead.
        if (arrayVideo[0].transform.position.x + delta > 0) {
            delta = -arrayVideo[0].transform.position.x;
            containerGO.transform.position = new Vector3(0, containerGO.transform.position.y, containerGO.transform.position.z);
            SetActivePage(0);
            return;
        }  else if (arrayVideo[arrayVideo.Count - 1].transform.position.x + delta < 0) {
            delta = -arrayVideo[arrayVideo.Count - 1].transform.position.x;
            containerGO.transform.position = new Vector3(containerGO.transform.position.x + delta, containerGO.transform.position.y, containerGO.transform.position.z);
            SetActivePage(pageCount - 1);
        
            return;
        }
        
        containerGO.transform.position = new Vector3(containerGO.transform.position.x + delta, containerGO.transform.position.y, containerGO.transform.position.z);
        
        // After a normal move, the active page follows whichever tile is now nearest x 0.
        SelectPointPage(containerGO.transform.position.x);
    }
    
    
    /// <summary>
    /// Unlocks every movie of the active tile's location and marks those tiles unlocked.
    /// </summary>
    void UnlockCurrentLocation() {
        // The location comes from the tile that is active when the purchase completes.
        string sLoc = ((VideoScene_videoPrefab)(arrayVideo[activePage].GetComponent("VideoScene_videoPrefab"))).GetVideoLocation();
        
        // Logs an analytics event naming the unlocked location.
        FlurryAgent.Instance.LogEvent("Unlock_video_" + sLoc, false);
        
        if (sLoc == "FARM") {
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FARM_MAIN, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_HONEY, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_FIELD, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_MUDAK, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_WELL, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_TELEPORT_WINTER, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE, false);
        }  else if (sLoc == "WINTER") {
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_MAIN, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_ELECTRO, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_GIFT, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_SNOWGUN, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_SNOWMAN, false);
        }  else if (sLoc == "SPACE") {
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_MAIN, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_PROFESOR, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_WORMS, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_COSMOGUN, false);
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_CAVE, false);
        }  else if (sLoc == "MIDDLEAGE") {
            Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_MIDDLEAGE_MAIN, false);
        }
        
        // Only tiles of that location that are still locked are changed, so the strip needs no
        // rebuild.
        foreach(VideoScene_videoPrefab _item in arrayVideo) {
            if ( (_item.GetVideoLocation() == sLoc) && (_item.GetVideoUnlock() == false)) {
                _item.SetVideoUnlock();
            }
        }
    }
    
    /// <summary>
    /// Empty handler assigned to the unlock box's OnHideBegin.
    /// </summary>
    void OnMessageBoxHideBegin() {
    }
    
    /// <summary>
    /// Buy callback from the unlock box. If coinsVal is more than the balance, a not-enough-money
    /// popup opens showing the shortfall; otherwise the balance drops and the location is unlocked.
    /// For example, 1200 coins against a price of 1500 asks for 300 more.
    /// </summary>
    void OnMessageBoxBuy(int coinsVal) {
        float _fullCount = ResourceMenu_Main.FullCoinsCount - coinsVal;
        
        if (_fullCount < 0) {
            MessageBoxNotMoney = (GameObject.Instantiate(_prefab_MessageBoxNotMoney) as GameObject);
            MessageBoxNotMoney.GetComponent<NotMoneyPopUp_main>().needCoinsToBuy = (int)(Mathf.Abs(_fullCount));
        }   else {
            ResourceMenu_Main.FullCoinsCount = (int)_fullCount;
            UnlockCurrentLocation();
        }
    }
    
    /// <summary>
    /// Does nothing while either box field is set. Otherwise it opens the unlock box priced for the
    /// location, sets the text keyed VIDEO_DESCRIPTION_ plus the location, and wires the hide and
    /// buy callbacks to this object.
    /// </summary>
    void ShowMB(string location) {
        if (messageBoxGOunlock != null) return;
        if (MessageBoxNotMoney!= null) return;
        
        int iValue = 0;
        
        if (location == "FARM") iValue = FARM_COST_VALUE;
        else if (location == "WINTER") iValue = WINTER_COST_VALUE;
        else if (location == "SPACE") iValue = SPACE_COST_VALUE;
        else if (location == "MIDDLEAGE") iValue = MD_COST_VALUE;
        
        messageBoxGOunlock = GameObject.Instantiate(_prefab_MessageBoxUnlock) as GameObject;
        messageBoxGOunlock.GetComponent<VideoUnlock_main>().SetCostToUnlock(iValue);
        messageBoxGOunlock.GetComponent<VideoUnlock_main>().SetDescriptionText(Localization.GetText("VIDEO_DESCRIPTION_" + location));
        messageBoxGOunlock.GetComponent<VideoUnlock_main>().OnHideBegin = new VideoUnlock_main.actionMB(OnMessageBoxHideBegin);
        messageBoxGOunlock.GetComponent<VideoUnlock_main>().OnBuy = new VideoUnlock_main.actionMBbuy(OnMessageBoxBuy);
    }
    
    
    /// <summary>
    /// Finds the nearest tile x on each side of 0. It returns the left one when scrollVelocity is
    /// positive and the right one otherwise, and returns 0 at once for a tile exactly at 0. For
    /// example, tiles at -60 and 180 with velocity 500 give -60. With no tile on the chosen side,
    /// the start value -99999 or 99999 is returned.
    /// </summary>
    float GetDistance() {
        float minLeft = -99999;
        float minRight = 99999;
        
        for (int i = 0; i < arrayVideo.Count; i++) {
            float val = arrayVideo[i].GetComponent<exSprite>().transform.position.x;
            
            if ( (val < 0) && (val > minLeft) ) minLeft = val;
            else if ( (val > 0) && (val < minRight) ) minRight = val;
            else if (val == 0) return 0;
        }
        
        if (scrollVelocity > 0) return minLeft;
        else return minRight;
    }
    
    /// <summary>
    /// Ignores input while PopUp_SuperClass reports a popup. A press starts tracking and holding
    /// drags the strip. A release either taps the centred tile or starts the easing that runs in
    /// later frames.
    /// </summary>
    void Update () {
        if (PopUp_SuperClass.isPopUpDisplayedNow) return;
        
        Vector2 mousePos2D = Input.mousePosition;
        var mousePos3D = Camera.main.ScreenToWorldPoint(new Vector3(mousePos2D.x, mousePos2D.y, gameObject.GetComponent<Transform>().position.z));
        
        if (Input.GetMouseButtonDown(0)) {
            bMousePressed = true;
            v3OldPos = mousePos3D;
            v3StartPos = mousePos3D;
            scrollVelocity = 0;
            timeTouchBegin = Time.time;
        }
        
        if (Input.GetMouseButtonUp(0)) {
            // The tap area is the active tile's sprite rectangle around its world position.
            Rect rect = new Rect(
                                 arrayVideo[activePage].transform.position.x - arrayVideo[activePage].GetComponent<exSprite>().width / 2,
                                 arrayVideo[activePage].transform.position.y - arrayVideo[activePage].GetComponent<exSprite>().height / 2,
                                 arrayVideo[activePage].GetComponent<exSprite>().width,
                                 arrayVideo[activePage].GetComponent<exSprite>().height
                                 );
            
            // Turns the summed motion into units per second since the press or the last reset. For
            // example, 300 units over 0.5 s gives 600.
            scrollVelocity = scrollVelocity / (Time.time - timeTouchBegin);
            // A release with no velocity still eases at 750 units per second, taking the sign of
            // the last drag direction.
            if (scrollVelocity == 0) {
                if (direction > 0) scrollVelocity = 750;
                else scrollVelocity = -750;
            }
            distance = GetDistance();
            
            // Already centred, so no easing.
            if (distance == 0) {
                scrollVelocity = 0;
            }
            
            // A tap counts only when a tile sits at x 0, no drag moved the strip, and the release
            // is inside the active tile.
            if ( (bMousePressed) && (distance == 0) && (isMoving == false) && (rect.Contains(mousePos3D)) ) {
                string path = arrayVideo[activePage].GetComponent<VideoScene_videoPrefab>().GetVideoLinck();
                Config.Log(path);
                
                // With an empty path, the unlock box for the tile's location is shown instead.
                if (path != string.Empty) {
                    FlurryAgent.Instance.LogEvent("Play_video_" + activePage.ToString(), false);
                    
                    if (_prefab_videoPlayer == null) Handheld.PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.CancelOnInput);
                    else {
                        var vp = (GameObject.Instantiate(_prefab_videoPlayer) as GameObject);
                        vp.GetComponent<VideoPlayer_Controller>().PlayVideoByName(path);
                    }
                }
                else  {
                    ShowMB(arrayVideo[activePage].GetComponent<VideoScene_videoPrefab>().GetVideoLocation());
                }
                
                bMousePressed = false;
            }
            
            bMousePressed = false;
            isMoving = false;
        }
        
        if (bMousePressed == true)  {
            // No x motion this frame, so there is nothing to drag.
            if (mousePos3D.x - v3OldPos.x == 0) return;
            
            // Until the pointer leaves the sensetivityScroll band around the press point, the last
            // position is tracked but the strip stays still.
            if ( (Mathf.Abs(mousePos3D.x - v3StartPos.x) < sensetivityScroll) && ( isMoving == false)) {
                v3OldPos = mousePos3D;
                return;
            }  
            
            // A reversal restarts the velocity from the current step; steps in the same direction
            // add to it.
            if (((scrollVelocity > 0) && (mousePos3D.x - v3OldPos.x < 0)) || ((scrollVelocity < 0) && (mousePos3D.x - v3OldPos.x > 0))) {
                scrollVelocity = mousePos3D.x - v3OldPos.x;
            }  else {
                if (mousePos3D.x - v3OldPos.x == 0) {
                    timeTouchBegin = Time.time;
                    scrollVelocity = 0;
                }  else  {
                    scrollVelocity += mousePos3D.x - v3OldPos.x;
                }
            }
            
            if (mousePos3D.x - v3OldPos.x != 0) {
                if (mousePos3D.x - v3OldPos.x > 0) direction = 1;
                else direction = -1;
                
                isMoving = true;
            }
                
            
            // The drag step is 1.25 times the pointer motion, so drag speed does not depend on
            // frame rate.
            Scrolling((mousePos3D.x - v3OldPos.x) * 1.25f);
            v3OldPos = mousePos3D;
        }  else  {
            // After release, nothing is eased when the velocity or the distance is 0.
            if (scrollVelocity == 0) return;
            if (distance == 0) return;
            
            // Mathf.Lerp clamps dist to 0..1, so the step is velocity/12 when dist is at most 0
            // and shrinks as dist nears 1. For example, velocity 600 and distance -100 give dist
            // -0.17 and a step of 50.
            float dist = distance / scrollVelocity;
            
            float disAdded = Mathf.Lerp(scrollVelocity/12, 0, dist);
            
            // Limits the step so the target never passes 0, and zeroes the velocity so easing ends
            // next frame. For example, distance -50 with a step of 80 becomes a step of 50.
            if ( ((distance + disAdded) < 0 ) && (distance > 0) ) { disAdded = -distance; scrollVelocity = 0; }
            else if ( ((distance + disAdded) > 0 ) && (distance < 0) ) { disAdded = -distance; scrollVelocity = 0; }
                 
                 
            Scrolling(disAdded);
            // Keeps distance equal to the target's remaining offset as the container moves.
            distance += disAdded;
        }
    }
}
