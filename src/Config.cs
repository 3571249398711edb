/*
 * Holds the game's fixed names (items, videos, scenes, tutorial hint numbers) and wraps Unity
 * PlayerPrefs as a static store of player progress and settings: coins, points, level and
 * location, bonus stock, weapon and slot state, video and tutorial flags, and social, rating, ads
 * and sound settings. Every stored write goes through SetInt, SetString or SetFloat, which flush
 * PlayerPrefs to disk at once while saveNow is true, and reads go through GetInt or GetString,
 * where a missing int key yields -1 unless the caller passes a default. Many values sit in static
 * fields that start at -1, are filled from PlayerPrefs on first read and are then kept in step by
 * their setters, so a stored value should only be changed through those setters. LoadLevel turns a
 * level number into a scene name, records the level and hands the name to ReallyLoadScene, which
 * either reloads the scene already open or opens the SceneLoader scene with
 * SceneLoader.sceneNameToLoad set.
 */
using System;
using UnityEngine;
using com.ootii.Messages;
using System.Xml;

public class Config
{
	/// <summary>
	/// Each read also copies DEBUG_ into FacebookPlugin._DEBUG, so the plugin's flag is only
	/// updated when something reads this property, as the tuturialNumber setter does.
	/// </summary>
	public static bool _DEBUG
	{
		get{
			FacebookPlugin._DEBUG = DEBUG_;
			return DEBUG_;
		}
	}
	/// <summary>
	/// Only this field holds the flag; the _DEBUG property exposes it and pushes it to
	/// FacebookPlugin.
	/// </summary>
	private static bool DEBUG_ = false;
	/// <summary>
	/// Gate for Log: while false, Log builds no stack frame and writes nothing.
	/// </summary>
	public static bool isShowDebugMessages = false;
	
	/// <summary>
	/// Besides opening levels, while this is true setLevelSubQuestStatus stores nothing, so
	/// subquest results earned in that mode are not kept.
	/// </summary>
	public static bool openAllLevels = false;	// если true - открыты будут все уровни
#region Конфигурационные переменные
	/// <summary>
	/// LoadLevel's scene ranges for farm, winter and space also end at level 50.
	/// </summary>
	public static int TOTAL_LEVEL_COUNT = 50;
	public const string test = "test_string";

	public static int SETTINGS_SOUND_ON = 1;
	public static int SETTINGS_SOUND_OFF = 2;
	
	/// <summary>
	/// GetGameControls falls back to this code when the stored value is 0, and both sensitivity
	/// methods treat any control code other than this one as the gyroscope.
	/// </summary>
	public static int CONTROLS_JOYSTICK = 1;
	public static int CONTROLS_GYRO = 2;	
	
	public static string PURCHASES_UNLOCK_ALL_WEAPON 	= "UnlockAllWeapon";
	public static string PURCHASES_UNLOCK_MASHINEGUN 	= "UnlockWeaponMashineGun";
	
	/// <summary>
	/// The video flag methods further down append whatever video name they receive to a key prefix,
	/// so each distinct name keeps its own played and locked flags.
	/// </summary>
	public static string VIDEO_MOVIE_FARM_MAIN = "Farm_Main";				// первое видео в игре (после логотипов)
	public static string VIDEO_MOVIE_FERM_HONEY = "Farm_Honey";				// перед уровнем с роем пчел
	public static string VIDEO_MOVIE_FERM_FIELD = "Farm_Field";				// перед уровнем со сбором навоза (поле)
	public static string VIDEO_MOVIE_FERM_MUDAK = "Farm_Mudak";				// перед уровнем с боссом - мудаком
	public static string VIDEO_MOVIE_FERM_WELL = "Farm_Well";					// перед уровнем со сбором дров
	public static string VIDEO_MOVIE_FERM_TELEPORT_WINTER = "Farm_Teleport_Winter";//при входе в телепорт зимний (открывать после прохождения 7 фермы)
	public static string VIDEO_MOVIE_WINTER_MAIN = "Winter_Main";	// самое первое видео для зимы (после телепорта)
	public static string VIDEO_MOVIE_WINTER_ELECTRO = "Winter_Electro";
	public static string VIDEO_MOVIE_WINTER_GIFT = "Winter_Gift";
	public static string VIDEO_MOVIE_WINTER_SNOWGUN = "Winter_ShowGun";
	public static string VIDEO_MOVIE_WINTER_SNOWMAN = "Winter_SnowMan";
	public static string VIDEO_MOVIE_FERM_TELEPORT_SPACE = "Farm_Teleport_Space";	//видео о космическом телепорте.Запускается при переходе в телепорт
	public static string VIDEO_MOVIE_SPACE_MAIN = "Space_Main";				// самое первое видео для космоса (после телепорта)
	public static string VIDEO_MOVIE_SPACE_PROFESOR = "Space_Profesor";
	public static string VIDEO_MOVIE_SPACE_WORMS = "Space_Worms";
	public static string VIDEO_MOVIE_SPACE_COSMOGUN = "Space_CosmoGun";
	public static string VIDEO_MOVIE_SPACE_CAVE = "Space_Cave";				// перед пещерой(открывать на 38 уровне)
	public static string VIDEO_MOVIE_MIDDLEAGE_MAIN = "Middleage_Main";		// самое первое видео для средведековья
	public static _MenuScenes CURRENT_MENU_SCENE = _MenuScenes.mainMenu;
	
	public static string ITEM_SLOT_EMPTY = string.Empty;
	public static string ITEM_BONUS_BOMB = "Bonus_Bomb";	// бома
	public static string ITEM_BONUS_BUG = "Bonus_Bug";				// жук
	public static string ITEM_BONUS_DINAMITE_TIMER_GREEN = "Bonus_Dinamite1";	// динамит зеленый
	public static string ITEM_BONUS_ROCKET = "Bonus_Rocket";		// ракета
	public static string ITEM_BONUS_SLOW = "Bonus_Slow";			// квадратные часы
	public static string ITEM_BONUS_X2 = "Bonus_X2";				// X2
	
	public static string ITEM_BONUS_CLOCK_BLUE = "Bonus_ClockB";			// синие часы
	public static string ITEM_BONUS_CLOCK_GREEN = "Bonus_ClockG";			// зеленые часы
	public static string ITEM_BONUS_CLOCK_RED = "Bonus_ClockR";				// красные часы
	public static string ITEM_BONUS_DINAMITE = "Bonus_Dinamite";		// динамит	
	public static string ITEM_BONUS_DINAMITE_TIMER_RED = "Bonus_Dinamite2";	// динамит красный
	public static string ITEM_BONUS_GRENADE = "Bonus_Grenade";				// граната 	
	public static string ITEM_BONUS_SHIELD = "Bonus_Shield";				// щиток
	public static string ITEM_BONUS_SLOW_GREEN = "Bonus_Slow1";			// квадратные часы зеленые
	public static string ITEM_BONUS_SLOW_RED = "Bonus_Slow2";			// квадратные часы красные
	public static string ITEM_BONUS_SLOW_BLUE = "Bonus_Slow3";			// квадратные часы синие
	public static string ITEM_BONUS_MAGNET = "Bonus_Magnet";				// магнит
	public static string ITEM_BONUS_HEALTH1 = "Bonus_Health1";			// первое лечение
	public static string ITEM_BONUS_HEALTH2 = "Bonus_Health2";			// второе лечение
	public static string ITEM_BONUS_HEALTH3 = "Bonus_Health3";		// третье лечение
	
	public static string ITEM_PACK_CLOCK_BLUE = "Pack_ClockB";			// синие часы
	public static string ITEM_PACK_CLOCK_GREEN = "Pack_ClockG";			// зеленые часы
	public static string ITEM_PACK_CLOCK_RED = "Pack_ClockR";				// красные часы
	public static string ITEM_PACK_DINAMITE = "Pack_Dinamite";		// динамит
	public static string ITEM_PACK_DINAMITE_TIMER_RED = "Pack_Dinamite2";	// динамит красный
	public static string ITEM_PACK_GRENADE = "Pack_Grenade";				// граната
	public static string ITEM_PACK_SHIELD = "Pack_Shield";					// щиток
	public static string ITEM_PACK_SLOW_GREEN = "Pack_Slow1";				// квадратные часы зеленые
	public static string ITEM_PACK_SLOW_RED = "Pack_Slow2";				// квадратные часы красные
	public static string ITEM_PACK_SLOW_BLUE = "Pack_Slow3";				// квадратные часы синие
	public static string ITEM_PACK_MAGNET = "Pack_Magnet";					// магнит
	public static string ITEM_PACK_HEALTH1 = "Pack_Health1";				// первое лечение
	public static string ITEM_PACK_HEALTH2 = "Pack_Health2";				// второе лечение
	public static string ITEM_PACK_HEALTH3 = "Pack_Health3";				// третье лечение
	
