using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Settings_cameraScript : MonoBehaviour
{
    public GameObject aboutMenuPrefab;
    public GameObject socialMenuPrefab;

    GameObject nextLevelMenuInstance = null;
    public buttons_prefab BackButton;
    public GameObject[] buttons;
	
    private GameObject _buttonBackGO = null;
    private GameObject _buttonShopGO = null;
    private GameObject _textJoystickGO = null;
    private GameObject _textGyroGO = null;
    private GameObject _messageBoxGO = null;
    private GameObject _languagesGO = null;
    private GameObject _soundGO = null;
    private GameObject _socialGO = null;	 
    private GameObject _authorsGO = null; 
    private GameObject _resetGO = null;
	private GameObject _restorePurchaseGO = null;

    private string curlang;
    private bool isSound;
    private List<string> arrayLang = null;
    private bool isResetLong = false; //состояние кнопки reset
    private bool isProcessing = false;




    /// <summary>
    /// Показывает кнопки
    /// </summary>
    void ShowButtons(bool withControlButtons = true)
    {
        //Hide all butons
        for (int i=0;i<buttons.Length;i++)
        {
           buttons[i].transform.localScale = new Vector3(0, 0, 1);
        }

        float tempYback=_buttonBackGO.transform.position.y;
        float tempYshop=_buttonShopGO.transform.position.y;

        if(withControlButtons)
        {
            _buttonBackGO.transform.position = new Vector3(_buttonBackGO.transform.position.x,
                                                         _buttonBackGO.transform.position.y - 150,
                                                         _buttonBackGO.transform.position.z);


            _buttonShopGO.transform.position = new Vector3(_buttonShopGO.transform.position.x,
                _buttonShopGO.transform.position.y - 150,
                _buttonShopGO.transform.position.z);
        }

        //Show all buttons
        for (int i = 0; i < buttons.Length; i++)
        {
            iTween.ScaleTo(buttons[i], iTween.Hash("time", 0.5F, "delay", (i + 1) * 0.1f, "islocal", true, "x", 1.0F, "y", 1.0F, "EaseType", "easeOutBack"));
        }
        if (withControlButtons)
        {
            iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 1.25F, "delay", 0.2f, "islocal", true, "x", _buttonBackGO.transform.position.x, "y", tempYback, "EaseType", "easeOutElastic"));
            iTween.MoveTo(_buttonShopGO, iTween.Hash("time", 1.25F, "delay", 0.2f, "islocal", true, "x", _buttonShopGO.transform.position.x, "y", tempYshop, "EaseType", "easeOutElastic"));
        }

        // Play effect
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingsMenuShow);
    }

    /// <summary>
    /// Прячет кнопки
    /// </summary>
    public float HideButtons(bool withControlButtrons=true)
    {
        float time = 0.7f;

        //Hide all buttons
        for (int i = 0; i < buttons.Length; i++)
        {
            iTween.ScaleTo(buttons[i], iTween.Hash("time", 0.5F, "delay", (i + 1) * 0.1f, "islocal", true, "x", 0.0F, "y", 0.0F, "EaseType", "easeInBack"));
        }
        if (withControlButtrons)
        {
            iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 0.4F, "delay", 0f, "islocal", true, "x", _buttonBackGO.transform.position.x, "y", _buttonBackGO.transform.position.y - 149.8f, "EaseType", "easeInBack"));
            iTween.MoveTo(_buttonShopGO, iTween.Hash("time", 0.4F, "delay", 0f, "islocal", true, "x", _buttonShopGO.transform.position.x, "y", _buttonShopGO.transform.position.y - 149.8f, "EaseType", "easeInBack"));
        }

        return time;
    }
	
	
	
	private void ChangeLanguages(string lang)
	{
        exSprite sprite = _languagesGO.transform.FindChild("SpriteObject").GetComponent<exSprite>();
        GameObject cross = _soundGO.transform.FindChild("SpriteObject").gameObject;
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("SettingsMenu_Ico-" + lang));
        cross.SetActive(!isSound);

        if (curlang != lang)
        {
            Config.setCurrentLang(lang);
            curlang = lang;
        }
    }


	private void OnLanguagesClick()
	{
		
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
		
        //Set next language
        for (int i = 0; i < arrayLang.Count; i++)
        {
            if (arrayLang[i].ToUpper() == curlang.ToUpper())
            {
                if (i == arrayLang.Count - 1)
                {
                    ChangeLanguages(arrayLang[0]);
                }
                else
                {
                    ChangeLanguages(arrayLang[i + 1]);
                }
                break;
            }
        }
    }


	private void OnSoundClick()
	{
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
		
		isSound = !isSound;
        Config.soundsIsOn = isSound;
		
		if(isSound)
		{
			bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.mainMenu);
		}
		else
			bgMusicController.instance.StopSound();
		
		ChangeLanguages(Config.getCurrentLang());
	}
	
	
	//DEBUG add restore purchaes
    void OnRestorePurchaseComplete(string tmp)
	{
		if(tmp.Contains("ERROR"))
			return;

		System.Collections.Hashtable purchasedData=new System.Collections.Hashtable();
		
		string[] itemsPurchased=tmp.Split(new char[] { '|' });
		if (itemsPurchased.Length>0)
		{
			foreach(string itemID in itemsPurchased)
			{
				PurchaseController.RestoreItem(itemID);
			}
		}
	}
	
	//DEBUG call up function restore purchaes
	private void OnRestorePurchase()
	{
		
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
		
		
		PurchasePlugin.SetObjForNotification(this.gameObject.gameObject.name,"OnRestorePurchaseComplete");
        PurchaseController.RestorePurchase();
    }


    void OnResetClick()
    {
        exSprite sprite = _resetGO.GetComponent<exSprite>();
        if (isResetLong)
        {
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("SettingsMenu_ButReset"));
        }
        else
        {
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("SettingsMenu_ButResetFull"));
        }

        GameObject textNo = _resetGO.transform.FindChild("Text_No").gameObject;
        GameObject textYes = _resetGO.transform.FindChild("Text_Yes").gameObject;

        textNo.SetActive(!isResetLong);
        textYes.SetActive(!isResetLong);

        isResetLong = !isResetLong;
    }


    void OnAuthorsClick()
    {
        if (!isProcessing)
        {
            if (aboutMenuPrefab != null)
            {
                bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);

                float time = HideButtons(false);
                isProcessing = true;
                StartCoroutine(CreateAdiitionalMenu(aboutMenuPrefab, time));
            }
        }
    }

    void OnSocialClick()
    {
        if (!isProcessing)
        {
            if (socialMenuPrefab != null)
            {
                bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);

                float time = HideButtons(false);
                isProcessing = true;
                StartCoroutine(CreateAdiitionalMenu(socialMenuPrefab, time));
            }
        }
    }





    IEnumerator CreateAdiitionalMenu(GameObject _prefab, float _timeout)
    {
        yield return new WaitForSeconds(_timeout);


        nextLevelMenuInstance = Instantiate(_prefab) as GameObject;

        SpriteTexturesController.ChangeTexturesAllChild(nextLevelMenuInstance);

        isProcessing = false;
    }


    public void ResetGameSettings()
    {
        Config.saveNow = false;
        
		//reset coins
		Config.setFullCoinsCount(0);
		
		
		//clear inventory
		for(int i=0; i< Config.GetItemSlotCount(); i++)
		{
			Config.SetItemInSlot(i,Config.ITEM_SLOT_EMPTY);
		}

        Config.SetItemSlotCount(0);
		Config.SetMaxSlotBonusCount(0);
		
		
		//clear weapon
		for(int i=0; i< Config.GetWeaponSlotsCount(); i++)
		{
			Config.SetWeaponInSlot(i,Config.ITEM_SLOT_EMPTY);
		}
		Config.SetRobotInSlot(Config.ITEM_SLOT_EMPTY);
		
		Config.SetWeaponSlotsCount(0);
		Config.SetMaxSlotWeaponCount(0);


        //reset current level
		Config.setLastLevelPlay(0);

		//WEAPONS
		//set bonus count
		
		Config.SetItemBuyCount(Config.ITEM_BONUS_BOMB,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_BUG,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_CLOCK_BLUE,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_CLOCK_GREEN,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_CLOCK_RED,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_DINAMITE,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_DINAMITE_TIMER_RED,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_DINAMITE_TIMER_GREEN,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_GRENADE,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_ROCKET,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_SHIELD,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_SLOW,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_SLOW_GREEN,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_SLOW_RED,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_SLOW_BLUE, 0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_X2,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_MAGNET,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_HEALTH1,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_HEALTH2,0);
		Config.SetItemBuyCount(Config.ITEM_BONUS_HEALTH3,0);
		
		//set bonus change
		Config.SetWeaponStatus(Config.ITEM_BONUS_BOMB, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_BUG, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_CLOCK_BLUE, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_CLOCK_GREEN, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_CLOCK_RED, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_DINAMITE, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_DINAMITE_TIMER_RED, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_DINAMITE_TIMER_GREEN, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_GRENADE, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_ROCKET, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_SHIELD, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_SLOW, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_SLOW_GREEN, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_SLOW_RED, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_SLOW_BLUE, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_X2, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_MAGNET, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_HEALTH1, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_HEALTH2, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_BONUS_HEALTH3, WEAPON_STATUS.LOCKED);
		
		//set weapon status
		Config.SetWeaponStatus(Config.ITEM_WEAPON_ROGATKA,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_PISTOLS,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_SHOTGUN,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_DOUBLE_SHOTGUN, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_UZI,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_RIFLE,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_GRANAGE_GUN,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_ELECTRO,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_PLASMA_GUN,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_BAZUKA,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_PISTOLS_UPDATE,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_CROSSBOW, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_WEAPON_CROSSBOW_UPDATE, WEAPON_STATUS.LOCKED);
		
		//set number of use
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_ROGATKA, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_PISTOLS, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_SHOTGUN, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_DOUBLE_SHOTGUN, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_UZI, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_RIFLE, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_GRANAGE_GUN, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_ELECTRO, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_PLASMA_GUN, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_BAZUKA, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_PISTOLS_UPDATE, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_CROSSBOW, 0);
		Config.SetWeaponUsesCount(Config.ITEM_WEAPON_CROSSBOW_UPDATE, 0);
		
		//set level of weapon
		Config.SetLevelUpdate(Config.ITEM_WEAPON_ROGATKA, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_PISTOLS, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_SHOTGUN, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_DOUBLE_SHOTGUN, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_UZI, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_RIFLE, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_GRANAGE_GUN, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_ELECTRO, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_PLASMA_GUN, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_BAZUKA, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_PISTOLS_UPDATE, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_CROSSBOW, 0);
		Config.SetLevelUpdate(Config.ITEM_WEAPON_CROSSBOW_UPDATE, 0);
		
		//ROBOT - TRUN
		//set weapon status
		Config.SetWeaponStatus(Config.ITEM_ROBOT_WOOD,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_ROBOT_METAL,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_ROBOT_ELECTRO,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_ROBOT_FREEZ,WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_ROBOT_METEOR, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_ROBOT_GUN, WEAPON_STATUS.LOCKED);
		Config.SetWeaponStatus(Config.ITEM_ROBOT_PURPUR, WEAPON_STATUS.LOCKED);
		
		//set number of use
		Config.SetWeaponUsesCount(Config.ITEM_ROBOT_WOOD, 0);
		Config.SetWeaponUsesCount(Config.ITEM_ROBOT_METAL, 0);
		Config.SetWeaponUsesCount(Config.ITEM_ROBOT_ELECTRO, 0);
		Config.SetWeaponUsesCount(Config.ITEM_ROBOT_FREEZ, 0);
		Config.SetWeaponUsesCount(Config.ITEM_ROBOT_METEOR, 0);
		Config.SetWeaponUsesCount(Config.ITEM_ROBOT_GUN, 0);
		Config.SetWeaponUsesCount(Config.ITEM_ROBOT_PURPUR, 0);
		
		//set level of weapon
		Config.SetLevelUpdate(Config.ITEM_ROBOT_WOOD, 0);
		Config.SetLevelUpdate(Config.ITEM_ROBOT_METAL, 0);
		Config.SetLevelUpdate(Config.ITEM_ROBOT_ELECTRO, 0);
		Config.SetLevelUpdate(Config.ITEM_ROBOT_FREEZ, 0);
		Config.SetLevelUpdate(Config.ITEM_ROBOT_METEOR, 0);
		Config.SetLevelUpdate(Config.ITEM_ROBOT_GUN, 0);
		Config.SetLevelUpdate(Config.ITEM_ROBOT_PURPUR, 0);


		// Remove all level statistics
		for (int i = 1; i <= Config.TOTAL_LEVEL_COUNT; i++)
		{
			Config.setLevelSubQuestStatus(1,i,false);			
			Config.setLevelSubQuestStatus(2,i,false);
			Config.setLevelSubQuestStatus(3,i,false);						
			Config.setLevelSubQuestStatus(4,i,false);
			
			for (int l = 0; l <= 3; l++)
				Config.setLevelHightScore(i,l,0);
			Config.ResetLevelHightScore2(i);
		}
		
		//video trun
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FARM_MAIN,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_HONEY,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_FIELD,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_MUDAK,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_WELL,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_TELEPORT_WINTER,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_MAIN,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_ELECTRO,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_GIFT,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_SNOWGUN,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_WINTER_SNOWMAN,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_MAIN,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_PROFESOR,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_WORMS,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_COSMOGUN,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_SPACE_CAVE,true);
		Config.SetVideoMonvieLocked(Config.VIDEO_MOVIE_MIDDLEAGE_MAIN,true);
		
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_FARM_MAIN,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_FERM_HONEY,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_FERM_FIELD,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_FERM_MUDAK,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_FERM_WELL,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_FERM_TELEPORT_WINTER,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_WINTER_MAIN,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_WINTER_ELECTRO,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_WINTER_GIFT,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_WINTER_SNOWGUN,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_WINTER_SNOWMAN,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_FERM_TELEPORT_SPACE,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_SPACE_MAIN,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_SPACE_PROFESOR,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_SPACE_WORMS,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_SPACE_COSMOGUN,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_SPACE_CAVE,false);
		Config.SetVideoAlreadyPlay(Config.VIDEO_MOVIE_MIDDLEAGE_MAIN,false);

        Config.teleportPlayCountWinter = 0;
        Config.teleportPlayCountSpace = 0;
		
		
		//global runs
        Config.ResetRunCount();


        if (Config._DEBUG)
        {
            Config.setFullCoinsCount(4000);
        }

        // Обнуление обучения
        Config.tuturialNumber = 0;
		
		for (int i=1;i<1000;i++)
		Config.SetTutorialWasShown(i,false);

		Config.setCurrenLevel(0);

        if (globalQuests.instance != null)
        {
            globalQuests.instance.ResetStorage();
        }
        Config.globalQuestsAwardsCount = 0;

        Config.FBauth = false;
        Config.isFBAutoShare = false;
        FacebookPlugin.logout();
        Config.isTWAutoShare = false;


        //facebook
        Config.AwardsFB = Convert.ToInt16(false);
        
        //twitter
        Config.AwardsTW = Convert.ToInt16(false);
        //rate
        Config.rateAppCount = -1;
        Config.RateLastDate = -1;
        Config.isAlradyRate = false;

		Config.isShowAds=true;
        Config.isWeaponUnlock = false;
        Config.isVideoUnlock = false;

		//unlock for native menu
        Config.saveNow = true;		
		Config.SaveSettings();

        ResourceMenu_Main.UpdateCoinsCount();
        ResourceMenu_Main.FullStarCount = -1;

        if (ResourceMenu_Main.instantiate != null)
        {
            ResourceMenu_Main.instantiate.GetComponent<ResourceMenu_Main>().LoadData();
        }

        if (!WeaponRepear_controller.instance.OnInit())
        {
            WeaponRepear_controller.instance.LoadFromXML();
        }

        Config.isWeaponMashineGunUnlock = false;

        LoadController.FirstStartSettings();

		ChangeLanguages(Config.getCurrentLang());
    }

	void SetAvailableLanguages()
	{
		arrayLang.Add("en");
		arrayLang.Add("ru");
		arrayLang.Add("ua");
		arrayLang.Add("fr");
		arrayLang.Add("de");
		arrayLang.Add("sp");
	}


    void Awake()
    {
        SpriteTexturesController.ChangeAllTexturesInScene();
    }


    // Use this for initialization
    void Start()
    {
        if (BackButton != null)
        {
            BackButton.Action = BackButtonClick;         
        }

        arrayLang = new List<string>();
        SetAvailableLanguages();

        _languagesGO = gameObject.transform.FindChild("SpriteButtonLanguages").gameObject;
        _soundGO = gameObject.transform.FindChild("SpriteButtonSound").gameObject;
        _socialGO = gameObject.transform.FindChild("SpriteButtonControls").gameObject;
        _authorsGO = gameObject.transform.FindChild("SpriteButtonAutors").gameObject;
        _resetGO = gameObject.transform.FindChild("SpriteButtonReset").gameObject;
		_restorePurchaseGO = gameObject.transform.FindChild("SpriteButtonRestorePurcases").gameObject;
        _socialGO.transform.position = new Vector3(_socialGO.transform.position.x, _restorePurchaseGO.transform.position.y, _socialGO.transform.position.z);

		
		
		//убираем кнопку восстановления покупок
		GameObject []tempButtons = new GameObject[buttons.Length - 1];
		int tempCount=0;
		for(int i=0; i<buttons.Length; i++)
		{
			if(buttons[i]!=_restorePurchaseGO)
			{
				tempButtons[tempCount]=buttons[i];
				tempCount++;
			}
		}
		
		buttons = tempButtons;
		tempButtons = null;
		
		Destroy(_restorePurchaseGO);
		_restorePurchaseGO=null;
		
		
		
		
		
		
		
        _buttonBackGO = gameObject.transform.FindChild("buttonBack").gameObject;
        _buttonShopGO = gameObject.transform.FindChild("buttonShop").gameObject;
		
        curlang = Config.getCurrentLang();

        if (Config.soundsIsOn)
        {
            isSound = true;
        }
        else
            isSound = false;


        ChangeLanguages(curlang);


        if (Config.ageOfGamer <= Config.edgeAgeOfGamer)
        {
            Destroy(_socialGO);
            _socialGO = null;

            GameObject[] temp = buttons;
            buttons = new GameObject[buttons.Length - 1];
            for (int i = 0; i < temp.Length - 1; i++)
            {
                buttons[i] = temp[i];
            }
        }


        ShowButtons();  
    }
	
	// Update is called once per frame
	void Update () 
	{
        #if UNITY_ANDROID
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                BackButtonClick();
                return;
            }
        }
