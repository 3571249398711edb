using UnityEngine;
using System;
using CrystalSDK;

public class mainmenu_camScript : MonoBehaviour {

	public buttons_prefab buttonTW;
	public buttons_prefab buttonFB;
	public buttons_prefab buttonGC;
    public GameObject _prefab_SocialNet;
    public GameObject SocialBoardsContainer; 
	
    BoxCollider[] boxColliderButtons;
	
    GameObject logoGO;
    GameObject socialFb;
    GameObject socialTw;
    GameObject socialCh;

    GameObject campainGO;
    GameObject settingsGO;
    GameObject videoGO;
    GameObject shopGO;
    GameObject trophyGO;

    private void CheckLevelData() //на крайняк: проверка сохранения очков уровня и подсчета общего кол-ва денег
    { 
        int currentLocation = Config.getCurrentLocation();
        int currentLevel = Config.getCurrenLevel();
        bool isQuestComplete1     = Config.GetCurrentQuestCompletePlay(0);
        bool isQuestComplete2     = Config.GetCurrentQuestCompletePlay(1);
        bool isQuestComplete3     = Config.GetCurrentQuestCompletePlay(2);
        int iCurrentCoinsCount = Config.GetCurrentCoinsPlay();

       
        if (iCurrentCoinsCount != 0)
        {
            int hightSocore = Config.getLevelHightScore(currentLevel, currentLocation);
            if (hightSocore < iCurrentCoinsCount)
            {
                Config.setLevelHightScore(currentLevel, currentLocation, iCurrentCoinsCount);
            }
            Config.SetCurrentScorePlay(0);
        }

        if (iCurrentCoinsCount != 0)
        {
            Config.increaseFullCoinsCount(iCurrentCoinsCount);
            ResourceMenu_Main.UpdateCoinsCount();
            Config.SetCurrentCoinsPlay(0);
        }

        if (isQuestComplete1)
        {
            Config.setLevelSubQuestStatus(1, currentLevel, true);
        }

        if (isQuestComplete2)
        {
            Config.setLevelSubQuestStatus(2, currentLevel, true);
        }

        if (isQuestComplete3)
        {
            Config.setLevelSubQuestStatus(3, currentLevel, true);
        }
        //установка полученных квестов 
        Config.SetCurrentQuestCompletePlay(1, false);
        Config.SetCurrentQuestCompletePlay(2, false);
        Config.SetCurrentQuestCompletePlay(3, false);
    }
    private void ShowEnableGameObject(GameObject goObject, float time, float delay, float posX, float posY, bool isShow)
    {
        if (isShow)
        {
            iTween.MoveTo(goObject, iTween.Hash("time", time, "delay", delay, "islocal", true, "x", posX, "y", posY, "EaseType", "easeOutElastic"));
        }
        else
        {
            iTween.MoveTo(goObject, iTween.Hash("time", time, "delay", delay, "islocal", true, "x", posX, "y", posY, "EaseType", "easeInBack"));            
        }
    }
    public void SceneHide()
    {        
        //отключить обучение
        BackGrounds_script bg =(BackGrounds_script)FindObjectOfType(typeof(BackGrounds_script));
        if (bg != null)
        {
            bg.HideHelpers();
        }

        //анимированое скрытие кнопок
        //кнопка компания
        ShowEnableGameObject(campainGO, 0.4f, 0.0f, campainGO.transform.localPosition.x, -200.0f, false);
        //кнопка настройки
        ShowEnableGameObject(settingsGO, 0.4f, 0.15f, settingsGO.transform.localPosition.x, -200.0f, false);
        //кнопка трофеи                      
        ShowEnableGameObject(trophyGO, 0.4f, 0.2f, settingsGO.transform.localPosition.x, -200.0f, false);
        //кнопка видео
        ShowEnableGameObject(videoGO, 0.4f, 0.25f, videoGO.transform.localPosition.x, -200.0f, false);
        //кнопка магазин
        ShowEnableGameObject(shopGO, 0.4f, 0.3f, shopGO.transform.localPosition.x, -200.0f, false);        
        // социальные кнопки  
        startJumper[] jumpers = (startJumper[])FindObjectsOfType(typeof(startJumper));
        foreach (startJumper jumper in jumpers)
        {
             jumper.DoHide();
        }
      
    }
	void Start()
	{
        buttonGC.gameObject.SetActive(false);

        campainGO       = gameObject.transform.FindChild("Container_ButtonCampain").gameObject.transform.FindChild("button_campain").gameObject;       
        settingsGO      = gameObject.transform.FindChild("Container_ButtonSettings").gameObject.transform.FindChild("button_settings").gameObject;
        videoGO         = gameObject.transform.FindChild("Container_ButtonVideo").gameObject.transform.FindChild("button_video").gameObject;
        shopGO          = gameObject.transform.FindChild("Container_ButtonShop").gameObject.transform.FindChild("button_shop").gameObject;
        trophyGO        = gameObject.transform.FindChild("Container_ButtonTrophy").gameObject.transform.FindChild("button_trophy").gameObject;

        campainGO.transform.localPosition = new Vector3(campainGO.transform.localPosition.x, -200.0f, campainGO.transform.localPosition.z);
        settingsGO.transform.localPosition = new Vector3(settingsGO.transform.localPosition.x, -200.0f, settingsGO.transform.localPosition.z);
        videoGO.transform.localPosition = new Vector3(videoGO.transform.localPosition.x, -200.0f, videoGO.transform.localPosition.z);
        shopGO.transform.localPosition = new Vector3(shopGO.transform.localPosition.x, -200.0f, shopGO.transform.localPosition.z);
        trophyGO.transform.localPosition = new Vector3(shopGO.transform.localPosition.x, -200.0f, shopGO.transform.localPosition.z);       

        //анимированое выдвижение кнопок
        //кнопка компания
        ShowEnableGameObject(campainGO, 1.25f, 0.35f, campainGO.transform.localPosition.x, 0f, true);
        //кнопка настройки
        ShowEnableGameObject(settingsGO, 1.25f, 0.4f, settingsGO.transform.localPosition.x, 0f,true);
        //кнопка трофеи                      
        ShowEnableGameObject(trophyGO, 1.25f, 0.45f, settingsGO.transform.localPosition.x, 0f, true);
        //кнопка видео
        ShowEnableGameObject(videoGO, 1.25f, 0.5f, videoGO.transform.localPosition.x, 0f, true);
        //кнопка магазин
        ShowEnableGameObject(shopGO, 1.25f, 0.55f, shopGO.transform.localPosition.x, 0f, true);
        //Устанавливаем напоминалку что надо посмотреть трофеи        
        if (Config.globalQuestsAwardsCount > 0)
        {
            GameObject remindernGO = trophyGO.transform.FindChild("reminder").gameObject;
            remindernGO.SetActive(true);
            remindernGO.transform.FindChild("SpriteFontObject").GetComponent<exSpriteFont>().text = Config.globalQuestsAwardsCount.ToString();
        }
               

        if(buttonTW != null) {
            buttonTW.Action = new buttons_prefab.DoAction(this.TWClickProcess);
        }
        if (buttonFB != null) {
            buttonFB.Action = new buttons_prefab.DoAction(this.FBClickProcess);
        }
        if (buttonGC != null) {
            buttonGC.Action = new buttons_prefab.DoAction(this.GameCenterClickProcess);
        }

		if (bgMusicController.instance != null)
			bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.mainMenu);