	public static string ITEM_WEAPON_ROGATKA                = "Weapon_Rogatka";			// рогатка
	
	public static string ITEM_WEAPON_PISTOLS                = "Weapon_Pistols";			// пистолеты	
	
	public static string ITEM_WEAPON_SHOTGUN                = "Weapon_ShotGun";			// дробаш
	public static string ITEM_WEAPON_DOUBLE_SHOTGUN         = "Weapon_DoubleShotGun";		// дробаш двуствольный
	
	public static string ITEM_WEAPON_UZI                    = "Weapon_Uzi";				// узи
	
	public static string ITEM_WEAPON_RIFLE                  = "Weapon_Rifle";				// сбойка
	public static string ITEM_WEAPON_GRANAGE_GUN            = "Weapon_PlasmaGun";			// пушка с гранатами
	public static string ITEM_WEAPON_PLASMA_GUN             = "Weapon_PlasmaGunUpdate";	// плазмотрон
	public static string ITEM_WEAPON_ELECTRO                = "Weapon_Electro";			// электрострел
	public static string ITEM_WEAPON_BAZUKA					= "Weapon_Bazuka";			// базука
		
	public static string ITEM_WEAPON_PISTOLS_UPDATE         = "Weapon_PistolsUpdate";		// два пистолета
	
	public static string ITEM_WEAPON_CROSSBOW 			    = "Weapon_CrossBow";			// арбалет обычный
	public static string ITEM_WEAPON_CROSSBOW_UPDATE        = "Weapon_CrossBowUpdate";		// арбалет мощный
	
	public static string ITEM_ROBOT_WOOD					= "Robot_Wood";		// дровосек
	public static string ITEM_ROBOT_METAL					= "Robot_Metal";		// стальной воин
	public static string ITEM_ROBOT_ELECTRO					= "Robot_Electro";	// электродроид
	public static string ITEM_ROBOT_FREEZ					= "Robot_Freez";		// дроид мороз
	public static string ITEM_ROBOT_METEOR 					= "Robot_Meteor";		// дроид метеор
	public static string ITEM_ROBOT_GUN						= "Robot_Gun";		// дроид стрелок
	public static string ITEM_ROBOT_PURPUR					= "Robot_Purple";		// дроид пурпур
	
	public static string ITEM_UPDATE_BONUS_SLOT             = "Update_AddBonuSlot";
	public static string ITEM_UPDATE_BOX_AIR_HELP           = "Update_BoxAirHelp";
	public static string ITEM_UPDATE_WEAPON_SLOT            = "Update_AddWeaponSlot";
	
	public static string ITEM_UPDATE_ROBOT_PICK_UPDATE      = "Update_RobotPickUpdate";
	public static string ITEM_UPDATE_ROBOT_FIRE_RANGE       = "Update_RobotFireRange";
	public static string ITEM_UPDATE_ROBOT_SPEAD            = "Update_RobotSpeed";
	
	public static string ITEM_UPDATE_WEAPON_SLINGSHOT		= "Update_WeaponSlingshot";
	public static string ITEM_UPDATE_TIME_ROUND_INCREASE    = "Update_TimeRoundIncrease";
	public static string ITEM_UPDATE_SHIELD                 = "Update_Shield";
	public static string ITEM_UPDATE_MAGNET                 = "Update_Magnet";
	public static string ITEM_UPDATE_SLOW                   = "Update_Slow";
	public static string ITEM_UPDATE_PILESOS                = "Update_Pilesos";
	public static string ITEM_UPDATE_HEALTH                 = "Update_Health";
	public static string ITEM_UPDATE_VIDEO1					= "Update_Video_1";
	public static string ITEM_UPDATE_VIDEO2					= "Update_Video_2";
	public static string ITEM_UPDATE_VIDEO3					= "Update_Video_3";
	public static string ITEM_UPDATE_GRANATA				= "Update_Granata";
	public static string ITEM_UPDATE_DINAMITE 				= "Update_Dinamite";
	public static string ITEM_UPDATE_ROBOTWOOD				= "Update_RobotWood";
	public static string ITEM_UPDATE_ROBOTMETAL				= "Update_RobotMetal";
	public static string ITEM_UPDATE_ROBOTELECTRO 			= "Update_RobotElectro";
	public static string ITEM_UPDATE_ROBOTFREEZ 			= "Update_RobotFreez";
	public static string ITEM_UPDATE_ROBOTMETEOR 			= "Update_RobotMeteor";
	public static string ITEM_UPDATE_ROBOTGUN 				= "Update_RobotGun";
	public static string ITEM_UPDATE_ROBOTPURPLE 			= "Update_RobotPurple";
	
	
	public static string ITEM_MONEY_1                       = "Gold_Money1";				// монета
	public static string ITEM_MONEY_2                       = "Gold_Money2";				// монета
	public static string ITEM_MONEY_3                       = "Gold_Money3";				// монета
	public static string ITEM_MONEY_4                       = "Gold_Money4";				// монета
	public static string ITEM_MONEY_5                       = "Gold_Money5";				// монета
	public static string ITEM_MONEY_6                       = "Gold_Money6";				// монета
	
#endregion



	public static readonly float WIDTH = 960f;
	public static float HEIGHT = 640f;	
	public static float TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS = 0.35f;	// время показа/скрытия интерфейса

	// уровни-телепорты в зимний и космический мир
	public static int WINTER_NUMBER = 8;
	/// <summary>
	/// LoadLevel tests the literals 8 and 16 rather than these fields, so changing either value
	/// does not change which level loads the winter or space scene directly.
	/// </summary>
	public static int SPACE_NUMBER = 16;

#region Название сцен (всегда)	без расширения
	public static string SCENE_SELECT_LOCATION					= "1_LocationSelect";	// начальная сцена - выбор уровня
	public static string SCENE_LEVEL_LOADER						= "2_Loader";			// сцена после выбора уровня 
#endregion	

#region Подгружаются при старте приложения
	public static string SCENE_MENU_ALL							= "MenusAll";			// меню и подменю и главное меню
#endregion

#region Сцены уровней (название соответсвует LevelConfig.sceneName)
	
	public static string SCENE_LEVEL_FERM						= "Level_Ferma";
    /// <summary>
    /// LoadLevel loads these three scenes for levels 5, 13 and 20; the number inside a scene name
    /// is not the level that opens it.
    /// </summary>
    public static string SCENE_LEVEL_FERM_MINI_01				= "ferma_bonus-level-05";
    public static string SCENE_LEVEL_FERM_MINI_02				= "ferma_bonus-level-10";
    public static string SCENE_LEVEL_FERM_MINI_03				= "ferma_bonus-level-15";
    
    public static string SCENE_LEVEL_FERM_ZOOM_01				= "ferma-zoom-level-01";
    public static string SCENE_LEVEL_FERM_ZOOM_02				= "ferma-zoom-level-02";
    public static string SCENE_LEVEL_FERM_ZOOM_03				= "ferma-zoom-level-03";
    /// <summary>
    /// LoadLevel opens this scene for level 200, the winter bonus scene for 400 and the space bonus
    /// scene for 600, with the tutorial switched off first.
    /// </summary>
    public static string SCENE_LEVEL_FERM_BONUS				    = "ferma_bonus-level-01";
    
    public static string SCENE_LEVEL_WINTER						= "Level_Winter";
    public static string SCENE_LEVEL_WINTER_BONUS				= "winter_bonus-level-01";					
    
    public static string SCENE_LEVEL_SPACE						= "Level_Space";
    public static string SCENE_LEVEL_SPACE_BONUS				= "space_bonus-level-01";
	
	// не перевеодить
    public static string SCENE_LEVEL_WESTERN_BONUS              = "western_bonus-level-01";
    public static string SCENE_LEVEL_CASTLE_BONUS               = "castle_bonus-level-01";
	
	/// <summary>
	/// LoadLevel opens these for levels 25, 29 and 35 in that order.
	/// </summary>
	public static string SCENE_LEVEL_WINTER_MINI_01				= "winter_bonus-level-15";
    public static string SCENE_LEVEL_WINTER_MINI_02				= "winter_bonus-level-10";
    public static string SCENE_LEVEL_WINTER_MINI_03				= "winter_bonus-level-05";
    
    /// <summary>
    /// LoadLevel opens these for levels 40, 45 and 50 in that order.
    /// </summary>
    public static string SCENE_LEVEL_SPACE_MINI_01				= "space-bonus-level-15";
    public static string SCENE_LEVEL_SPACE_MINI_02				= "space_bonus-level-05";
    public static string SCENE_LEVEL_SPACE_MINI_03				= "space-bonus-level-10";
    
