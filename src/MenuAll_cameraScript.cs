/*
 * Runs menu navigation in the menu scene. Start builds the shared objects: the fade layer, the
 * resource bar, the background and an empty history. Start then calls MenuShow, and the first call
 * builds its menu at once. Later transitions hide the current menu's buttons, fade to black, and
 * destroy the previous menu in MenuShowBegin before building the next one. MenuShowBegin then
 * fades back in. Some menus instead hand off to the loader scene through
 * SceneLoader.sceneNameToLoad. isChangeScene blocks new navigation from the start of a transition
 * until the fade-out finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuAll_cameraScript : MonoBehaviour 
{
	/// <summary>
	/// Static, so the daily award check runs only in the first Start of the run, whatever menu that
	/// Start shows.
	/// </summary>
	private static bool isDayAwardsCheck;
	
	public static bool isMapInPrefab = true;
	
	/// <summary>
	/// Duration of the black fade. It is also the delay before the queued step of each transition
	/// runs.
	/// </summary>
	public static float BLACK_LAYER_TIME = 0.7f;
	
	public GameObject _prefab_BackGround;
	public GameObject _prefab_MainMenu;
	public GameObject _prefab_SettingsMenu;
	public GameObject _prefab_VideoMenu;
	public GameObject _prefab_SelectLevelMenu;
	public GameObject _prefab_BriefingMenu;
	public GameObject _prefab_ShopMenu;
	public GameObject _prefab_LevelCompleteMenu;
	public GameObject _prefab_LocationSelectMenu;
	public GameObject _prefab_TrophyMenu;
	public GameObject _prefab_Maps;
	public GameObject _prefab_BlackLayers;
	public GameObject _prefab_DayAwards;
	public GameObject _prefab_ResourceMenu;
	
	[HideInInspector]
	public GameObject _backGroundGO;
	
	private GameObject _mainMenuGO;
	private GameObject _settingsMenuGO;
	private GameObject _videoMenuGO;
	private GameObject _selectLevelMenuGO;
	private GameObject _briefingMenuGO;
	private GameObject _shopMenuGO;
	private GameObject _levelCompleteMenuGO;
	private GameObject _locationSelectMenuGO;
	private GameObject _trophyMenuGO;
	private GameObject _mapsMenuGO;
	private GameObject _resourceMenuGO;
	
	[HideInInspector]
	public List<_MenuScenes> arrayMenuHistory;
	
	private GameObject _blackLayerGO;
	
	/// <summary>
	/// The menu being shown or about to be shown. MenuShow sets it before MenuShowBegin runs, while
	/// the last history entry still names the previous menu.
	/// </summary>
	private _MenuScenes currentMenu;
	
	//Флаг, мы делаем что то для загрузки или создания сцены
	private bool isChangeScene = false;
	
	[HideInInspector]
	public bool isNeedShowPopUpMenuInMaps = false;
	
	//Разные меню

	public void ForvardBreifingMenuShow()
	{
		if(isChangeScene) return;
		
		SceneIsChangedBegin();

		// This local hides the field and reads the last history entry, which is the menu that was
		// actually built.
		_MenuScenes currentMenu = arrayMenuHistory[arrayMenuHistory.Count - 1];
		
		if(currentMenu == _MenuScenes.briefingMenu || currentMenu == _MenuScenes.levelCompleteMenu)
		{
			if(currentMenu == _MenuScenes.levelCompleteMenu)
			{
				// After a completed level the next level is played. Coming from the briefing, the
				// current level is played as it is.
				Config.setCurrenLevel(Config.getCurrenLevel() + 1);
			}
			
			SceneLoader.sceneNameToLoad = (int)Config.getCurrentLocation() == 1 ? Config.SCENE_LEVEL_FERM : Config.SCENE_LEVEL_WINTER;
			
			switch ((int)Config.getCurrentLocation())
			{
			case 1:
				// Levels 5, 10 and 15 of each location load a mini-level scene in place of the
				// normal level scene.
				if(Config.getCurrenLevel() == 5) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_MINI_01;
				if(Config.getCurrenLevel() == 10) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_MINI_02;
				if(Config.getCurrenLevel() == 15) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_MINI_03;
				
				Application.LoadLevel("SceneLoader");
				break;

			case 2: 
				if(Config.getCurrenLevel() == 5) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_WINTER_MINI_01;
				if(Config.getCurrenLevel() == 10) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_WINTER_MINI_02;
				if(Config.getCurrenLevel() == 15) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_WINTER_MINI_03;
				
				Application.LoadLevel("SceneLoader");
				break;
				
			case 3: 
				if(Config.getCurrenLevel() == 5) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_SPACE_MINI_01;
				if(Config.getCurrenLevel() == 10) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_SPACE_MINI_02;
				if(Config.getCurrenLevel() == 15) SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_SPACE_MINI_03;
				
				Application.LoadLevel("SceneLoader");
				break;
			}
		}
		else
		{			
			// Clears the transition flag set at the start of this method, because this branch
			// shows a menu in this scene instead of leaving it.
			SceneIsChangedEnd();
			
			int currentLevel = Config.getCurrenLevel();
			
			// Level 15 is treated as the last one here, so there is no next briefing.
			if(currentLevel == 15) return;
			
			// The flag set by SceneIsChangedBegin is cleared above, so these early returns leave no
			// transition pending and MenuShow below can start its own.
			if(!Config.getLevelIsOpen((int)currentLevel + 1)) return;
			
			Config.setCurrenLevel((int)currentLevel + 1);
							
			MenuShow(_MenuScenes.briefingMenu);
		}
	}
	
	private void PrevMenuShowBegin()
	{
		_MenuScenes previousMenu = arrayMenuHistory[arrayMenuHistory.Count - 1];
		
		// MenuShowBegin also calls DestroyCurrentScene on the same last history entry.
		DestroyCurrentScene();
		
		// Going back always shows the main menu. Entries are not removed from the history.
		currentMenu = _MenuScenes.mainMenu;
		
		MenuShowBegin();
	}
	
	public bool PrevMenuShow()
	{
		// A transition already in progress ignores the request and reports false.
		if(isChangeScene) return false;
		
		SceneIsChangedBegin();

		//мы в нулевом окне
		if(arrayMenuHistory.Count == 0) return false;
		
		float timeToWait = 0.0f;
		
		if(currentMenu == _MenuScenes.settingsMenu)
		{
			_settingsMenuGO.GetComponent<Settings_cameraScript>().HideButtons(true);
			// 0.7 s gives the hide animation time to finish. The fade then starts at 0.7 s and the
			// rebuild at 0.7 + 0.7 = 1.4 s.
			timeToWait = 0.7f;
		}

		if(currentMenu == _MenuScenes.videoMenu)
		{
			_videoMenuGO.GetComponent<VideoScene_camScript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.shopMenu)
		{
			_shopMenuGO.GetComponent<MainScript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.trophyMenu)
		{
			_trophyMenuGO.GetComponent<GrannyMenu_camScript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.locationSelectMenu)
		{
			_locationSelectMenuGO.GetComponent<locationselect_camscript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.selectLevelMenu)
		{
			_selectLevelMenuGO.GetComponent<levelselect_camscript>().HideButtons();
			timeToWait = 0.7f;
		}

		if(currentMenu == _MenuScenes.briefingMenu)
		{
			_briefingMenuGO.GetComponent<briefingmenu_camscript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.levelCompleteMenu)
		{
			_levelCompleteMenuGO.GetComponent<locationComplete_camscript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		Invoke("AnimationBlackIn", timeToWait);
		Invoke("PrevMenuShowBegin", BLACK_LAYER_TIME + timeToWait);
		
		return true;
	}
	
	//Загружаем настройки
	private void LoadSettings()
	{
		// Each Load* method fills in the static fields that the loader scene reads, then switches
		// to the loader scene.
		SceneLoader.isShowTutorial = false;
		SceneLoader.sceneNameToLoad = "Settings";
		
		Application.LoadLevel("SceneLoader");
	}
	
	//Загружаем видео
	private void LoadVideoRoom()
	{
		SceneLoader.isShowTutorial = false;
		SceneLoader.sceneNameToLoad = "videoSelect";
		
		Application.LoadLevel("SceneLoader");
	}
	
	//Загружаем комнату бабушки
	private void LoadGranyRoom()
	{
		SceneLoader.isShowTutorial = false;
		SceneLoader.sceneNameToLoad = "granny_room";
		
		Application.LoadLevel("SceneLoader");
	}
	
	//Загружаем Мапы
	private void LoadMaps()
	{
		SceneLoader.isShowTutorial = false;
		SceneLoader.sceneNameToLoad = "Map";
		
		Application.LoadLevel("SceneLoader");
	}
	
	private void MenuShowBegin()
	{
		// Runs before currentMenu is added to the history, so the last entry still names the
		// outgoing menu, and that menu is the one destroyed.
		DestroyCurrentScene();
		
		if(arrayMenuHistory.Count > 0)
		{
			// Adds an entry only when the menu differs from the last one, so showing the same menu
			// twice in a row adds a single entry.
			if(arrayMenuHistory[arrayMenuHistory.Count - 1] != currentMenu) arrayMenuHistory.Add(currentMenu);
		}
		else
		{
			arrayMenuHistory.Add(currentMenu);
		}
		
		//Загружаем соответствующий фон
		BackGrounds_script backGroundGOInstance = _backGroundGO.GetComponent<BackGrounds_script>();
		
		switch (currentMenu)
		{
		case _MenuScenes.mainMenu:
			_backGroundGO.SetActive(true);
			
			backGroundGOInstance.SetBGType(_BackGroundsTypes.bgMain);
			
			// The main menu and the background each have their sprite textures reloaded after the
			// main menu is instantiated.
			_mainMenuGO = Instantiate(_prefab_MainMenu) as GameObject;
			
			// перегружаем текстуры
			SpriteTexturesController.ChangeTexturesAllChild(_mainMenuGO);
			SpriteTexturesController.ChangeTexturesAllChild(backGroundGOInstance.gameObject);
			
			_resourceMenuGO.SetActive(false);
			break;
			
		case _MenuScenes.settingsMenu:
			if(_prefab_SettingsMenu != null)
			{
				backGroundGOInstance.SetBGType(_BackGroundsTypes.bgWorkShop);
				
				_settingsMenuGO = Instantiate(_prefab_SettingsMenu) as GameObject;
				
				_resourceMenuGO.SetActive(false);
			}
			else
			{
				// Without a settings prefab the screen stays black and the loader scene opens
				// after one fade length. The return skips AnimationBlackOut, so isChangeScene
				// stays set until the scene changes.
				Invoke("LoadSettings", BLACK_LAYER_TIME);
				return;
			}
			break;
			
		case _MenuScenes.videoMenu:
			Invoke("LoadVideoRoom", BLACK_LAYER_TIME);
			return;
			
		case _MenuScenes.selectLevelMenu:
			backGroundGOInstance.SetBGType(_BackGroundsTypes.bgSimple);
			
			_selectLevelMenuGO = Instantiate(_prefab_SelectLevelMenu) as GameObject;
			break;

		case _MenuScenes.briefingMenu:
			backGroundGOInstance.SetBGType(_BackGroundsTypes.bgSimple);
			
			_briefingMenuGO = Instantiate(_prefab_BriefingMenu) as GameObject;
			break;
			
		case _MenuScenes.shopMenu:
			// The shop and the map hide the background and show the resource bar with its star
			// container.
			_backGroundGO.SetActive(false);
			
			_shopMenuGO = Instantiate(_prefab_ShopMenu) as GameObject;
			
			_resourceMenuGO.SetActive(true);
			_resourceMenuGO.GetComponent<ResourceMenu_Position>().StarContainerGO.SetActive(true);
			
			break;
			
		case _MenuScenes.levelCompleteMenu:
			backGroundGOInstance.SetBGType(_BackGroundsTypes.bgSimple);
			
			_levelCompleteMenuGO = Instantiate(_prefab_LevelCompleteMenu) as GameObject;
			break;
			
		case _MenuScenes.locationSelectMenu:
			backGroundGOInstance.SetBGType(_BackGroundsTypes.bgWorkShop);
			
			_locationSelectMenuGO = Instantiate(_prefab_LocationSelectMenu) as GameObject;
			break;
			
		case _MenuScenes.trophyMenu:
			Invoke("LoadGranyRoom", BLACK_LAYER_TIME);
			return;
			
		case _MenuScenes.mapsMenu:
			if(_prefab_Maps != null)
			{
				_backGroundGO.SetActive(false);
				
				_mapsMenuGO = Instantiate(_prefab_Maps) as GameObject;
				
				// перегружаем текстуры
				SpriteTexturesController.ChangeTexturesAllChild(_mapsMenuGO);
				
				// A one-shot request: the flag is cleared before the map's level popup is opened.
				if(isNeedShowPopUpMenuInMaps)
				{
					isNeedShowPopUpMenuInMaps = false;
					_mapsMenuGO.GetComponent<MapCamera>().ShowPopUpDescriptionCurLevel();
				}
				
				_resourceMenuGO.SetActive(true);
				_resourceMenuGO.GetComponent<ResourceMenu_Position>().StarContainerGO.SetActive(true);
			}
			else
			{
				Invoke("LoadMaps", BLACK_LAYER_TIME);
				return;
			}
			break;
			
		default: break;
		}
		
		// Reached only by menus built in this scene. Menus that hand off to another scene returned
		// earlier.
		AnimationBlackOut();
	}
	
	//Должны брать через этот метод
	public bool GetisChangeScene()
	{
		// Lets other scripts check whether a transition is in progress before they act.
		return isChangeScene;
	}
	
	//Извещаем, что мы переходим в новую сцену
	private void SceneIsChangedEnd()
	{
		isChangeScene = false;
	}
	
	private void SceneIsChangedBegin()
	{
		isChangeScene = true;
	}
	
	//Графика
	public void AnimationBlackIn()
	{	
		Animation blackAnimation = _blackLayerGO.GetComponent<Animation>();
				
		blackAnimation.Play("GUIFadeIn");
	}
	
	public void AnimationBlackOut()
	{
		Animation blackAnimation = _blackLayerGO.GetComponent<Animation>();
		
		blackAnimation.Play("GUIFadeOut");
		
		// The flag clears only after the fade-out has run its full length, so clicks during the
		// fade are ignored.
		Invoke("SceneIsChangedEnd", BLACK_LAYER_TIME);
	}
	
	public void OnStartGame()
	{
		// OnStartGame runs by Invoke from StartGame, after the fade to black.
		Config.LoadLevel(-100);
	}
	
	/// <summary>
	/// В общем меню только эта кнопка действует
	/// </summary>
	public void StartGame()
	{
		// Unlike MenuShow, this does not check or set isChangeScene, so StartGame is blocked only
		// while a popup is displayed.
		if(PopUp_SuperClass.isPopUpDisplayedNow) return;
		
		AnimationBlackIn();
		
		Invoke("OnStartGame", BLACK_LAYER_TIME);
	}
	
	public void MenuShow(_MenuScenes showMenu)
	{
		// A displayed popup, the tutorial or a running transition all drop the request without
		// queuing it.
		if(PopUp_SuperClass.isPopUpDisplayedNow) return;
		
		if(Tutorial.isShowing == true) return;
		
		if(isChangeScene) return;
		
		SceneIsChangedBegin();
		
		MapCamera mapCamera = (MapCamera)FindObjectOfType(typeof(MapCamera));
		if(mapCamera != null)
		{	
			// Removes the map's back button as soon as navigation starts, before the map itself is
			// destroyed.
			Destroy(mapCamera.backButton.gameObject);
		}
		
		float timeToWait = 0.0f;
		
		if(currentMenu == _MenuScenes.mainMenu)
		{
			_mainMenuGO.GetComponent<mainmenu_camScript>().SceneHide();
			
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.settingsMenu)
		{
			_settingsMenuGO.GetComponent<Settings_cameraScript>().HideButtons(true);
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.locationSelectMenu)
		{
			_locationSelectMenuGO.GetComponent<locationselect_camscript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.selectLevelMenu)
		{
			_selectLevelMenuGO.GetComponent<levelselect_camscript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.briefingMenu)
		{
			_briefingMenuGO.GetComponent<briefingmenu_camscript>().HideButtons();
			timeToWait = 0.7f;
		}
		
		if(currentMenu == _MenuScenes.levelCompleteMenu)
		{
			_levelCompleteMenuGO.GetComponent<locationComplete_camscript>().HideButtons();
			timeToWait = 0.7f;
		}
			
		// Set before the history is checked, so MenuShowBegin builds the requested menu.
		currentMenu = showMenu;
		
		// The first call after Start finds the history empty and builds its menu in the same
		// frame, with no fade to black first.
		if(arrayMenuHistory.Count != 0)
		{
			Invoke("AnimationBlackIn", timeToWait);
			Invoke("MenuShowBegin", BLACK_LAYER_TIME + timeToWait);
		}
		else
		{
			MenuShowBegin();
		}
	}
	
	public void DestroyCurrentScene()
	{
		if(arrayMenuHistory.Count == 0) return;
		
		_MenuScenes currentMenu = _MenuScenes.mainMenu;
		
		
		// Uses the last history entry, not the currentMenu field, so the menu built most recently
		// is the one destroyed.
		currentMenu = arrayMenuHistory[arrayMenuHistory.Count - 1];
		
		switch (currentMenu)
		{
		case _MenuScenes.mainMenu:
			Destroy(_mainMenuGO);
			break;
			
		case _MenuScenes.settingsMenu:
			Destroy(_settingsMenuGO);
			break;
			
		case _MenuScenes.videoMenu:
			Destroy(_videoMenuGO);
			break;
			
		case _MenuScenes.selectLevelMenu:
			Destroy(_selectLevelMenuGO);
			break;

		case _MenuScenes.briefingMenu:
			Destroy(_briefingMenuGO);
			break;
			
		case _MenuScenes.shopMenu:
			Destroy(_shopMenuGO);
			break;
			
		case _MenuScenes.levelCompleteMenu:
			Destroy(_levelCompleteMenuGO);
			break;
			
		case _MenuScenes.locationSelectMenu:
			Destroy(_locationSelectMenuGO);
			break;
			
		case _MenuScenes.trophyMenu:
			Destroy(_trophyMenuGO);
			break;
			
		case _MenuScenes.mapsMenu:
			Destroy(_mapsMenuGO);
			break;
			
		default: 
			break;
		}
		
		// Recentres the camera on x and y and keeps its depth.
		Camera.main.transform.position = new Vector3(0.0f, 0.0f, Camera.main.transform.position.z);
	}
	
	
	void Awake()
	{
		//устанавливаем текстуры соответствующие языку
		SpriteTexturesController.ChangeAllTexturesInScene();
		
		Application.targetFrameRate = 60;
		
		// Paired with CloseOffers in OnDestroy, so the offers stay open only while this object
		// exists.
		CrystalPlugin.OpenOffers();
	}
	
	void Test()
	{
		SpriteTexturesController.GetLoadTextureCount();
	}
	// Use this for initialization
	void Start () 
	{
		Invoke("Test",2);
		
		// The map prefab is optional. This static flag tells other code whether the map lives in
		// this scene or is loaded as a separate scene.
		isMapInPrefab = _prefab_Maps != null;
		
		//Инстанциируем все лейеры
		_blackLayerGO = Instantiate(_prefab_BlackLayers) as GameObject;
		// The fade layer has to exist before the first MenuShow, because every fade plays on it.
		_blackLayerGO.transform.position = new Vector3(0.5f, 0.5f, -1.0f);
		
		//Инстанциируем все ресурс менюшки
		_resourceMenuGO = Instantiate(_prefab_ResourceMenu) as GameObject;
		_resourceMenuGO.GetComponent<ResourceMenu_Position>().ShowSimple();
		_resourceMenuGO.SetActive(false);
		
		//Создаём массив с историей меню
		arrayMenuHistory = new List<_MenuScenes>();
		
		//Создаём фон
		_backGroundGO = Instantiate(_prefab_BackGround) as GameObject;
		_backGroundGO.transform.position = new Vector3(0, 1.0f, 0);
		
		//Первый показ
		MenuShow(Config.CURRENT_MENU_SCENE);
		
		//Тут же всё и закончится.
		//Если вызвали не из главного меню, то этот блок никогда не будет вызван.
		//Такой вот хак
		if(!isDayAwardsCheck)
		{
			isDayAwardsCheck = true;
			
			//Определяем сегодняшний день
			int curDay = DailyWin_controller.GetCurrentDayWin();
			
			// GetCurrentDayWin returns -1 for no award. The award appears only when the starting
			// menu is the main menu.
			if(curDay != -1 && _prefab_DayAwards != null && currentMenu == _MenuScenes.mainMenu)
			{
				GameObject dayAwards = Instantiate(_prefab_DayAwards) as GameObject;
				
				dayAwards.GetComponent<DailyWin_main>().SetDayNumber(curDay);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnDestroy()
	{
		//Закрываем стену в игре
		CrystalPlugin.CloseOffers();
	}
}
