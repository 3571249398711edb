// GameFerma.cs
// "фермы" игровой уровень

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one level scene from a single GameObject that also carries the spawners, gun controller,
/// status bar and popups it drives. Start resets shared state and picks the music; the first Update
/// calls Initialize, which measures the play area, applies this level's LevelProps to those
/// components, starts them and, on levels 1 and 2, starts the tutorial chain handled by
/// TutorialCompleted. Afterwards it reacts to Esc/Menu with the pause menu, and handles game over,
/// retry and leaving the scene. The static fields expose world size and the current instance to
/// other scripts.
/// </summary>
public class GameFerma : MonoBehaviour
{
    // границы игрового пространства
    public GameObject borderLeft;
    /// <summary>
    /// Only its x is read, and doubled into WORLD_WIDTH_3D, so the width assumes the play area is
    /// centred on x = 0; for example, a right border at x = 512 gives a width of 1024.
    /// </summary>
    public GameObject borderRight;
    /// <summary>
    /// Its y becomes TOP_OF_WORLD, and that y minus borderBottom's y becomes WORLD_HEIGHT_3D; for
    /// example, borders at 384 and -384 give a height of 768.
    /// </summary>
    public GameObject borderTop;
    public GameObject borderBottom;

	public GameObject gunConteinerPrefab;					// префаб оружия
	[HideInInspector] public GameObject gunConteiner;		// инстанс оружия
	/// <summary>
	/// Fetched from this GameObject in initVars, so initVars must run before
	/// assignLevelPropertiesToGame, which loops over its gunsPropsList.
	/// </summary>
	[HideInInspector] public GunController gunControllerScript;

    private const float deltaX = 350f;

	/// <summary>
	/// Set to true only on the last steps of Initialize; Update checks it together with
	/// initializationStarted so that Initialize runs once per scene load.
	/// </summary>
	protected bool initialized = false;						// инициализирован ли уровень
    /// <summary>
    /// Set in OnApplicationQuit and never cleared here; because it is static, any script can read
    /// it during teardown.
    /// </summary>
    public static bool isShuttingDown = false;	        	// выходит ли игра

	/// <summary>
	/// Assigned in initVars and cleared in OnDestroy, so it is null before initialization and after
	/// this level is destroyed.
	/// </summary>
	public static GameObject mainGameObject;			    // ГЕЙМ ОБЪЕКТ В ЭТОЙ СЦЕНЕ - ДЛЯ ПАУЗЫ ИГРЫ

	public static float WORLD_HEIGHT_3D;                    // высота игрового пространства
	public static float WORLD_WIDTH_3D;                     // ширина игрового пространства

    /// <summary>
    /// Screen aspect ratio times Config.HEIGHT; for example, 1920x1080 with HEIGHT 768 gives
    /// 1920/1080*768 ≈ 1365.3 world units.
    /// </summary>
    public static float cameraWight3d;						// реальная ширина экрана пользователя
	public static float depthOffset;                        // сдвиг в глубину
	
    public static float TOP_OF_WORLD;                        // верх в мировых координатах
    public static float BOTTOM_OF_WORLD;                     // низ в мировых координатах

    public static StatusBar statusBar;                      // компонент статус бара

    public Shader blendShaderForStreemTextures;

    public static GameFerma instance;                       // данное состояние игры

    /// <summary>
    /// Ratio of the screen's pixel height to Config.HEIGHT, computed in initVars after initCamera
    /// has set HEIGHT to 768; it stays 0 until then.
    /// </summary>
    public static float SIZE_K  = 0;                        // размер одного квадратика

    public static float leveldeapthLength = 300;	        // насколько далеко улетает утка в "глубину"
	                                                        // получается >> "скорость утки"

	public static bool isPaused = false;			        // пауза
	/// <summary>
	/// Fallback fade: gotoMainMenu and retry play its "GUIFadeIn" animation only when blackPlnane
	/// is not assigned.
	/// </summary>
	public GameObject  black;						        // плоскость, затеняющая экран при переходах

    /// <summary>
    /// Start calls SetAlpha(2, 0) on it, Initialize calls SetAlpha(0, 1f) when setup finishes, and
    /// gotoMainMenu and retry call SetAlpha(1, TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS) before switching
    /// away; each call is skipped when it is null.
    /// </summary>
    public Black blackPlnane;                               // новое затемнение экрана

    /// <summary>
    /// Initialized with props.timeSecunds; its "PanelElements" child is tweened to local y 170 when
    /// the interface hides and back to y 52 when it shows.
    /// </summary>
    public TopPanel     topPanael;

    /// <summary>
    /// Deactivated in Start and toggled only through ShowPauseMenu; Start assumes it is assigned.
    /// </summary>
    public GameObject   pauseMenu;

    /// <summary>
    /// Instantiated by reloadFerm after the scene is cleared; when it is null, reloadFerm does
    /// nothing for levels other than 8 and 16.
    /// </summary>
    public GameObject 	_prefab_Shop;


	protected Paralax 			paralaxController;			// скрипт параллакса
	protected TouchScreenController touchController;		// скрипт задатьчика положения пушки

    /// <summary>
    /// Static copy of blendShaderForStreemTextures, set in Start so other scripts can use it
    /// without a reference to this component.
    /// </summary>
    public static Shader shader;

	/// <summary>
	/// Null until assignLevelPropertiesToGame fills it from LevelsConfig; Initialize then reads the
	/// timer length and spawn intervals from it.
	/// </summary>
	private LevelProps props;								// свойства уровня

	/// <summary>
	/// Taken from this GameObject in initVars; OpenDescriptionDelay and GameOver both need it to be
	/// set.
	/// </summary>
	private PopupsInGame popups;							// компонент поп-ап меню