    public static string APP_FB_URL = "http://games.example/redirect.php?direction=fb";
    public static string APP_TW_URL = "http://games.example/redirect.php?direction=tw";
#endregion		
		
	public static string currentLevel = string.Empty;
	
#region внутренние переменные

// UI сцены	(название MenuConfig.sceneName)
	public static string SCENE_MAIN_MENU = "main_menu";						// главное меню
	public static string SCENE_VIDEOS = "videoSelect";						// видео меню
	public static string SCENE_SETTINGS = "Settings";						// меню настроек
	public static string SCENE_SHOP = "shop-menu";							// меню магазина
	public static string SCENE_LOCATION_SELECT = "locationSelect_menu";		// меню выбора локаций
	public static string SCENE_SELECT_LEVEL = "levelselect_menu";			// меню выбора уровней
	public static string SCENE_BRIEFING_MENU = "briefing_menu";				// меню перед уровнем
	public static int MAN_SUBQUEST_COUNT = 3;									// максимальное кол-во подзадач в игре
	public static int MAX_FOX_LIFES = 3;									// максимальное кол-во жизней лиса
	public static string FLURRY_KEY = "YOUR_FLURRY_API_KEY";
	
	/// <summary>
	/// -1 marks "not loaded yet": getFullCoinsCount fills it from CoinsCount on first use, and the
	/// coin setters keep it equal to the stored value afterwards.
	/// </summary>
	private static int _fullCoinsCount = -1;		// глобальное кол-во монет
	/// <summary>
	/// This start value is never read back. The points methods read the stored value first.
	/// </summary>
	private static int _fullPointsCount = 1000;		// глобальное кол-во очков
	/// <summary>
	/// These caches are overwritten by their getters on every call, so they only hold the last
	/// value read or written and are never a source of truth.
	/// </summary>
	private static int _iCurrentLocation = 1;		// текущая локация
	private static int _iCurrentLevel = 1;			// текущий уровень
	/// <summary>
	/// getLevelIsOpen asks getLevelSubQuestStatus about subquests 1 through this value of the
	/// previous level.
	/// </summary>
	public static int MAX_SUBQUEST_PER_LEVEL = 3;	// максимальное кол-во подзадач за один уровень
	private static int _iLastLevelPlay = 1;			// последний открытый уровень
	/// <summary>
	/// While true, each SetInt, SetString and SetFloat calls SaveSettings immediately; with it
	/// false, writes stay in PlayerPrefs until SaveSettings is called.
	/// </summary>
	public static bool saveNow = true;
	private string str = Config.GetString("DailyWinDate");
#endregion
// ++ =========== FULL GAME SETTINGS (принудительное сохранение данных после изменения)====
	#region =========== FULL GAME SETTINGS (принудительное сохранение данных после изменения)
		#region Сухая. Помечены для сброса после рестарта
		#region Работа с текущим языком
			public static string getCurrentLang() {
				// A missing key comes back empty from GetString and maps to "en"; anything stored
				// is lowercased again on the way out.
				string lang = Config.GetString("CurrentLang");
				if(lang == string.Empty) return "en";
				return lang.ToLower();
			}
			public static void setCurrentLang(string srtNewLang) {
				// The lowercased code is stored first and then Localization is reinitialised with
				// that same code.
				srtNewLang = srtNewLang.ToLower();
				Config.SetString("CurrentLang", srtNewLang);
				Localization.Init(srtNewLang, true);
			}
		#endregion
		
		#region Работа с кол-вом достойнств
			public static int getFullCoinsCount() {
			
				// Default 0 here, so a player with no saved balance starts at 0 coins.
				if(_fullCoinsCount == -1)
				{
					_fullCoinsCount = GetInt("CoinsCount", 0);
				}
				return _fullCoinsCount;
			}
			public static int setFullCoinsCount(int val) {
				// Cache and key are set together, so later reads return val without going back to
				// storage.
				_fullCoinsCount = val;
				Config.SetInt("CoinsCount", val);
				return _fullCoinsCount;
			}
			public static int increaseFullCoinsCount(int val) {
				// Goes through getFullCoinsCount so an unloaded cache is read from storage before
				// adding; e.g. stored 120 plus 30 caches, saves and returns 150.
				_fullCoinsCount = Config.getFullCoinsCount() + val;
				Config.SetInt("CoinsCount", _fullCoinsCount);
				return _fullCoinsCount;
			}
			public static int decreaseFullCoinsCount(int val) {
				int currVal = Config.getFullCoinsCount();
                // When the balance is smaller than val this throws ArgumentOutOfRangeException
                // before touching cache or storage; e.g. 50 minus 80 throws, 80 minus 50 saves and
                // returns 30. A negative val passes the check and raises the balance.
                if(currVal < val ) 
               		throw new System.ArgumentOutOfRangeException("too mach");
				
				currVal -= val;
				_fullCoinsCount = currVal;
				Config.SetInt("CoinsCount", currVal);
				
				return currVal;
 			}
		#endregion
		
		#region Ежедневный бонус
			// получить/сохранить дату последнего получения беспалтного бонуса
			public static void SetDailyWinDate(double time) {
				// string.Format writes the double with the current culture, so the decimal
				// separator may be a comma; GetDailyWinDate undoes that before parsing.
				Config.SetString("DailyWinDate", string.Format("{0}", time));
			}
			public static double GetDailyWinDate() {
				string stryTime = Config.GetString("DailyWinDate");
				// Commas become dots so the en-US parse below reads values saved under any
				// culture; e.g. a stored "12,5" parses as 12.5.
				stryTime = stryTime.Replace(",",".");
				double time;
				System.Globalization.CultureInfo provider = null;
				provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
				// A missing key (empty string) or any text that fails to parse yields 0.
				if(!double.TryParse(stryTime, 
				                    System.Globalization.NumberStyles.Float, 
				                    provider, 
				                    out time)) return 0.0f;
				
				return time;
			}
			// получить/сохранить какой сейчас день последнего получения бонуса
			public static void SetDailyWinDay(int day) {
				Config.SetInt("DailyWinDay", day);
			}
			public static int GetDailyWinDay() {
				// No default is passed, so a day never saved reads as -1.
				return Config.GetInt("DailyWinDay");
			}
		#endregion
		
		#region Работа с кол-вом очков
			public static int getFullPointsCount() {
				// No default is passed, so with the key missing this returns -1, while the
				// increase and decrease methods start from 0.
				_fullPointsCount = Config.GetInt("FullPointsCount");
				return _fullPointsCount;
			}
			/// <summary>
			/// The sum starts from the stored points; a missing key counts as 0.
			/// </summary>
			public static int increaseFullPointsCount(int val) {
				_fullPointsCount = Config.GetInt("FullPointsCount", 0) + val;
				Config.SetInt("FullPointsCount", _fullPointsCount);
				return _fullPointsCount;
			}
			public static int decreaseFullPointsCount(int val) {
				// Unlike the coin balance there is no lower bound: stored 10 minus 25 saves and
				// returns -15.
				_fullPointsCount = Config.GetInt("FullPointsCount", 0) - val;
				Config.SetInt("FullPointsCount", _fullPointsCount);
				return _fullPointsCount;
			}
		#endregion
	
	
		#region Работа с текущей локацией 

			/// <summary>
			/// Both a stored 0 and a missing key (read as -1) are read as location 1.
			/// </summary>
			public static int getCurrentLocation() {
				_iCurrentLocation = Config.GetInt("CurrentLocation");
				if(_iCurrentLocation <= 0) _iCurrentLocation = 1;
				return _iCurrentLocation;
			}
			public static void setCurrenLocation(int iNewLocation) {
				// Any value is stored as given; getCurrentLocation maps 0 or a negative back to 1
				// only on read.
				_iCurrentLocation = iNewLocation;
				Config.SetInt("CurrentLocation", _iCurrentLocation);
			}
			
			// открыта/закрыта локация
			public static bool getLocationStatus(int iLocationNumber) {
				// локация с 1 - по 3 - открыты
				if (iLocationNumber < 4)    return true;
				// The answer depends on the number alone and nothing stored is read, so 0 and
				// negative numbers also count as open.
				return false;
			}
		#endregion
		
		#region Работа с текущим уровнем
			public static int getCurrenLevel() {
				// No default is passed, so with nothing stored this returns -1; LoadLevel and
				// LoadQestsDescription receive that value unless they clamp it.
				_iCurrentLevel = Config.GetInt("CurrenLevel");
				return _iCurrentLevel;
			}
			public static void setCurrenLevel(int iLevelNumber) {
				_iCurrentLevel = iLevelNumber;
				
				// The level goes to FacebookPlugin.setScores only while FBauth reads true and the
				// level is positive, and this happens before the level is stored.
				if(FBauth && iLevelNumber > 0)
				{
					FacebookPlugin.setScores(iLevelNumber);
				}
				
				Config.SetInt("CurrenLevel", _iCurrentLevel);
			}
		#endregion
		
