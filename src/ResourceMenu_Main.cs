/*
 * Keeps static caches of the coin count, star count, current robot and current weapon. Each is
 * loaded from Config the first time it is read. Stars and coins are shown in two sprite fonts,
 * which OnInit looks up once per instance and OnDestroy clears. The static setters therefore
 * update on-screen text only while a menu exists.
 */
using UnityEngine;

public class ResourceMenu_Main : MonoBehaviour
{
	public GameObject StarContainerGO;
    public GameObject CoinsContainerGO;

    static exSpriteFont starFont;

    static exSpriteFont coinsFont;
	
	/// <summary>
	/// -1 marks a count as not yet loaded; once a value is cached, the loaders skip Config.
	/// </summary>
	private static int iFullCoinsCount = -1;
	
	private static int iFullStarCount = -1;

	private static string currenWeapon = string.Empty;
	private static string currenRobot = string.Empty;
	
	/// <summary>
	/// Reading loads from Config only while the cached value is empty, so a value set earlier wins
	/// over the stored slot.
	/// </summary>
	public static string CurrenRobot
	{
		get
		{
			LoadCurrentRobot();
			
			return currenRobot;
		}
		set
		{
			currenRobot = value;
		}
	}
	
	public static string CurrenWeapon
	{
		get
		{
			LoadCurrentWeapon();
			
			return currenWeapon;
		}
		set
		{
			currenWeapon = value;
		}
	}
	
	
	public static int FullCoinsCount
	{
		get
		{
			LoadCoinsCount();
			
			return iFullCoinsCount;
		}
		// Saves the new count to Config and refreshes the on-screen text when a menu is alive.
		set
		{
			iFullCoinsCount = value;
			Config.setFullCoinsCount(iFullCoinsCount);
			
			if(coinsFont != null)
			{
				coinsFont.text = iFullCoinsCount.ToString();
			}
		}
	}
	
	public static int FullStarCount
	{
		get
		{
			LoadStarsCount();
			
			return iFullStarCount;
		}
		set
		{
			iFullStarCount = value;
		}
	}
	
	/// <summary>
	/// Forces a reload from Config, bypassing the -1 check in LoadCoinsCount.
	/// </summary>
	public static void UpdateCoinsCount()
	{
		iFullCoinsCount = Config.getFullCoinsCount();
	}
	
    private static void LoadCoinsCount()
    {
		if(iFullCoinsCount != -1)
			return;
		
        iFullCoinsCount = Config.getFullCoinsCount();
		
		// A negative stored value is clamped to 0, so -1 cannot come back and mean not loaded.
		if(iFullCoinsCount < 0)
			iFullCoinsCount = 0;
    }
	
	static void LoadCurrentRobot()
	{
		if(currenRobot != string.Empty)
			return;
		
		currenRobot = Config.GetRobotInSlot();
	}
	
	static void LoadCurrentWeapon()
	{
		if(currenWeapon != string.Empty)
			return;
		
		CurrenWeapon = Config.GetWeaponInSlot(0);
	}
	
	/// <summary>
	/// Counts completed sub-quests 1 to 3 across all TOTAL_LEVEL_COUNT levels, so each level adds
	/// at most three stars.
	/// </summary>
	static void LoadStarsCount()
	{
		if(iFullStarCount != -1)
			return;
		
		iFullStarCount = 0;
		for(int i = 0;i < Config.TOTAL_LEVEL_COUNT; i++)
		{
			for(int s = 0;s < 3; s++)
			{
				if(Config.getLevelSubQuestStatus(s+1,i+1))
				{
					iFullStarCount++;
				}
			}
		}
		
	}
    
    public void LoadData()
    {
		// OnInit runs first so the fonts exist even if LoadData is called before Start.
		OnInit();
        LoadCoinsCount();
		LoadCurrentWeapon();
		LoadStarsCount();
		
		CurrenWeapon = currenWeapon;

        starFont.text = FullStarCount.ToString() + "/150";
        coinsFont.text = FullCoinsCount.ToString();
    }
	
	private bool isInit = false;
	
	/// <summary>
	/// Needs StarContainerGO and CoinsContainerGO to carry an exSpriteFont, since LoadData writes
	/// to both fonts.
	/// </summary>
	public void OnInit()
	{
		if(isInit)
			return;
		
		isInit = true;
		
		starFont = StarContainerGO.GetComponent<exSpriteFont>();
        coinsFont = CoinsContainerGO.GetComponent<exSpriteFont>();

	}
	
	public static GameObject instantiate = null;
	
	void Awake()
	{
		instantiate = gameObject;
	}

    void Start()
    {
		OnInit();
        LoadData();
    }
	
	void OnDestroy()
	{
		// Clearing the static fonts stops later setters from writing to this menu's fonts, and
		// resetting isInit lets a new menu run OnInit again.
		starFont = null;
		coinsFont = null;
		isInit = false;
		instantiate = null;
	}

    void Update()
    {
    }
}