	/// <summary>
	/// Чтение настроек игровых объектов
	/// </summary>
	void Start()
	{
        // Start only resets shared state, dims the screen through blackPlnane and chooses the
        // music; all level setup waits for the first Update.
        if (blackPlnane != null) { blackPlnane.SetAlpha(2, 0); }

        // Static fields outlive scene loads, so a pause left over from an earlier level is cleared
        // on every level start.
        isPaused = false;

        // Sets the static instance for other scripts; OnDestroy clears it again.
        instance = this;

        pauseMenu.SetActive(false);

        shader = blendShaderForStreemTextures;

        // The music theme is chosen by comparing the loaded scene's name with the Config scene
        // constants, and the first match wins. A scene that matches none of them, or no
        // bgMusicController instance, leaves the current music unchanged.
        if (bgMusicController.instance != null)
        {
            if (Application.loadedLevelName == Config.SCENE_LEVEL_FERM)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.farm);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_WINTER)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.winter);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_SPACE)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.space);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_FERM_MINI_01)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.farm01mini);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_FERM_MINI_02)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.farm02mini);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_FERM_MINI_03)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.farm03mini);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_WINTER_MINI_01)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.winter01mini);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_WINTER_MINI_02)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.winter02mini);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_WINTER_MINI_03)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.winter03mini);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_SPACE_MINI_01)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.space01mini);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_SPACE_MINI_02)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.space02mini);
            }
            else if (Application.loadedLevelName == Config.SCENE_LEVEL_SPACE_MINI_03)
            {
                bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.space03mini);
            }
        }
	}

    /// <summary>
    /// Эта функция устанавливает все настройки первоначального положения камеры
    /// </summary>
    protected void initVars()
    {
        // initCamera must run first because it sets Config.HEIGHT to 768, and SIZE_K and
        // cameraWight3d below are computed from that value.
        initCamera();
        
        popups = GetComponent<PopupsInGame>();

        mainGameObject = gameObject;

        // World bounds are read once from the border objects' current positions; moving the
        // borders later does not update these statics.
        TOP_OF_WORLD = borderTop.transform.position.y;
        BOTTOM_OF_WORLD = borderBottom.transform.position.y;

        WORLD_HEIGHT_3D = borderTop.transform.position.y - borderBottom.transform.position.y;
        WORLD_WIDTH_3D = borderRight.transform.position.x * 2;
        SIZE_K = Screen.height / Config.HEIGHT;
        cameraWight3d = ((float)Screen.width / (float)Screen.height) * Config.HEIGHT;

		gunControllerScript = GetComponent<GunController>();

        statusBar = GetComponent<StatusBar>();
    
        // Localization is set up for the saved language; the second argument is false.
        Localization.Init(Config.getCurrentLang(), false);

        if (statusBar != null)
        {
            // The status bar starts with empty text; this step is skipped if there is no StatusBar
            // component.
            statusBar.showText(string.Empty, true);
        }

        globalQuests.instance.AddKill("Duck-Simple", 0);
    }

	// Устанавливаем значения игровых объектов, для настройки уровня
	protected void assignLevelPropertiesToGame()
	{
		// Reads this level's LevelProps and writes them into the components on this GameObject.
		// For each kind of component it first disables every entry, then re-enables the entries
		// that the props match, so anything the props do not name ends up switched off.
		LevelsConfig levelConfig = GetComponent<LevelsConfig>();

		// The saved current level overrides curLevel unless both Config._DEBUG and useTestIndex
		// are true; only that combination keeps the test index set in the inspector.
		if (!Config._DEBUG || !levelConfig.useTestIndex)  // если дебаг исключены для уровня тестовые индексы
		{
            levelConfig.curLevel = Config.getCurrenLevel();
		}

		// Read after curLevel is set, so the props belong to the level that is actually being
		// played.
		props = levelConfig.GetLevelProps();

		// Собираем базовые свойства 

        foreach (var gunProp in gunControllerScript.gunsPropsList)
		{
			// Every gun is disabled before the slot loop; only guns that a slot names are turned
			// back on.
			gunProp.isEnabled = false;
		}



        // Maps shop item ids to gun names taken from Gun.gunType, which are compared with
        // gunProp.name below. An item id missing from this table enables no gun.
        Dictionary<string, string> itemsNamesDictionary = new Dictionary<string, string> { {   Config.ITEM_WEAPON_ROGATKA                       ,   Gun.gunType[10] },  // рогатка
                                                                                           {   Config.ITEM_WEAPON_PISTOLS                        ,   Gun.gunType[5]  },  // пистолеты
                                                                                           {   Config.ITEM_WEAPON_SHOTGUN                        ,   Gun.gunType[6]  },  // шотган
                                                                                           {   Config.ITEM_WEAPON_DOUBLE_SHOTGUN                 ,   Gun.gunType[1]  },  // двухствольное ружье
                                                                                           {   Config.ITEM_WEAPON_UZI                            ,   Gun.gunType[14]  },  // узитутрубу
                                                                                           {   Config.ITEM_WEAPON_RIFLE                          ,   Gun.gunType[12] },  // автоматическая винтовка
                                                                                           {   Config.ITEM_WEAPON_GRANAGE_GUN                    ,   Gun.gunType[8]  },  // ружье с гранатами
                                                                                           {   Config.ITEM_WEAPON_ELECTRO                        ,   Gun.gunType[13] },  // мини пушка
                                                                                           {   Config.ITEM_WEAPON_PLASMA_GUN                     ,   Gun.gunType[7]  },  // лазерная пушка
                                                                                           {   Config.ITEM_WEAPON_BAZUKA                         ,   Gun.gunType[9]  },  // базука
                                                                                           {   Config.ITEM_WEAPON_PISTOLS_UPDATE                 ,   Gun.gunType[11]  },  // пистолеты2000
                                                                                           {   Config.ITEM_WEAPON_CROSSBOW                       ,   Gun.gunType[2]  },  // арбалет простой
                                                                                           {   Config.ITEM_WEAPON_CROSSBOW_UPDATE                ,   Gun.gunType[3]  },  // арбалет с крюкоом
                                                                                           
                                                                                           {   Config.ITEM_ROBOT_WOOD                            ,   Gun.gunType[21]  },  // гуманоид
                                                                                           {   Config.ITEM_ROBOT_METAL                           ,   Gun.gunType[22]  },  // гангнам
                                                                                           {   Config.ITEM_ROBOT_GUN                             ,   Gun.gunType[23]  },  // шестиградусник
                                                                                           {   Config.ITEM_ROBOT_METEOR                          ,   Gun.gunType[24]  },  // терминатор
                                                                                           {   Config.ITEM_ROBOT_FREEZ                           ,   Gun.gunType[25]  },  // фрибот
                                                                                           {   Config.ITEM_ROBOT_PURPUR                          ,   Gun.gunType[26]  },  // плазмабот
                                                                                           {   Config.ITEM_ROBOT_ELECTRO                         ,   Gun.gunType[27]  },  // рибот
                                                                                         };                                                  
                                                                                         

        // Each weapon slot is processed in turn. On winter and space levels, the slot's own weapon
        // is replaced by a level-specific one.
        for(int i = 0; i < Config.GetWeaponSlotsCount(); i++)
		{
			string weaponNameDsc = Config.GetWeaponInSlot(i);
            string robotNameDsc = Config.GetRobotInSlot();

            // The level and the counters are read inside the loop, so with several slots each slot
            // advances the counter. For example, with teleportPlayCountWinter at 0 and two slots,
            // slot 0 gets the rifle (the counter becomes 1) and slot 1 gets the grenade gun (the
            // counter becomes 2).
            int level = Config.getCurrenLevel();
            if (level == Config.WINTER_NUMBER)
            {
                int count = Config.teleportPlayCountWinter;
                // After three counted plays the weapon is random. Range(0, 100) returns 0 to 99,
                // so values 0–59 (60%) give the rifle, 60–89 (30%) the grenade gun and 90–99 (10%)
                // the electro weapon.
                if (count > 2)
                {
                    int num = UnityEngine.Random.Range(0, 100);
                    if (num < 60)
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_RIFLE;
                    }
                    else if (num < 90)
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_GRANAGE_GUN;
                    }
                    else
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_ELECTRO;
                    }
                }
                else
                {
                    // During the first three plays the order is fixed: count 0 gives the rifle, 1
                    // the grenade gun, 2 the electro weapon.
                    if (count == 0)
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_RIFLE;
                    }
                    else if (count == 1)
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_GRANAGE_GUN;
                    }
                    else
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_ELECTRO;
                    }
                    // The counter rises only in this branch, so it stops at 3, and every later
                    // play takes the random branch.
                    Config.teleportPlayCountWinter += 1;
                }
                robotNameDsc = string.Empty;
            }
            else if (level == Config.SPACE_NUMBER)
            {
                // Same scheme as winter, with its own counter: the plasma gun, then the bazooka,
                // then the upgraded pistols, and afterwards a 60/30/10 random pick among them.
                int count = Config.teleportPlayCountSpace;
                if (count > 2)
                {
                    int num = UnityEngine.Random.Range(0, 100);
                    // предметы для космоса 
                    if (num < 60)
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_PLASMA_GUN;
                    }
                    else if (num < 90)
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_BAZUKA;
                    }
                    else
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_PISTOLS_UPDATE;
                    }
                }
                else
                {
                    if (count == 0)
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_PLASMA_GUN;
                    }
                    else if (count == 1)
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_BAZUKA;
                    }
                    else
                    {
                        weaponNameDsc = Config.ITEM_WEAPON_PISTOLS_UPDATE;
                    }
                    Config.teleportPlayCountSpace += 1;
                }
                robotNameDsc = string.Empty;
            }

            // Matches are only ever enabled here, never disabled, so guns enabled by earlier slots
            // stay on. A gun is enabled when its name equals the mapped name of the slot's weapon
            // or of the robot slot item.
            foreach (var gunProp in gunControllerScript.gunsPropsList)
			{
                if (itemsNamesDictionary.ContainsKey(weaponNameDsc) && gunProp.name == itemsNamesDictionary[weaponNameDsc])
                {
                    gunProp.isEnabled = true;
                }
                
                if (itemsNamesDictionary.ContainsKey(robotNameDsc) && gunProp.name == itemsNamesDictionary[Config.GetRobotInSlot()])
                {
                    gunProp.isEnabled = true;
                }
            }
        }

        // удаляем бонусы
        foreach (var item in GetComponent<BonusDuplicator>().bonusesForKillsProps)
		{
			// Each kill bonus is disabled first. When its prefab equals a props entry's
			// bonusIcoPrefab, it takes that entry's enabled flag, giveFor and defaultBonusRate; if
			// several entries match, the last one wins.
			item.isEnabled = false;

			foreach (var value in props.bonusesForKills)
			{
				if (item.bonus == value.bonusIcoPrefab)
				{
					item.isEnabled = value.isEnabled;

					item.giveForKillOf = value.giveFor;
                    item.defaultBonusRate = value.defaultBonusRate;
                }
			}
		}

		// удаляем бонусы
		foreach (var item in GetComponent<BonusDuplicator>().bonusesProps)
		{
			// Plain bonuses are matched by name against strongName, and only the enabled flag is
			// copied.
			item.isEnabled = false;

			foreach (var value in props.bonuses)
			{
				if (item.name == value.strongName)
				{
					item.isEnabled = value.isEnabled;
				}
			}
		}

        // удаляем обыных уток
        FlyingDuplicator ducksDupliicator = GetComponent<FlyingDuplicator>();

		// The extra groups must be appended before the AssignDuckGroup calls, so the appended
		// ducks are filtered against props.flyings too.
		ComposeDuckArrays(props, ducksDupliicator);

		AssignDuckGroup(props, ducksDupliicator.ducksGroup1);
		AssignDuckGroup(props, ducksDupliicator.ducksGroup2);
		AssignDuckGroup(props, ducksDupliicator.ducksGroup3);
		AssignDuckGroup(props, ducksDupliicator.ducksGroup4);
		AssignDuckGroup(props, ducksDupliicator.ducksGroup5);
		AssignDuckGroup(props, ducksDupliicator.ducksGroup6_vehicle);
		AssignDuckGroup(props, ducksDupliicator.ducksGroup7_vehicle);

        // удаляем бомб уток, если необходимо
        foreach (var item in GetComponent<AngryDuplicator>().droppingDucks)
        {
            // An angry duck is turned back on only by an enabled props.angryes entry with the same
            // duck; disabled entries are skipped, so they cannot affect it.
            item.enabled = false;
            foreach (var value in props.angryes)
            {
                if (value.isEnabled)
                {
                    if (item.duck == value.duck)
                    {
                        item.enabled = value.isEnabled;
                    }
                }
            }
        }
	}

    // модифицируем утки, для удобства тестирования - можно играть уровень как угодно, без изменения сцен
    private void ComposeDuckArrays(LevelProps props, FlyingDuplicator ducksDupliicator)
    {
        // When extra groups are switched on in the props, each of the seven FlyingDuplicator
        // arrays with a non-empty extra list is replaced by a new array holding the old entries
        // followed by the extras. For example, 3 existing entries plus 2 extras give 5 entries,
        // with the extras at indices 3 and 4. Because Initialize runs once per scene load, the
        // extras are appended once.
        if (props.additionatlFlyingGroups.isEnable)
        {
            LevelFlyingDucks[] newDacks = null;

            // i is shared between the two loops: after the copy loop it equals the old length, so
            // the second loop writes at i + j, just past the old entries.
            int i = 0;

            if (props.additionatlFlyingGroups.ducksGroup1.Length > 0)
            {
                newDacks = ducksDupliicator.ducksGroup1;

                ducksDupliicator.ducksGroup1 = null;
                ducksDupliicator.ducksGroup1 = new LevelFlyingDucks[newDacks.Length + props.additionatlFlyingGroups.ducksGroup1.Length];
                for (i = 0; i < newDacks.Length; i++)
                {
                    ducksDupliicator.ducksGroup1[i] = newDacks[i];
                }
                for (int j = 0; j < props.additionatlFlyingGroups.ducksGroup1.Length; j++)
                {
                    ducksDupliicator.ducksGroup1[i + j] = props.additionatlFlyingGroups.ducksGroup1[j];
                }
            }

            if (props.additionatlFlyingGroups.ducksGroup2.Length > 0)
            {
                newDacks = ducksDupliicator.ducksGroup2;

                ducksDupliicator.ducksGroup2 = null;
                ducksDupliicator.ducksGroup2 = new LevelFlyingDucks[newDacks.Length + props.additionatlFlyingGroups.ducksGroup2.Length];
                for (i = 0; i < newDacks.Length; i++)
                {
                    ducksDupliicator.ducksGroup2[i] = newDacks[i];
                }
                for (int j = 0; j < props.additionatlFlyingGroups.ducksGroup2.Length; j++)
                {
                    ducksDupliicator.ducksGroup2[i + j] = props.additionatlFlyingGroups.ducksGroup2[j];
                }
            }

            if (props.additionatlFlyingGroups.ducksGroup3.Length > 0)
            {
                newDacks = ducksDupliicator.ducksGroup3;

                ducksDupliicator.ducksGroup3 = null;
                ducksDupliicator.ducksGroup3 = new LevelFlyingDucks[newDacks.Length + props.additionatlFlyingGroups.ducksGroup3.Length];
                for (i = 0; i < newDacks.Length; i++)
                {
                    ducksDupliicator.ducksGroup3[i] = newDacks[i];
                }
                for (int j = 0; j < props.additionatlFlyingGroups.ducksGroup3.Length; j++)
                {
                    ducksDupliicator.ducksGroup3[i + j] = props.additionatlFlyingGroups.ducksGroup3[j];
                }
            }

            if (props.additionatlFlyingGroups.ducksGroup4.Length > 0)
            {
                newDacks = ducksDupliicator.ducksGroup4;

                ducksDupliicator.ducksGroup4 = null;
                ducksDupliicator.ducksGroup4 = new LevelFlyingDucks[newDacks.Length + props.additionatlFlyingGroups.ducksGroup4.Length];
                for (i = 0; i < newDacks.Length; i++)
                {
                    ducksDupliicator.ducksGroup4[i] = newDacks[i];
                }
                for (int j = 0; j < props.additionatlFlyingGroups.ducksGroup4.Length; j++)
                {
                    ducksDupliicator.ducksGroup4[i + j] = props.additionatlFlyingGroups.ducksGroup4[j];
                }
            }

            if (props.additionatlFlyingGroups.ducksGroup5.Length > 0)
            {
                newDacks = ducksDupliicator.ducksGroup5;

                ducksDupliicator.ducksGroup5 = null;
                ducksDupliicator.ducksGroup5 = new LevelFlyingDucks[newDacks.Length + props.additionatlFlyingGroups.ducksGroup5.Length];
                for (i = 0; i < newDacks.Length; i++)
                {
                    ducksDupliicator.ducksGroup5[i] = newDacks[i];
                }
                for (int j = 0; j < props.additionatlFlyingGroups.ducksGroup5.Length; j++)
                {
                    ducksDupliicator.ducksGroup5[i + j] = props.additionatlFlyingGroups.ducksGroup5[j];
                }
            }

            if (props.additionatlFlyingGroups.ducksGroup6_vehicle.Length > 0)
            {
                newDacks = ducksDupliicator.ducksGroup6_vehicle;

                ducksDupliicator.ducksGroup6_vehicle = null;
                ducksDupliicator.ducksGroup6_vehicle = new LevelFlyingDucks[newDacks.Length + props.additionatlFlyingGroups.ducksGroup6_vehicle.Length];
                for (i = 0; i < newDacks.Length; i++)
                {
                    ducksDupliicator.ducksGroup6_vehicle[i] = newDacks[i];
                }
                for (int j = 0; j < props.additionatlFlyingGroups.ducksGroup6_vehicle.Length; j++)
                {
                    ducksDupliicator.ducksGroup6_vehicle[i + j] = props.additionatlFlyingGroups.ducksGroup6_vehicle[j];
                }
            }

            if (props.additionatlFlyingGroups.ducksGroup7_vehicle.Length > 0)
            {
                newDacks = ducksDupliicator.ducksGroup7_vehicle;

                ducksDupliicator.ducksGroup7_vehicle = null;
                ducksDupliicator.ducksGroup7_vehicle = new LevelFlyingDucks[newDacks.Length + props.additionatlFlyingGroups.ducksGroup7_vehicle.Length];
                for (i = 0; i < newDacks.Length; i++)
                {
                    ducksDupliicator.ducksGroup7_vehicle[i] = newDacks[i];
                }
                for (int j = 0; j < props.additionatlFlyingGroups.ducksGroup7_vehicle.Length; j++)
                {
                    ducksDupliicator.ducksGroup7_vehicle[i + j] = props.additionatlFlyingGroups.ducksGroup7_vehicle[j];
                }
            }
        }
    }
    /// <summary>
    /// Returns at once for a null or empty group. Otherwise each entry is disabled, then re-enabled
    /// if any enabled props.flyings entry refers to the same duck.
    /// </summary>
    private void AssignDuckGroup(LevelProps props, LevelFlyingDucks[] ducksGroup)
    {
        if (ducksGroup == null || ducksGroup.Length == 0)
        {
            return;
        }
        foreach (var dacksGroupItem in ducksGroup)
        {
            dacksGroupItem.isEnabled = false;

            foreach (var value in props.flyings)
            {
                if (value.isEnabled)
                {
                    if (dacksGroupItem.duck == value.duck)
                    {
                        dacksGroupItem.isEnabled = value.isEnabled;
                    }
                }
            }
        }
    }

    private void initCamera()
    {
        // Orthographic size is half the visible height in world units, so HEIGHT/2 = 384 shows 768
        // units vertically: one unit per pixel on a 768-pixel-tall screen.
        Config.HEIGHT = 768; 
        Camera.main.orthographicSize = Config.HEIGHT/2;    
    }

	public virtual void Initialize()
	{
        // On level 1, if tutorial 104 has not been shown, the flags for tutorials 100 to 104 (five
        // ids) are cleared and tuturialNumber is set to 0, so the tutorial path below is taken.
        if (Config.getCurrenLevel() == 1)
        {
            if (Config.IsTotorialWasShown(104) == false)
            {
                for (int i = 104; i >= 100; i--)
                    Config.SetTutorialWasShown(i, false);
                Config.tuturialNumber = 0;
            }
        }

        // Set before any setup work, so Update never calls Initialize a second time, even if this
        // call stops partway with an exception.
        initializationStarted = true;

		initVars();

        // With tuturialNumber above 0, the clock and Esc are enabled immediately. At 0, the duck
        // and bonus spawners are disabled and the quest info is moved 150 units left without
        // animation; TutorialCompleted reverses these steps as the tutorial progresses.
        if (Config.tuturialNumber > 0)
        {
            TopPanel.dontStartClock = false;
            canProcessESCkey = true;
        }
        else
        {
            FlyingDuplicator flyingDuplicator = gameObject.GetComponent<FlyingDuplicator>();
            if (flyingDuplicator != null)
            {
                flyingDuplicator.enabled = false;
            }

            BonusDuplicator bonusDuplicator = gameObject.GetComponent<BonusDuplicator>();
            if (bonusDuplicator != null)
            {
                bonusDuplicator.enabled = false;
            }

            ShowHideQuestInfo(false, 0);
        }

        // устанавливаем значения свойств в игровые моделья
        assignLevelPropertiesToGame();

		if (topPanael != null)
        {
            topPanael.init(props.timeSecunds);
        }

        // During the tutorial the gun is not initialized here; InitGunController does it 2.5 s
        // after the TUTORIAL_RIFLE_OPEN_RACHET step completes.
        if (Config.tuturialNumber > 0)
        {
            gunControllerScript.init();
        }

		GetComponent<Paralax>().init();
		GetComponent<TouchScreenController>().init();

        // BonusDuplicator.init is skipped while the component is disabled; TutorialCompleted calls
        // it once TUTORIAL_RIFLE_WEAPON completes. FlyingDuplicator, by contrast, is initialized
        // below even when disabled.
        if(GetComponent<BonusDuplicator>().enabled == true)
        {
            GetComponent<BonusDuplicator>().init();
        }

		// Spawn intervals come from the level props and are assigned before each duplicator's
		// init.
		GetComponent<FlyingDuplicator>().interval = props.flyingInterval;
		GetComponent<FlyingDuplicator>().init();

        GetComponent<AngryDuplicator>().interval = props.angryInterval;
        GetComponent<AngryDuplicator>().Init();

		Camera.main.transform.position = new Vector3(0f, 0f, -600f);

        GetComponent<GameCompleteController>().Init();

		initialized = true;

        if (blackPlnane != null)
        {
            blackPlnane.SetAlpha(0, 1f);
        }


        // Level 1 starts the rifle tutorial chain. Level 2 on platforms other than Android shows
        // the gyroscope tutorial pointed at "_gyroIndicators". In both cases TutorialCompleted is
        // registered as the callback, and OnDestroy unregisters it.
        if (TutorialHelper.instance != null)
        {
            if (Config.getCurrenLevel() == 1)
            {
                TutorialHelper.instance.TutorialCompletedAction = TutorialCompleted;
                TutorialHelper.instance.ShowTutorial(Config.TUTORIAL_RIFLE_OPEN_RACHET, 1);
            }
            if(Application.platform != RuntimePlatform.Android && Config.getCurrenLevel() == 2)
            {
                TutorialHelper.instance.TutorialCompletedAction = TutorialCompleted;
                TutorialHelper.instance.ShowTutorial(Config.TUTORIAL_USING_GIROSCOPE, GameObject.Find("_gyroIndicators"), 1);
            }
        }
	}

    /// <summary>
    /// False until Initialize (without a tutorial) or the end of the tutorial chain sets it. Each
    /// Esc/Menu press clears it, GameOver clears it, and only pause(false) with the menu shown sets
    /// it again.
    /// </summary>
    private bool canProcessESCkey = false;                              // можно ли нажимать на паузу или нет
    /// <summary>
    /// Set at the very start of Initialize, so that, together with initialized, Update stops
    /// calling it.
    /// </summary>
    private bool initializationStarted = false;

    /// <summary>
    /// Esc/Menu is checked before the initialization guard. Initialization waits for the first
    /// Update, so it runs after this script's Start and, for objects present at scene load, after
    /// their Start as well.
    /// </summary>
    void Update()
    {
        if (canProcessESCkey == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape) ||
                (Input.GetKeyDown(KeyCode.Menu)))
            {
                // The flag is cleared before pausing. Because pause(true) does not set it again,
                // further presses are ignored until something calls pause(false) with the menu.
                canProcessESCkey = false;
                isPaused = !isPaused;

                pause(isPaused);

                return;
            }
        }

        if (initialized || initializationStarted)
            return;

        if (!initialized)
        {
            Initialize();
            return;
        }
    }


    /// <summary>
    /// Drives the tutorial chain. Each step shows the next tutorial on a named scene object and
    /// registers itself again as the callback: OPEN_RACHET leads to LOOK_AT (and a delayed gun
    /// init), LOOK_AT leads to SHOT (and a delayed weapon show), SHOT enables duck spawning, and
    /// RIFLE_WEAPON restores quests, the weapon roller, bonuses, the clock and Esc. If a named
    /// object is not found, its next tutorial is not shown.
    /// </summary>
    private void TutorialCompleted(int num)
    {
        if (num == Config.TUTORIAL_RIFLE_OPEN_RACHET)
        {
            GameObject ccc = GameObject.Find("RearSightConteiner");
            if (ccc != null)
            {
                TutorialHelper.instance.ShowTutorial(Config.TUTORIAL_RIFLE_LOOK_AT, ccc.gameObject, 3.0f);
                TutorialHelper.instance.TutorialCompletedAction = TutorialCompleted;
            }
            StartCoroutine(InitGunController(2.5f));
        }
        if (num == Config.TUTORIAL_RIFLE_LOOK_AT)
        {
            StartCoroutine(ShowWeapon(2.5f));
            GameObject aaa = GameObject.Find("gunPointer");
            if (aaa != null)
            {
                TutorialHelper.instance.ShowTutorial(Config.TUTORIAL_RIFLE_SHOT, aaa, 3.0f);
                TutorialHelper.instance.TutorialCompletedAction = TutorialCompleted;
            }
        }
        if (num == Config.TUTORIAL_RIFLE_SHOT)
        {
            FlyingDuplicator flyingDuplicator = gameObject.GetComponent<FlyingDuplicator>();
            if (flyingDuplicator != null)
            {
                flyingDuplicator.enabled = true;
                flyingDuplicator.init();
            }
        }
        if (num == Config.TUTORIAL_RIFLE_WEAPON)
        {
            ShowHideQuestInfo(true, Config.TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS);
        
            WeaponRoller.Show(100, 1f);

            BonusDuplicator bonusDuplicator = gameObject.GetComponent<BonusDuplicator>();
            if (bonusDuplicator != null)
            {
                bonusDuplicator.enabled = true;
                bonusDuplicator.init();
            }

            TopPanel.dontStartClock = false;
            canProcessESCkey = true;
        }
        // The gyroscope step ends with one more tutorial and does not register the callback again.
        if (num == Config.TUTORIAL_USING_GIROSCOPE)
        {
            TutorialHelper.instance.ShowTutorial(Config.TUTORIAL_USING_GIROSCOPE_END, 0.5f);
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a pause lengthens the delay before the current gun is
    /// shown.
    /// </summary>
    private IEnumerator ShowWeapon(float delta)
    {
        yield return new WaitForSeconds(delta);
        GunController _gc = GetComponent<GunController>();
        _gc.curGun.GetComponent<Gun>().Show(true);
    }

    /// <summary>
    /// The gun is initialized, and then the weapon roller and the current gun are hidden at once,
    /// so ShowWeapon can reveal the gun later in the tutorial.
    /// </summary>
    private IEnumerator InitGunController(float delta)
    {
        yield return new WaitForSeconds(delta);
        gunControllerScript.init();
        WeaponRoller.Hide(100, 0);

        GunController _gc = GetComponent<GunController>();
        if (_gc != null)
        {
            _gc.curGun.GetComponent<Gun>().Hide(true);
        }
    }

    /// <summary>
    /// игра выходит
    /// </summary>
    void OnApplicationQuit()
    {
        // Sets the static shutdown flag when the application quits.
        isShuttingDown = true;
    }

	/// <summary>
	/// Возвращемся в штаб
	/// </summary>
	public void gotoMainMenu(string openScene = "openMainMenu")
    {
		// Unpauses without touching the menu or the Esc flag. This restores Time.timeScale to 1;
		// with a time scale of 0, the scaled Invoke below would never fire.
		pause(false, false);
        if (blackPlnane != null)
        {
			blackPlnane.SetAlpha(1, Config.TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS);
		}
        else if (black != null)
        {
			black.animation.Play("GUIFadeIn");
		}
		
		
        // openScene names a method of this component called through Invoke one second later; the
        // default is "openMainMenu", and "openMapsMenu" is the other target shown here.
        Invoke(openScene, 1);
    }
	/// <summary>
	/// Возвращемся в карту
	/// </summary>
	void openMapsMenu()
	{
        // Both scene exits go through the "SceneLoader" scene, which reads its target from the
        // static sceneNameToLoad; the map target is "MenusAll" or "Map", depending on
        // MenuAll_cameraScript.isMapInPrefab.
        BundleStreemLoader.doNotUnloadResources = true;

        Config.CURRENT_MENU_SCENE = _MenuScenes.mapsMenu;
		
		if(MenuAll_cameraScript.isMapInPrefab)
		{
			SceneLoader.sceneNameToLoad = "MenusAll";
		}
		else
		{
			SceneLoader.sceneNameToLoad = "Map";
		}
		
		SceneLoader.isShowTutorial = false;
		
		Application.LoadLevel("SceneLoader");
	}

    void openMainMenu()
    {
        BundleStreemLoader.doNotUnloadResources = true;

        SceneLoader.sceneNameToLoad = "MenusAll";
        SceneLoader.isShowTutorial = false;

        Application.LoadLevel("SceneLoader");
    }

    /// <summary>
    /// Заново иницализировать уровень
    /// </summary>
    public void retry()
    {
		// Fades out and calls reloadFerm after 0.5 s of scaled time.
		if (blackPlnane != null)
        {
			blackPlnane.SetAlpha(1, Config.TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS);
		} 
        else if (black != null)
        {
			black.animation.Play("GUIFadeIn");
		}

		Invoke("reloadFerm", 0.5f);
    }

    /// <summary>
    /// Destroys each root object except the main camera, and each direct child of the camera,
    /// skipping the listed persistent helpers and any object with a ResourceMenu_Main component.
    /// Children of a destroyed root go with it; Destroy takes effect at the end of the frame.
    /// </summary>
    public static void HideAllGameObjects()
    {
        GameObject[] objs = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));

        foreach (GameObject obj in objs)
        {
            if ((obj.transform.parent == null && obj.transform != Camera.main.transform) || (obj.transform.parent == Camera.main.transform))
            {
                if (obj.name == "tutorialHelper")
                    continue;

                if (obj.name == "globalQuestsHelper")
                    continue;

                if (obj.name == "bgMusicController")
                    continue;

                if (obj.name == "FuseAPI")
                    continue;

                if (obj.name == "SuperSonicManager")
                    continue;

                if (obj.name == "prime[31]")
                    continue;

                // если объект - канвас основного меню... он не должен исчезать...
                if (obj.GetComponent<ResourceMenu_Main>() != null)
                    continue;

                GameObject.Destroy(obj);
            }
        }
    }

    void reloadFerm()
    {
        // For level numbers 8 and 16 the level is loaded again through Config.LoadLevel with
        // resources kept; for every other level, the scene is cleared and the shop prefab is
        // placed at the origin.
        if (LevelDescription.levelNumber == 8 || LevelDescription.levelNumber == 16)
        {
            BundleStreemLoader.doNotUnloadResources = true;
            Config.LoadLevel(LevelDescription.levelNumber);
            return;
        }

        if (_prefab_Shop == null)
        {
            return;
        }

        HideAllGameObjects();

        GameObject shop = (GameObject)Instantiate(_prefab_Shop);

        // The camera is centred on x and y but keeps its depth, so the shop placed at the origin
        // is in view.
        Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
        shop.transform.position = Vector3.zero;
    }

    /// <summary>
    /// Остановка/старт игры
    /// </summary>
    /// <param name="val"></param>
	public void pause(bool val, bool showMenu = true)
	{
		// Setting Time.timeScale to 0 freezes scaled time. The interface tweens pass
		// "ignoretimescale" true, so hiding and showing still animate while the game is paused.
		isPaused = val;
		
		if (isPaused)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
            // Esc handling is restored only when unpausing with the menu; with showMenu false, the
            // menu, the interface and the flag are all left as they are.
            if (showMenu == true)
            {
                canProcessESCkey = true;
            }
		}

		if (showMenu)
		{
			ShowPauseMenu(val);
		}
	}


    /// <summary>
    /// Спрятать интерфейс
    /// </summary>
    private void HideInterface()
    {
        // Moves the top panel up to local y 170, shifts the quest info left, and hides the weapon
        // roller, the current gun and any bonus roller. Any exception is logged, and Debug.Break
        // pauses the editor.
        try
        {
            float time = Config.TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS;
            
            
            iTween.MoveTo(topPanael.gameObject.transform.FindChild("PanelElements").gameObject, iTween.Hash(new object[] { "y", 170, "time", time, "islocal", true, "easetype", iTween.EaseType.linear, "ignoretimescale", true }));


            ShowHideQuestInfo(false, Config.TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS);


            WeaponRoller.Hide(100, time, true);

           
            
            GunController _gc = GetComponent<GunController>();
            if (_gc != null)
            {
                _gc.curGun.GetComponent<Gun>().Hide(true, 0.5f);
            }

            BonusRoller bRoller = FindObjectOfType(typeof(BonusRoller)) as BonusRoller;
            if (bRoller != null)
            {
                bRoller.Hide(120, time, true);
            }


        }
        catch (System.Exception exc)
        {
            Debug.Log(exc.Message);
            Debug.Break();
        }
    }


    /// <summary>
    /// показываем/ прячем квесты
    /// </summary>
    /// <param name="isShow"></param>
    /// <param name="time"></param>
    private void ShowHideQuestInfo(bool isShow = true, float time = 0.35f)
    {
        // Moves every QuestInfo 150 units right (show) or left (hide), relative to where it is:
        // instantly when time is 0, otherwise as an unscaled tween. Because the moves are
        // relative, every hide must be matched by exactly one show to return the panels to their
        // start.
        QuestInfo[] items = FindObjectsOfType(typeof(QuestInfo)) as QuestInfo[];
        foreach (QuestInfo item in items)
        {
            if (time == 0)
            {
                item.transform.localPosition += (isShow == true) ? 150 * Vector3.right : -150 * Vector3.right;
            }
            else
            {
                iTween.MoveBy(item.gameObject, iTween.Hash(new object[] { "x", ((isShow == true) ? 150f : -150f), "time", time, "islocal", true, "easetype", iTween.EaseType.linear, "ignoretimescale", true }));
            }
        }
    }

	/// <summary>
	/// Показываем игровой интерфейс
	/// </summary>
	private void ShowInterface()
    {
        try
        {
            float time = Config.TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS;


            // Mirror of HideInterface: the panel returns to local y 52, and the quest info, weapon
            // roller, current gun and bonus roller are shown again; exceptions are only logged.
            iTween.MoveTo(topPanael.gameObject.transform.FindChild("PanelElements").gameObject, iTween.Hash(new object[] { "y", 52, "time", time, "islocal", true, "easetype", iTween.EaseType.linear, "ignoretimescale", true }));


            ShowHideQuestInfo(true, Config.TIME_TO_SHOW_HIDE_GRAPHIC_ELEMENTS);



            WeaponRoller.UnHide(100, time, true);

            

            GunController _gc = GetComponent<GunController>();
            if(_gc != null)
            {
                _gc.curGun.GetComponent<Gun>().UnHide(true);
            }

            BonusRoller bRoller = FindObjectOfType(typeof(BonusRoller)) as BonusRoller;
            if (bRoller != null)
            {
                bRoller.UnHide(120, time, true);
            }

            

        }
        catch (System.Exception exc)
        {
            Debug.Log(exc.Message);
        }
    }

	/// <summary>
	/// показыем/прячем РЦЕ мен поп-ап меню
	/// </summary>
	/// <param name="val"></param>
	public void ShowPauseMenu(bool val)
	{
        // Shows the pause menu together with hiding the game interface, and the reverse; pause
        // calls this only when showMenu is true.
        if (val == true)
        {
            pauseMenu.SetActive(true);
            HideInterface();
        }
        else
        {
            pauseMenu.SetActive(false);
            ShowInterface();
        }
	}

	/// <summary>
	/// Остановить игру
	/// </summary>
	public void PauseGame()
	{
		// Unlike pause, this leaves Time.timeScale alone: spawners and firing stop, but scaled
		// time keeps running.
		StopGame();
	}

	/// <summary>
	/// Остановить объекты
	/// </summary>
	private void StopGame()
	{
		// Sets isPaused and stops the three duplicators and the firing of the static current gun;
		// ResumeGame restarts only the duplicators.
		isPaused = true;

		GetComponent<FlyingDuplicator>().StopAll(false);
        GetComponent<AngryDuplicator>().StopAll(false);
		GetComponent<BonusDuplicator>().StopAll();
        
        GunController._curentGun.GetComponent<Gun>().StopFire();
	}

	/// <summary>
	/// возобновить игру
	/// </summary>
	public void ResumeGame()
	{
		isPaused = false;

		GetComponent<FlyingDuplicator>().StartAll();
        GetComponent<AngryDuplicator>().StartAll();
        GetComponent<BonusDuplicator>().StartAll();
	}

    /// <summary>
    /// открыть цель игры
    /// </summary>
	public void OpenDescription()
	{
		// Opens the level description popup 0.3 s later; the delay uses scaled time, so it does
		// not fire while Time.timeScale is 0.
		Invoke("OpenDescriptionDelay", 0.3f);
	}

	/// <summary>
	/// Откроем цель игры
	/// </summary>
	void OpenDescriptionDelay()
	{
		popups.OpenLevelDesctiption();
	}


    /// <summary>
    /// игра закончена - лузер или виннер
    /// </summary>
    /// <param name="isLose"></param>
	public void GameOver(bool isLose = false, bool forceLose = false)
    {
        // Esc is blocked first so a pause cannot open over the result popup; then play stops and
        // the interface, ducks, robot and bonus boxes are hidden.
        canProcessESCkey = false;

        StopGame();
        // Static flag set for MapCamera when the level ends.
        MapCamera.isGameOver = true;
        HideInterface();
		GetComponent<FlyingDuplicator>().HideAll();
        if (RobotController.instance != null)
            RobotController.instance.RobotHide();
        BonusDuplicator.HideAllBonusBox();

        // Coins, score and the first three quest results are stored for every ending, win or lose.
        Config.SetCurrentCoinsPlay(Mathf.RoundToInt(TopPanel.coins));
        Config.SetCurrentScorePlay(Mathf.RoundToInt(TopPanel.score));
        for (int i = 0; i < 3; i++)
            Config.SetCurrentQuestCompletePlay(i, GetComponent<LevelsConfig>().GetLevelProps().isQuestsComplete[i].isComplete);

        // The level counts as won only when neither isLose nor forceLose is set and at least one
        // of the first three quests is complete; only then is the high score saved and TimeIsOut
        // set to false. For example, isLose false with only quest 1 complete is a win, while
        // isLose false with no quest complete sets TimeIsOut to true, as any lose flag does.
        if (isLose == false && forceLose == false)
        {
            if (GetComponent<LevelsConfig>().GetLevelProps().isQuestsComplete[0].isComplete
                || GetComponent<LevelsConfig>().GetLevelProps().isQuestsComplete[1].isComplete
                || GetComponent<LevelsConfig>().GetLevelProps().isQuestsComplete[2].isComplete)
            {
                Config.setLevelHightScore2(Convert.ToInt32(TopPanel.score));

                LevelComplite.TimeIsOut = false;
            }

            else
            {
                LevelComplite.TimeIsOut = true;
            }
        }

        else
        {
            LevelComplite.TimeIsOut = true;
        }
        
        
        // The result popup gets the outcome through TimeIsOut.
        popups.OpenLevelComplete(LevelComplite.TimeIsOut);
    }

    void OnDestroy()
    {
        // The tutorial callback and the static references are cleared, so nothing keeps pointing
        // at this destroyed level; PileContorller.instance is then told to remove everything it
        // holds.
        if (TutorialHelper.instance != null)
        {
            TutorialHelper.instance.TutorialCompletedAction = null;
        }

        instance = null;
        statusBar = null;
        mainGameObject = null;


        PileContorller.instance.RemoveAll();
    }
}