		#region Работа с последним открытым уровнем
			public static int getLastLevelPlay() {
				_iLastLevelPlay = Config.GetInt("LastLevelPlay");
				// Missing (-1), zero and negative stored values all read as level 1.
				if(_iLastLevelPlay < 1) _iLastLevelPlay = 1;
				return _iLastLevelPlay;
			}
			public static void setLastLevelPlay(int iLevelNumber) {
				_iLastLevelPlay = iLevelNumber;
				Config.SetInt("LastLevelPlay", _iLastLevelPlay);
			}
		#endregion
	
		#region Работа с кол-вом использованных айтемов из запаса
				// увеличение
				public static int AddBonusToStorage(BonusType _bonusType, int _count=1) {
					// Returns -1 for a non-positive count, for bonus_none or when the stored count
					// is -1; otherwise adds, saves and returns the new count. The key is
					// BonusCountInStorage_ followed by the enum's integer value in two digits,
					// e.g. a value of 3 gives BonusCountInStorage_03.
					if(_count <= 0) return -1;
					if(_bonusType == BonusType.bonus_none) return -1;
					int currVal = Config.GetBonusCountInStorage(_bonusType);
					// GetBonusCountInStorage defaults to 0, so this -1 only appears when -1 was
					// actually stored.
					if(currVal == -1) 
						return -1;
					
					currVal = currVal + _count;
					
					Config.SetInt(string.Format("BonusCountInStorage_{0:00}", Convert.ToInt32(_bonusType)), currVal);
					
					return currVal;
				}
				// уменьшение
				public static int RemoveBonusFromStorage(BonusType _bonusType, int _count=1) {
					
					// Same guards as AddBonusToStorage: -1 for a non-positive count, for
					// bonus_none or for a stored -1, and nothing is written in those cases.
					if(_count <= 0) return -1;
					if(_bonusType == BonusType.bonus_none) return -1;
					int currVal = Config.GetBonusCountInStorage(_bonusType);
					if(currVal == -1) 
						return -1;
					
					currVal = currVal - _count;
					
					if(currVal == -1) 
						return -1;
					
					Config.SetInt(string.Format("BonusCountInStorage_{0:00}", Convert.ToInt32(_bonusType)), currVal);
					return currVal;
				}
				public static int SetBonusCountInStorage(BonusType _bonusType, int _count) {
				
					// Zero is accepted so a stock can be emptied; only negative counts and
					// bonus_none are refused with -1.
					if(_count < 0) return -1;
					if(_bonusType == BonusType.bonus_none) return -1;
					
					Config.SetInt(string.Format("BonusCountInStorage_{0:00}", Convert.ToInt32(_bonusType)), _count);
					return _count;
				}
				public static int GetBonusCountInStorage(BonusType _bonusType) {
					// Default 0, so a bonus never stored reads as an empty stock.
					return Config.GetInt(string.Format("BonusCountInStorage_{0:00}", Convert.ToInt32(_bonusType)),0);
				}
		#endregion
	
			// нужно ли показывать видео на данном уровне
			public static bool GetIsVideoNeedToShow(int iLevelNumer) {
				// A missing key reads as -1 and Convert.ToBoolean treats every nonzero int as
				// true, so a level with nothing stored counts as needing its video; the key pads
				// the level to two digits, e.g. VideoNeedToShow_07.
				return Convert.ToBoolean(Config.GetInt(string.Format("VideoNeedToShow_{0:00}", iLevelNumer)));
			}
			public static void SetIsVideoNeedToShow(int iLevelNumer, bool shown) {
				// Stores 1 for true and 0 for false, so only an explicit false turns the video
				// off.
				Config.SetInt(string.Format("VideoNeedToShow_{0:00}", iLevelNumer), Convert.ToInt32(shown));
			}
		#region Работа с открытым/закрытым уровнем
			// открыт/закрыт уровень в текущей локации
			public static bool getLevelIsOpen(int iLevelNumer) {
				
				Config.CheckVals(iLevelNumer, 1, 65);
				// Level 1 is open in every mode, before the editor and openAllLevels checks.
				if(iLevelNumer == 1) return true;
				// если уровнель не первый и глобальная проверка не сработала.
				// тогда проходим по каждому  первых квестов уровней меньших текущего уровня - если хотя бы один завершен
				// то возаращаем, что уровень открыт 
				if(Config.openAllLevels || UnityEngine.Application.isEditor) return true;
				// Outside the Unity editor and with openAllLevels false, a level is open once any
				// checked subquest of the level before it is stored as complete; e.g. level 7 is
				// open if LevelSubQuestStatus_06_02 holds 1.
				for(int i=1;i <= Config.MAX_SUBQUEST_PER_LEVEL; i++) {
					if(Config.getLevelSubQuestStatus(i, iLevelNumer-1)) 
						return true;
					
				}
				return false;
			}
		#endregion
	
		#region Работа с лучшим результатом прохождения уровня
			public static void setLevelHightScore(int iLevelNumer, int iLocationNumber, int hiScore) {
				// The key puts the location before the level, opposite to the parameter order:
				// level 4 in location 2 becomes LevelHightScore_02_04. Any score overwrites the
				// old one, unlike setLevelHightScore2.
				Config.SetInt(string.Format("LevelHightScore_{0:00}_{1:00}", iLocationNumber, iLevelNumer), hiScore);
			}
			public static int getLevelHightScore(int iLevelNumer, int iLocationNumber) {
				// Default -1 means no score has been recorded for that level and location.
				return Config.GetInt(string.Format("LevelHightScore_{0:00}_{1:00}", iLocationNumber, iLevelNumer), -1);
			}
			public static int getLevelHightScore(int iLevelNumer) {
				// Fills in the location from storage, which getCurrentLocation clamps to at least
				// 1.
				return getLevelHightScore(iLevelNumer, getCurrentLocation());
			}
			public static int getLevelHightScore() {
				return getLevelHightScore(getCurrenLevel());
			}
			
			public static int GetLevelHightScore2() {
				return Config.getLevelHightScore2(Config.getCurrenLevel());
			}
			public static int getLevelHightScore2(int levelNumer) {
				// This second score is keyed by level only, with no location, and defaults to 0.
				return Config.GetInt(string.Format("LevelHightScore2_{0:00}", levelNumer), 0);
			}
			public static bool setLevelHightScore2(int score) {
				return Config.setLevelHightScore2(score, Config.getCurrenLevel());
			}
			public static bool setLevelHightScore2(int score, int levelNumer) {
				// Saves only a strictly higher score and reports whether it did; e.g. with 300
				// stored, 300 returns false and changes nothing, 450 stores and returns true.
				if(score > Config.getLevelHightScore2(levelNumer)) {
					Config.SetInt(string.Format("LevelHightScore2_{0:00}", levelNumer), score);
					return true;
				}
				return false;
			}
			public static bool ResetLevelHightScore2(int levelNumer) {
				// Writes 0 directly, skipping the higher-score test, and always returns true.
				Config.SetInt(string.Format("LevelHightScore2_{0:00}", levelNumer), 0);
				return true;
			}
		#endregion
		
		
		
			// сыграно ли видео после успешного прохождения уровня
			public static bool GetVideoAlreadyPlay(string video) {
				// A missing key (-1) and any negative value become 0, so a video never marked
				// reads as not yet played.
				int val = Config.GetInt("VideoAlreadyPlay_"+video, -1);
				if(val<0) val = 0;
				return Convert.ToBoolean(val);
			}
			public static void SetVideoAlreadyPlay(string video, bool flag) {	// true если сыграно
				// Convert.ToInt16 turns the flag into 1 or 0 before it is stored as an int.
				Config.SetInt("VideoAlreadyPlay_"+video, Convert.ToInt16(flag));
			}
		
			// зажат - нет в данный момент
			public static bool GetVideoMovieLocked(string video) {
				// The key prefix must be spelled identically here and in SetVideoMonvieLocked; a
				// missing key maps to 1, so a video never written reads as locked.
				int val = Config.GetInt("VideoMonvieLocked_"+video, -1);
				if(val == -1) 
					val = 1;
				
				return Convert.ToBoolean(val);
			}
			public static void SetVideoMonvieLocked(string video, bool flag) { // true если становится доступен, false нужно сбросить переменную
				Config.SetInt("VideoMonvieLocked_"+video, Convert.ToInt16(flag));
			}
			
			
			
			
			
			private static void CheckVals(int val, int valMin=1, int maxVal=3) {
				if(val < valMin || val > maxVal)
					new System.ArgumentOutOfRangeException();;
			}
			