#endif

        if (nextLevelMenuInstance == null)
        {
            if (Input.GetMouseButtonUp(0))
            {

                Vector2 targetPos;
                Vector3 touchPoint;

                targetPos = Input.mousePosition;
                touchPoint = Camera.main.ScreenToWorldPoint(new Vector3(targetPos.x, targetPos.y, this.gameObject.GetComponent<Transform>().position.z));




                if (isResetLong == false)
                {
                    if (new Rect(_languagesGO.transform.position.x - (_languagesGO.GetComponent<exSprite>().width / 2),
                                 _languagesGO.transform.position.y - (_languagesGO.GetComponent<exSprite>().height / 2),
                                _languagesGO.GetComponent<exSprite>().width,
                                _languagesGO.GetComponent<exSprite>().height).Contains(touchPoint))
                    {
                        OnLanguagesClick();
                        return;
                    }



                    if (new Rect(_soundGO.transform.position.x - (_soundGO.GetComponent<exSprite>().width / 2),
                                 _soundGO.transform.position.y - (_soundGO.GetComponent<exSprite>().height / 2),
                                _soundGO.GetComponent<exSprite>().width,
                                _soundGO.GetComponent<exSprite>().height).Contains(touchPoint))
                    {
                        OnSoundClick();
                        return;
                    }

                    if (_socialGO != null)
                        if (new Rect(_socialGO.transform.position.x - (_socialGO.GetComponent<exSprite>().width / 2),
                                     _socialGO.transform.position.y - (_socialGO.GetComponent<exSprite>().height / 2),
                                    _socialGO.GetComponent<exSprite>().width,
                                    _socialGO.GetComponent<exSprite>().height).Contains(touchPoint))
                        {
                            OnSocialClick();
                            return;
                        }
					
                    if (new Rect(_authorsGO.transform.position.x - (_authorsGO.GetComponent<exSprite>().width / 2),
                                     _authorsGO.transform.position.y - (_authorsGO.GetComponent<exSprite>().height / 2),
                                    _authorsGO.GetComponent<exSprite>().width,
                                    _authorsGO.GetComponent<exSprite>().height).Contains(touchPoint))
                    {
                        OnAuthorsClick();
                        return;
                    }


                    if (new Rect(_resetGO.transform.position.x - (_resetGO.GetComponent<exSprite>().width / 2),
                                 _resetGO.transform.position.y - (_resetGO.GetComponent<exSprite>().height / 2),
                                _resetGO.GetComponent<exSprite>().width,
                                _resetGO.GetComponent<exSprite>().height).Contains(touchPoint))
                    {
                        OnResetClick();
                        return;
                    }

					
					if(_restorePurchaseGO!=null)
						if (new Rect(_restorePurchaseGO.transform.position.x - (_restorePurchaseGO.GetComponent<exSprite>().width / 2),
									 _restorePurchaseGO.transform.position.y - (_restorePurchaseGO.GetComponent<exSprite>().height / 2),
									_restorePurchaseGO.GetComponent<exSprite>().width,
									_restorePurchaseGO.GetComponent<exSprite>().height).Contains(touchPoint))
						{
							OnRestorePurchase();
							return;
						}
					
					
				}
				else
				{
					GameObject resetPart = _resetGO.transform.FindChild("GameObject").gameObject;
					
					
					if (new Rect(resetPart.transform.position.x - (resetPart.GetComponent<BoxCollider>().size.x / 2),
						resetPart.transform.position.y - (resetPart.GetComponent<BoxCollider>().size.y / 2),
						resetPart.GetComponent<BoxCollider>().size.x,
						resetPart.GetComponent<BoxCollider>().size.y).Contains(touchPoint))
					{
						ResetGameSettings();
					}
					
					
					OnResetClick();
                    return;
                }
            
            }
        
        }
	
	}
	
	
	
	void OnfadeOutComplete()
	{
        SceneLoader.isShowTutorial = false;
        SceneLoader.sceneNameToLoad = Config.SCENE_MENU_ALL; 
        Config.CURRENT_MENU_SCENE = _MenuScenes.mainMenu; 
        Application.LoadLevel("SceneLoader");
	}



    void BackButtonClick()
    {
        if (isProcessing) return;



        if (nextLevelMenuInstance != null)
        {
            SettingsNextLevelMenu Action = nextLevelMenuInstance.GetComponent<SettingsNextLevelMenu>();

            if (Action != null)
            {
                Action.DoDestroy();
            }
            else
                Destroy(nextLevelMenuInstance);

            nextLevelMenuInstance = null;

            Invoke("ShowButtonsWOControll", 1f);

            AboutUsController temp = FindObjectOfType(typeof(AboutUsController)) as AboutUsController;
            if (temp != null) Destroy(temp.gameObject);

            return;
        }

        if (Application.loadedLevelName == "MenusAll")
        {
            MenuAll_cameraScript temp = null;
            temp = Camera.main.GetComponent<MenuAll_cameraScript>();
            temp.PrevMenuShow();
        }
        else
        {
            GrannyMenu_SceneScript temp = Camera.main.GetComponent<GrannyMenu_SceneScript>();
            if (temp == null)
            {
                OnfadeOutComplete();
                return;
            }

            temp.AnimationBlackIn();
            Invoke("OnfadeOutComplete", MenuAll_cameraScript.BLACK_LAYER_TIME);

            
        }
    }

    void ShowButtonsWOControll()
    {
        ShowButtons(false);
    }

    void OnGUI()
    {
       if (AppVersion.BundleId() == "com.melmerix.redfox2")
       {
           if (GUI.Button(new Rect(10, 10, 200, 100), "UNLOCK all levels\nONLY after 3 level"))
           {
               if (Config.getCurrenLevel() >= 3)
               {
                   Config.openAllLevels = true;
               }
           }

           if (GUI.Button(new Rect(10, 110, 200, 100), "1000000 coins\nfor tests"))
           {
               ResourceMenu_Main.FullCoinsCount += 1000000;
           }

           if (GUI.Button(new Rect(10, 210, 200, 100), "Reset settings"))
           {
               ResetGameSettings();
           }
       }
    }
}