        if (Config.ageOfGamer <= Config.edgeAgeOfGamer)
        {
            SocialBoardsContainer.SetActive(false);
        }

        CrystalPlugin.ActicateOffers();
	}
	
	void Update()
    {
#if UNITY_ANDROID
        //обработка системной кнопки для андроид-устройств
		if ( Application.platform == RuntimePlatform.Android ) 
		{
            // Handle Physical Escape.
			if( Input.GetKeyDown( KeyCode.Escape ) )  
        	{
				DialogManager.Instance.SetLabel(Localization.GetText("YES"),  Localization.GetText("NO"), "Close");
				 DialogManager.Instance.ShowSelectDialog(Localization.GetText("EXIT_DIALOG_TITLE"),  Localization.GetText("EXIT_DIALOG_MESSAGE") ,(System.Action<bool>)delegate(bool result){
					if(result){
						Application.Quit();
					}
				});
        	}
		}
#endif
    }

    void OnDestroy()
    {
        CrystalPlugin.DeactivateOffers();
    }
	private void ButtonBonusAction() {
		Application.LoadLevel( Config.SCENE_BRIEFING_MENU );
	}
        
	private void ButtonResumeAction() {
	
	}

	private void TWClickProcess()
    {        
        if (PopUp_SuperClass.isPopUpDisplayedNow)
        {
            return;
        }
		if (TwitterBinding.isLoggedIn())
        {
            Application.OpenURL(Config.APP_TW_URL);
        }
        else
        {           
            if (PopUp_SuperClass.isPopUpDisplayedNow)
            {
                return;
            }
            GameObject goPopUp = (GameObject)Instantiate(_prefab_SocialNet);

            if (goPopUp == null)
            {
                Debug.Break();
            }
            goPopUp.GetComponent<SocialNet_Main>().SetWndType(SocialNet_Main.POPUP_TYPE.TWITTER);
        }        
	}
    
	private void FBClickProcess(){
        if (PopUp_SuperClass.isPopUpDisplayedNow) return;
		if (Config.FBauth) {
			Application.OpenURL(Config.APP_FB_URL);
		} else {
            if (PopUp_SuperClass.isPopUpDisplayedNow) return;
            GameObject goPopUp = (GameObject)Instantiate(_prefab_SocialNet);
            goPopUp.GetComponent<SocialNet_Main>().SetWndType(SocialNet_Main.POPUP_TYPE.FACEBOOK);
		}
	}

	private void GameCenterClickProcess(){
        if (PopUp_SuperClass.isPopUpDisplayedNow) return;
	}

    private void CristallClickProcess()
    {
        if (PopUp_SuperClass.isPopUpDisplayedNow) return;

        Config.ageOfGamer = 0;
	}
}