			/// <summary>
			/// The key puts the level before the subquest number, both in two digits: subquest 2 of
			/// level 6 is LevelSubQuestStatus_06_02.
			/// </summary>
			public static void setLevelSubQuestStatus(int iSubQuestNumber, int iLevelNumber, bool val) {
				Config.CheckVals(iSubQuestNumber, 1, 3);
				// Nothing is written while openAllLevels is true.
				if(!Config.openAllLevels) 
					Config.SetInt(string.Format("LevelSubQuestStatus_{0:00}_{1:00}", iLevelNumber, iSubQuestNumber), Convert.ToInt16(val));
			}
			public static bool getLevelSubQuestStatus(int iSubQuestNumber, int iLevelNumber) {
				Config.CheckVals(iSubQuestNumber, 1, 3);
				int val = Config.GetInt(string.Format("LevelSubQuestStatus_{0:00}_{1:00}", iLevelNumber, iSubQuestNumber), -1);
				// A missing key (-1) and a stored 0 both read false; any value of 1 or more reads
				// true.
				if(val < 1) return false;
				return true;	// то что не null или -1 - тру
			}
			
			public static bool getLevelSubQuestStatus(int iSubQuestNumer) {
				// Uses the stored current level, which is -1 when none was ever saved, and then no
				// subquest key is likely to match.
				return Config.getLevelSubQuestStatus(iSubQuestNumer, Config.getCurrenLevel());
			}
		#endregion
		
			// ++ 2016-07-26 -- #region front END - final part game data settings (release)
			#region ОЧИСТКА ФРОНТЕНДА
				public static int GetMaxSlotWeaponCount() {
				
					int getVal = Config.GetInt("WeaponSlotsMaxCount");
					if(getVal <= 0) getVal = 1;
					
					getVal = 4;// maximum enable weapon slots view in game ui
					
					
				
					return getVal;
				}
				public static void SetMaxSlotWeaponCount(int val) {
					Config.SetInt("WeaponSlotsMaxCount", val);
				}
		
				public static int GetMaxSlotBonusCount() {
					int getVal = Config.GetInt("BonusSlotsMaxCount");
					if(getVal <= 0) getVal = 1;
					
					getVal = 4; // maximum enable bonus slots view in game
					
					return getVal;
				}
				public static void SetMaxSlotBonusCount(int val) {
					Config.SetInt("BonusSlotsMaxCount", val);
				}
				public static int GetWeaponSlotsCount() {
					return 1;
				} // полные слоты с оружием
				public static void SetWeaponSlotsCount(int count) {
						Config.SetInt("WeaponSlotsCount", count);
				}
				public static int GetItemSlotCount() {
					
					int getVal = Config.GetInt("ItemSlotCount");
					getVal = 4;
					
					if(getVal <= 0)	return 1;
					
					return getVal;
				} // полные слоты с айтемами
				public static void SetItemSlotCount(int count) {
						Config.SetInt("ItemSlotCount", count);
				}
			
				public static string GetItemInSlot(int slotnum) {
					// The slot number is appended without padding, e.g. slot 2 reads ItemInSlot_2,
					// and a slot never written returns an empty string.
					return Config.GetString(string.Format("ItemInSlot_{0}", slotnum));
				}
				public static void SetItemInSlot(int slotnum, string item) {
						Config.SetString(string.Format("ItemInSlot_{0}", slotnum), item);
				}
				public static string GetWeaponInSlot(int slotnum) {
					// Same key scheme as the item slots, with the WeaponInSlot_ prefix.
					return Config.GetString(string.Format("WeaponInSlot_{0}", slotnum));
				}
				public static void SetWeaponInSlot(int slotnum, string weapon) {
						Config.SetString(string.Format("WeaponInSlot_{0}", slotnum), weapon);
				}
				public static string GetRobotInSlot() {
					// A single robot slot under one fixed key; empty when never set.
					return Config.GetString("RobotInSlot");
				}
				public static void SetRobotInSlot(string robot) {
						Config.SetString("RobotInSlot", robot);
				}
				// статус оружия
				public static WEAPON_STATUS GetWeaponStatus(string weapon) {
					// A weapon with no stored status reads as LOCKED, and any stored int outside
					// the integer range from NONE_WEAPON_STATUS to AVAILABLE comes back as
					// NONE_WEAPON_STATUS instead of an undefined enum value.
					int val = Config.GetInt(string.Format("WeaponStatus_{0}", weapon), (int)WEAPON_STATUS.LOCKED);
					
					if(val < (int)WEAPON_STATUS.NONE_WEAPON_STATUS || val > (int)WEAPON_STATUS.AVAILABLE)
						return WEAPON_STATUS.NONE_WEAPON_STATUS;
					
					return (WEAPON_STATUS)val;
				}
				// статус оружия
				public static void SetWeaponStatus(string weapon, WEAPON_STATUS status) {
					// The enum is stored as its int, which GetWeaponStatus range-checks on the way
					// back.
					Config.SetInt(string.Format("WeaponStatus_{0}", weapon), (int)status);
				}
				public static void SetWeaponTimeRepear(string item, double time)
				{
					// The item name is appended with no separator, and the double is formatted
					// with the current culture, as in SetDailyWinDate.
					Config.SetString("WeaponTimeRepear"+item, string.Format("{0}", time));
				}
				public static double GetWeaponTimeRepear(string item) {
					string tme = Config.GetString("WeaponTimeRepear"+item);
					// Commas become dots before the en-US parse; a missing key or unparsable text
					// yields 0.
					tme = tme.Replace(",",".");
					double time;
					System.Globalization.CultureInfo provider = null;
					provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
					if(!double.TryParse(tme, 
					                    System.Globalization.NumberStyles.Float, 
					                    provider, 
					                    out time)) return 0.0f;
					
					return time;
				}
		
				// ФАКТИЧЕСКИ КОЛ-ВО ЗАРЯДОВ У ОРУЖИЯ - на данный момент
				public static void SetWeaponUsesCount(string item, int num)
				{
					Config.SetInt("WeaponUsesCount"+item, num);
				}
				public static int GetWeaponUsesCount(string item) {
					// A missing key (-1) or any negative stored count reads as 0 charges.
					int val = Config.GetInt("WeaponUsesCount"+item);
					if(val<0) val = 0;
					return val;
				}

				
				public static int GetLevelUpdate(string item) {
					// Missing or negative levels read as 0.
					int val = Config.GetInt("LevelUpdate_"+item);
					if(val<0) val = 0;
					return val;
				}
				public static void SetLevelUpdate(string item, int level) {
					Config.SetInt("LevelUpdate_"+item, level);
				}
				
				// Вернуть кол-во покупок ПО ДАННОМУ ОБЬЕКТУ 
				public static int GetItemBuyCount(string item) {
					int val = Config.GetInt("ItemCount_"+item);
					// Negatives become 0 except -2, which reaches the caller unchanged; a missing
					// key (-1) therefore reads as 0 purchases.
					if(val<0 && val != -2) val = 0;
					return val;
				}
				// Сохранить кол-во покупок ПО ДАННОМУ ОБЬЕКТУ 
				public static void SetItemBuyCount(string item, int count) {
					Config.SetInt("ItemCount_"+item, count);
				}
			
				public static int GetItemEnableLock(string item) { // открыт айтем или закрыт
					return ShopDefines.OBJECT_CONDITION_CLOSE;
				}
			
				public static void SetItemEnableLock(bool flag, string item) {
					Config.SetInt("isEnable_"+item, Convert.ToInt32(flag));
				}
			
			// 0 - неизвестно
			// 1 - куплен
			// 2 - не куплен
				public static void SetItemIsBuy(int flag, string item) {
					Config.SetInt("isBuy_"+item, flag);
				}
				public static int GetItemIsBuy(string item) {
					// No default is passed, so an item never written returns -1, which is none of
					// the three codes listed above.
					return Config.GetInt("isBuy_"+item);
				}
				public static void SetCurrentCoinsPlay(int val) {
					Config.SetInt("CurrentCoinsPlay", val);
				}
				public static int GetCurrentCoinsPlay() {
					// No default is passed, so this returns -1 until SetCurrentCoinsPlay has run.
					return Config.GetInt("CurrentCoinsPlay");
				}
				
				public static void SetCurrentScorePlay(int val) {
					Config.SetInt(string .Format("CurrentScorePlay"), val);
				}
				public static int GetCurrentScorePlay() {
					return Config.GetInt(string.Format("CurrentScorePlay"));
				}
				
				public static void SetCurrentQuestCompletePlay(int qest, bool flag) {
					// The quest number is padded to two digits, e.g. quest 1 is
					// CurrentQuestComplete_01, and the flag is stored as 1 or 0.
					Config.SetInt(string .Format("CurrentQuestComplete_{0:00}", qest), Convert.ToInt16(flag));
				}
				/// <summary>
				/// A missing key reads as 0: not complete.
				/// </summary>
				public static bool GetCurrentQuestCompletePlay(int qest) {
					return Convert.ToBoolean(Config.GetInt(string.Format("CurrentQuestComplete_{0:00}", qest), 0));
				}
				public static void SetGameControls(int type) {
					Config.SetInt("GameControls", type);
				}
				public static int GetGameControls() {
					int control = Config.GetInt("GameControls");
					// Only a stored 0 maps to the joystick; with the key missing GetInt returns
					// -1, which is passed back unchanged.
					if(control == 0) control = Config.CONTROLS_JOYSTICK;
					
					return control;
				}
				public static void SetGameControlsSensitivity(int type, int val) {
				    // Any control code other than CONTROLS_JOYSTICK, including unknown ones,
				    // writes the gyroscope sensitivity.
				    if(type == Config.CONTROLS_JOYSTICK) {
						Config.SetInt("ControlsSensitivity_Jostick", val);
					}
					else {
						Config.SetInt("ControlsSensitivity_Gyroscope", val);
					}
				}
				
				public static int GetGameControlsSensitivity(int type) {
					int val;	 
				    if(type == Config.CONTROLS_JOYSTICK) {
						// Defaults differ per control: joystick sensitivity starts at 2, gyroscope
						// sensitivity at 0.
						val = Config.GetInt("ControlsSensitivity_Jostick", 2);
					}
					else {
						val = Config.GetInt("ControlsSensitivity_Gyroscope", 0);
					}
					
					return val;
				}
			#endregion
			
		#region ВНУТРЕННИЕ МЕТОДЫ
			#region Работа с сохранением/загрузкой данных

			private static void SetInt(string key, int val) {
				// With saveNow true every single write is followed by a disk flush, so loops of
				// writes should set saveNow false and call SaveSettings once afterwards.
				PlayerPrefs.SetInt(key, val);
				
				if(Config.saveNow)
					Config.SaveSettings();
			}
		
			private static int GetInt(string key, int defVal=-1) {
				
				// если ключа нет то будет -1
				return PlayerPrefs.GetInt(key, defVal);
			}
		
			private static void SetString(string key, string val) {
				
				
				PlayerPrefs.SetString(key, val);
				
				if(Config.saveNow)
					Config.SaveSettings();
			}
		
			private static string GetString(string key) {
				
				// An empty string stands in for a missing key, which the parse and language
				// methods above rely on.
				return PlayerPrefs.GetString(key, string.Empty);
			}
		
			private static void SetFloat(string key, float val) {
				
				PlayerPrefs.SetFloat(key, val);
				if(Config.saveNow)
					Config.SaveSettings();
			}
		
			private static float GetFloat(string key, float defVal=0f) {
				return PlayerPrefs.GetFloat(key, defVal);
			}
			
			/// <summary>
			/// автокопирование данных на диск
			/// </summary>
			public static void SaveSettings()
			{
				// Writes all pending PlayerPrefs changes to disk; runs after each Set call while
				// saveNow is true and can be called directly after batched writes.
				PlayerPrefs.Save();
			}
			#endregion
			
			// загрузить в переменные задачек для уровня в виде массива из трех значений
			// значения берем по порядку (от зереозного к прикольному)  из xml файла
			public static string[] LoadQestsDescription(TextAsset textAsset, string languages, int level)
			{
				// The result has three slots indexed by quest_id minus 1; a quest the XML lacks
				// for this level leaves its slot null, and a later node with the same level and
				// quest overwrites an earlier one.
				string[] QestDescriptins = new string[3];
				
				XmlDocument xmlDocument = new XmlDocument();
            	xmlDocument.LoadXml(textAsset.text);
				
				XmlNodeList nodeList = xmlDocument.GetElementsByTagName("Quest");
	     
				foreach (XmlNode node in nodeList) {
	          		int levelID = -1;
					int questID = -1;
					// A missing attribute leaves -1, but a value that fails to parse becomes 0
					// because TryParse resets its output; quest 0 is then rejected by the range
					// check below, while level 0 can still match a request for level 0.
					if(node.Attributes.GetNamedItem("level_id") != null) {
						Int32.TryParse(node.Attributes.GetNamedItem("level_id").Value, out levelID);
					}
					
					if(node.Attributes.GetNamedItem("quest_id") != null) {
						Int32.TryParse(node.Attributes.GetNamedItem("quest_id").Value, out questID);
					}
					// Only quests 1 to 3 are kept, so quest_id 4 or higher is skipped rather than
					// overflowing the array.
					if(levelID == level && questID >0 && questID <4)
					{
						// The matching node must carry an attribute named by the lowercased
						// language code, or reading Value throws NullReferenceException; e.g.
						// level_id="3" quest_id="2" with an en attribute fills slot 1 for level 3
						// in English. Literal backslash-n pairs in the text become real line
						// breaks.
						QestDescriptins[questID-1] = node.Attributes.GetNamedItem(languages.ToLower()).Value.Replace("\\n", "\n");
					}
				}
				
				return QestDescriptins;
			}
			
			public static string[] LoadQestsDescription(TextAsset textAsset) {
				
					// Both inputs come from storage; with no level saved getCurrenLevel gives -1
					// and every slot of the result stays null.
					string lang = Config.getCurrentLang();
					int level = Config.getCurrenLevel();
					
					return Config.LoadQestsDescription(textAsset, lang, level);
			}
		#endregion
		
		// ====== about RUN count (start at TAKE or LEVEL LOADING SCREEN)
		#region How many runs for game?
			private static bool isRunCounted = false;
			private static int _runCount = -1;
			public static int GetRunCount() {
				// Counts once per process: the first call reads run_count (missing, zero or
				// negative becomes 1), caches it and stores one more for the next launch; later
				// calls return the cache. E.g. stored 4 returns 4 and writes 5.
				if(!isRunCounted) {
					
					_runCount = Config.GetInt("run_count");
					_runCount = _runCount <= 0 ? 1 : _runCount;
					Config.SetInt("run_count", _runCount+1);
					isRunCounted = true;
				}
				return _runCount;
			}
			
			public static int runCount {
				get {
					// Reading this property performs the first-call count in GetRunCount if it has
					// not happened yet.
					return Config.GetRunCount();
				}
			}
			
			public static void ResetRunCount() {
				// isRunCounted is left as it is: after counting, later reads return 1; before
				// counting, the next GetRunCount reads the stored 1, returns 1 and writes 2.
				Config._runCount = 1;
				Config.SetInt("run_count", 1);
			}
		#endregion
	#endregion LEVEL Loader - END
	
//++ 2016-07-20 -- технические методы 
	public static void Log(string str) {
 		if(isShowDebugMessages) {
			System.Diagnostics.StackFrame stackFrame = new System.Diagnostics.StackFrame( 1, true );
			
			Debug.Log("!!! "+str+", File: "+ stackFrame.GetFileName() +", Line: "+ stackFrame.GetFileLineNumber());
		}
	}
	
	public static void LoadLevel(int number = -100) {
	
		int levelNumber = 1;
		
		// -100 means no level was given and the stored current level is used; any explicit number,
		// even a negative one, skips that lookup and is clamped below.
		if(number == -100) 
			levelNumber = Config.getCurrenLevel();
		else 
			levelNumber = number;
		
		// Clamping covers both the -1 that getCurrenLevel returns when nothing is stored and
		// explicit values below 1.
		if(levelNumber < 1) levelNumber = 1;
		// FLURRY
		FlurryAgent.Instance.LogEvent("Level_"+levelNumber.ToString()+"_Started", false);
		
		// The level is recorded, and sent to Facebook when logged in, before any scene starts
		// loading.
		Config.setCurrenLevel(levelNumber);	
		
		// Levels 8 and 16 load the winter and space scenes straight away, without starting the
		// robot or the weapon.
		if(levelNumber == 8) {
			SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_WINTER;
			Config.ReallyLoadScene(SceneLoader.sceneNameToLoad);
			return;
		}
		else if(levelNumber == 16) {
			SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_SPACE;
			Config.ReallyLoadScene(SceneLoader.sceneNameToLoad);
		   return;
		}	
		
		// Picks the base scene by range, e.g. level 27 gets the winter scene; a level above 50
		// that is not 200, 400 or 600 sets nothing here, so it loads whatever
		// SceneLoader.sceneNameToLoad already held.
		if(levelNumber <= 20) {
			SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM;
		}
		else if(levelNumber <= 35) {
			SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_WINTER;
		}
		else if(levelNumber <= 50) {
			SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_SPACE;
		}
		// Mini levels replace the base scene chosen above: ReallyLoadScene overwrites
		// sceneNameToLoad with the mini scene name.
		if(levelNumber == 5) {
			
			if(WeaponRepear_controller.instance != null)
				WeaponRepear_controller.instance.StartGameWithCurrentWeapon();
			
			Config.ReallyLoadScene(Config.SCENE_LEVEL_FERM_MINI_01);
			
			return;
		}
		
		if(levelNumber == 13) {	
			
			if(WeaponRepear_controller.instance != null)
				WeaponRepear_controller.instance.StartGameWithCurrentWeapon();
			
			Config.ReallyLoadScene(Config.SCENE_LEVEL_FERM_MINI_02);
			return;
		}
		
		if(levelNumber == 20) {
			
			if(WeaponRepear_controller.instance != null)
				WeaponRepear_controller.instance.StartGameWithCurrentWeapon();
			
			Config.ReallyLoadScene(Config.SCENE_LEVEL_FERM_MINI_03);
			return;
		}
		
		if(levelNumber == 25) {
			
			if(WeaponRepear_controller.instance != null)
				WeaponRepear_controller.instance.StartGameWithCurrentWeapon();
			
			Config.ReallyLoadScene(Config.SCENE_LEVEL_WINTER_MINI_01);
			return;
		}	
		
		// Unlike the other mini levels, this one never starts the weapon.
		if(levelNumber == 29) {
			Config.ReallyLoadScene(Config.SCENE_LEVEL_WINTER_MINI_02);
			
			return;
		}	
		if(levelNumber == 35) {
			
			if(WeaponRepear_controller.instance != null)
				WeaponRepear_controller.instance.StartGameWithCurrentWeapon();
			
			Config.ReallyLoadScene(Config.SCENE_LEVEL_WINTER_MINI_03);
			return;
		}	
		if(levelNumber == 40) {
			
			if(WeaponRepear_controller.instance != null)
				WeaponRepear_controller.instance.StartGameWithCurrentWeapon();
			
			Config.ReallyLoadScene(Config.SCENE_LEVEL_SPACE_MINI_01);
			return;
		}	
		// Level 45 also loads its mini scene without starting the weapon.
		if(levelNumber == 45) {
			Config.ReallyLoadScene(Config.SCENE_LEVEL_SPACE_MINI_02);
			return;
		}	
		if(levelNumber == 50) {
			
			if(WeaponRepear_controller.instance != null)
				WeaponRepear_controller.instance.StartGameWithCurrentWeapon();

                        Config.ReallyLoadScene(Config.SCENE_LEVEL_SPACE_MINI_03);
			return;
		}	
		// ++ BONUS
		if(levelNumber == 200) {
			// Bonus levels turn the tutorial off and load their scene without starting the robot
			// or the weapon.
			SceneLoader.isShowTutorial = false;
			Config.ReallyLoadScene(Config.SCENE_LEVEL_FERM_BONUS);
			
			return;
		}	
		if(levelNumber == 400) {
			
			SceneLoader.isShowTutorial = false;
			Config.ReallyLoadScene(Config.SCENE_LEVEL_WINTER_BONUS);
			
			return;
		}		
		if(levelNumber == 600) {
			SceneLoader.isShowTutorial = false;
			Config.ReallyLoadScene(Config.SCENE_LEVEL_SPACE_BONUS);
			return;
		}		
		
		// Ordinary levels start the current robot and then the current weapon, each only when the
		// controller instance exists, before the base scene loads.
		if(WeaponRepear_controller.instance != null)
			WeaponRepear_controller.instance.StartGameWithCurrentRobot();
		
		if(WeaponRepear_controller.instance != null)
			WeaponRepear_controller.instance.StartGameWithCurrentWeapon();
		
		Config.ReallyLoadScene(SceneLoader.sceneNameToLoad);
	}
	
	// с проверкой на рекурсию
	private static bool ReallyLoadScene(string name="") {
		// If the requested scene is already open it is reloaded directly, skipping SceneLoader,
		// and false is returned; SceneLoader.sceneNameToLoad is not changed in that case.
		if(Application.loadedLevelName == name) {
			
			Application.LoadLevel(Application.loadedLevelName);
			return false;
		}
		
		// An empty name or "SceneLoader" itself leaves sceneNameToLoad as it was, so SceneLoader
		// then loads the previously chosen scene.
		if(name != string.Empty && name != "SceneLoader") {	// не указана сцена загрузки (берется первая)
			SceneLoader.sceneNameToLoad = name;
			
		}
		Application.LoadLevel("SceneLoader");
		
		
		return true;
	}
	
	

	
	//++ 2016-07-20 -- game tutorials methods
	// Hint numbers of the level tutorials (the text is the Localization key TUTORIAL_NN).
	public static int TUTORIAL_RIFLE_OPEN_RACHET = 100;
	public static int TUTORIAL_RIFLE_LOOK_AT = 101;
	public static int TUTORIAL_RIFLE_SHOT = 102;
	public static int TUTORIAL_RIFLE_WEAPON = 104;
	public static int TUTORIAL_USING_GIROSCOPE = 110;
	public static int TUTORIAL_USING_GIROSCOPE_END = 111;

	private static int _tuturialNumber = -1; // TUTORIAL LEVEL
	public static int tuturialNumber {
		get {
		
			// -1 marks "not loaded"; a missing key gives step 0.
			if(_tuturialNumber == -1) {
				
				_tuturialNumber = Config.GetInt("TurorialStep", 0);
				
			}
			return _tuturialNumber;
		}
		set {	// no save in DEBUG
			
			// Negative values are ignored, which also keeps -1 free as the not-loaded marker.
			if(value < 0) return;
				
			_tuturialNumber = value;
			// Reading _DEBUG here also pushes the debug flag to FacebookPlugin; with it true only
			// the cache changes and the step is lost on restart.
			if(!_DEBUG) {
				Config.SetInt("TurorialStep", _tuturialNumber);
			}
		}
	}
	
	public static bool IsTotorialWasShown(int number) {	
   		// Only a stored 1 counts as shown; a missing key reads as 0 and any other value as not
   		// shown.
   		return  Config.GetInt(string.Format("totorila_{0:00}_shown", number), 0) == 1 ? true : false;
	}
	
	public static void SetTutorialWasShown(int number, bool state = true) {
		// Marking a hint as shown also moves tuturialNumber to that number, even when it is lower
		// than the current step; e.g. step 110, then marking 101, sets the step to 101.
		if(state) Config.tuturialNumber = number;
		
		Config.SetInt(string.Format("totorila_{0:00}_shown", number), state ? 1 : 0);
	}

	// ниже граница возраста при котором подтверждение в свежем виде группы в фейсбуке или написание поста - не доступно. 
	// Возвраст должен быть от 13 (для фейсбука).
	
	
	public static int edgeAgeOfGamer {
   		get {
			// A fixed value; nothing is stored or read for it.
			return 13;
		}
	}
	
	

   // networks
	private static int _ageOfGamer = -1; // переменная хранящая возраст игрока
	public static int ageOfGamer {
   		get {
			
			if(_ageOfGamer == -1) {
			  	// No default is passed, so with the key missing the cache stays -1 and storage is
			  	// read again on every access until an age is set.
			  	_ageOfGamer = Config.GetInt("ageOfGamer");
			}
			return _ageOfGamer;
		}
		set {
			
			// Negative ages are ignored, so the cache and key keep their old value.
			if(value < 0) return;
			_ageOfGamer = value;
			Config.SetInt("ageOfGamer", _ageOfGamer);
		}
	}
	
	private static int _FBauth = -1;
	public static bool FBauth {
   		get {
			if(_FBauth == -1) {
			   // Cached after the first read; a missing key reads 0, meaning not logged in, and
			   // any positive stored value reads true.
			   _FBauth = Config.GetInt("FBauth", 0);
			}
			return _FBauth > 0 ? true : false;
		}
		set {
			
			_FBauth = value ? 1 : 0;;
			// Stores 1 or 0; setCurrenLevel reads this flag before sending scores.
			Config.SetInt("FBauth", _FBauth);
		}
	}
	
	
	private static int _isFBAutoShare = -1;
	public static bool isFBAutoShare {
   		get {
			if(_isFBAutoShare == -1) {
			   // Same scheme as FBauth: missing means off, any positive stored value means on.
			   _isFBAutoShare = Config.GetInt("FBAutoShare", 0);
			}
			return _isFBAutoShare > 0 ? true : false;
		}
		set {
			
			_isFBAutoShare = value ? 1 : 0;;
			Config.SetInt("FBAutoShare", _isFBAutoShare);
		}
	}
	
	private static int _isTWAutoShare = -1;
	public static bool isTWAutoShare {
   		get {
			if(_isTWAutoShare == -1) {
			   // Same scheme as FBauth: missing means off, any positive stored value means on.
			   _isTWAutoShare = Config.GetInt("TWAutoShare", 0);
			}
			return _isTWAutoShare > 0 ? true : false;
		}
		set {
			
			_isTWAutoShare = value ? 1 : 0;;
			Config.SetInt("TWAutoShare", _isTWAutoShare);
		}
	}
	
	
	// sound and musica on/off
	private static int _soundsIsOn = -1; 
	public static bool soundsIsOn {
   		get {
			if(_soundsIsOn == -1) {
			   // Default 1, so sound is on until the player turns it off.
			   _soundsIsOn = Config.GetInt("soundsIsOn", 1);
			}
			return _soundsIsOn > 0 ? true : false;
		}
		set {
			_soundsIsOn = value ? 1 : 0;;
			Config.SetInt("soundsIsOn", _soundsIsOn);
		}
	}
	
	// awards from quest and from video
	private static int _globalQuestsAwardsCount = -1;
	public static int globalQuestsAwardsCount {
   		get {
			if(_globalQuestsAwardsCount == -1) {
			   // A missing key starts the count at 0.
			   _globalQuestsAwardsCount = Config.GetInt("GlobalQuestsAwardsCount", 0);
			}
			
			return _globalQuestsAwardsCount;
		}
		// Negative values are ignored.
		set {
			
			if(value < 0) return;
			
			_globalQuestsAwardsCount = value;
			Config.SetInt("GlobalQuestsAwardsCount", _globalQuestsAwardsCount);
		}
	}
	private static int _teleportPlayCountWinter = -1;
	public static int teleportPlayCountWinter {
   		get {
			
			if(_teleportPlayCountWinter == -1) {
				
			   // A missing key starts the count at 0; negative values passed to the setter are
			   // ignored.
			   _teleportPlayCountWinter = Config.GetInt("TeleportPlayCountWinter", 0);
				
			}
			
			return _teleportPlayCountWinter;
		}
		set {
			
			if(value < 0) return;
			
			_teleportPlayCountWinter = value;
			Config.SetInt("TeleportPlayCountWinter", _teleportPlayCountWinter);
		}
	}
	
	private static int _teleportPlayCountSpace = -1;
	public static int teleportPlayCountSpace {
   		get {
			
			if(_teleportPlayCountSpace == -1) {
				
			   // A missing key starts the count at 0; negative values passed to the setter are
			   // ignored.
			   _teleportPlayCountSpace = Config.GetInt("TeleportPlayCountSpace", 0);
				
			}
			
			return _teleportPlayCountSpace;
		}
		set {
			
			if(value < 0) return;
			
			_teleportPlayCountSpace = value;
			Config.SetInt("TeleportPlayCountSpace", _teleportPlayCountSpace);
		}
	}	
	
	private static int _awardsTW = -1;
	public static int AwardsTW {
   		get {
			
			if(_awardsTW == -1) {
				// A missing key starts at 0; negative values passed to the setter are ignored.
				_awardsTW = Config.GetInt("AwardsTW", 0);
			}
			
			return _awardsTW;
		}
		set {
			
			if(value < 0) return;
			
			_awardsTW = value;
			Config.SetInt("AwardsTW", _awardsTW);
		}
	}
	
		private static int _awardsFB = -1;
	public static int AwardsFB {
   		get {
			
			if(_awardsFB == -1) {
				// A missing key starts at 0; negative values passed to the setter are ignored.
				_awardsFB = Config.GetInt("AwardsFB", 0);
			}
			
			return _awardsFB;
		}
		set {
			
			if(value < 0) return;
			
			_awardsFB = value;
			Config.SetInt("AwardsFB", _awardsFB);
		}
	}
	
	private static int _rateAppCount = -1;
	public static int rateAppCount {
   		get {
			if(_rateAppCount == -1) {
				_rateAppCount = Config.GetInt("rateAppCount", 0);
			}
			// The cache can only still be -1 when -1 was stored through the setter, which accepts
			// any value; that case reads 0 and storage is read again on every access.
			return _rateAppCount == -1 ? 0 : _rateAppCount;
		}
		set {
			_rateAppCount = value;
			Config.SetInt("rateAppCount", _rateAppCount);
		}
	}
	
	private static int _isAlradyRate = -1;
	public static bool isAlradyRate {
   		get {
			if(_isAlradyRate == -1) {
				_isAlradyRate = Config.GetInt("isAlradyRate", 0);
			}
			
			// Any nonzero stored value reads as already rated.
			return Convert.ToBoolean(_isAlradyRate);
		}
		set {
			
			_isAlradyRate = Convert.ToInt32(value);;
			Config.SetInt("isAlradyRate", _isAlradyRate);
		}
	}
	
	private static double _rateLastDate = -1;
	public static double RateLastDate {
   		get {
			if(_rateLastDate == -1) {
				// The default is the current time as an OLE Automation date, and it is only
				// cached, not stored.
				_rateLastDate = System.DateTime.Now.ToOADate();
				
				string raLastDate = Config.GetString("RateLastDate");
				
				// A missing key comes back empty, fails the parse and keeps the current time; a
				// stored "-1", which the setter writes for -1, is skipped the same way.
				if(raLastDate != "-1") {
					raLastDate = raLastDate.Replace(",",".");
					double raLastDate2;
					System.Globalization.CultureInfo provider = null;
					provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
					
					// Commas become dots so the en-US parse accepts values saved under any
					// culture.
					if(double.TryParse(raLastDate, 
					                  System.Globalization.NumberStyles.Float, 
					                  provider, 
					                  out raLastDate2)) _rateLastDate = raLastDate2;
				}
			}
			return _rateLastDate;
		}
		set {
			_rateLastDate = value;
			Config.SetString("RateLastDate", string.Format("{0}", _rateLastDate));
		}
	}
	
	
	private static int _isVideoUnlock = -1;
	public static bool isVideoUnlock {
   		get {
			if(_isVideoUnlock == -1) {
				_isVideoUnlock = Config.GetInt("isVideoUnlock", 0);
			}
			
			// Any nonzero stored value reads as unlocked; a missing key reads locked.
			return Convert.ToBoolean(_isVideoUnlock);
		}
		set {
			
			_isVideoUnlock = Convert.ToInt32(value);;
			Config.SetInt("isVideoUnlock", _isVideoUnlock);
		}
	}
	
	private static int _isWeaponUnlock = -1;
	public static bool isWeaponUnlock {
   		get {
			if(_isWeaponUnlock == -1) {
				_isWeaponUnlock = Config.GetInt("isWeaponUnlock", 0);
			}
			
			// Any nonzero stored value reads as unlocked; a missing key reads locked.
			return Convert.ToBoolean(_isWeaponUnlock);
		}
		set {
			
			_isWeaponUnlock = Convert.ToInt32(value);;
			Config.SetInt("isWeaponUnlock", _isWeaponUnlock);
		}
	}
	
	private static int _isShowAds = -1;
	public static bool isShowAds {
   		get {
			if(_isShowAds == -1) {
				// Default 1, so ads show until this is set false; only a stored 1 reads true.
				_isShowAds = Config.GetInt("isShowAds", 1);
			}
			
			return _isShowAds == 1 ? true : false;
		}
		set {
			
			// The cache is updated first, so the getter on the next line passes the new value to
			// AppVersion.isShowAds, then it is stored.
			_isShowAds = value ? 1 : 0;
			
			AppVersion.isShowAds = Config.isShowAds;
			Config.SetInt("isShowAds", _isShowAds);
		}
	}
	
	private static int _isWeaponMashineGunUnlock = -1;
	public static bool isWeaponMashineGunUnlock {
   		get {
			if(_isWeaponMashineGunUnlock == -1) {
				_isWeaponMashineGunUnlock = Config.GetInt("isWeaponMashineGunUnlock", 0);
			}
			
			// Any nonzero stored value reads as unlocked; a missing key reads locked.
			return Convert.ToBoolean(_isWeaponMashineGunUnlock);
		}
		set {
			
			_isWeaponMashineGunUnlock = Convert.ToInt32(value);;
			Config.SetInt("isWeaponMashineGunUnlock", _isWeaponMashineGunUnlock);
		}
	}
	
	private static int _isGyroAvaliable = -1;
	public static bool isGyroAvaliable {
   		get {
			if(_isGyroAvaliable == -1) {
				// The gyro counts as available when enabling it takes effect; the earlier enabled
				// state is restored afterwards, and the result is cached for the rest of the
				// process with no setter to reset it.
				bool getLastVal = Input.gyro.enabled;
				Input.gyro.enabled = true;
				if(Input.gyro.enabled) {
					_isGyroAvaliable = 1;
				}
				else {
					_isGyroAvaliable = 0;
				}
				Input.gyro.enabled = getLastVal;
			}
			return (_isGyroAvaliable == 1 ? true : false);
		}

	}
}
