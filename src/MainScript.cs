/*
 * Runs a shop screen with five category tabs, a sliding shelf of items, and Next/Back buttons that
 * leave the screen. Update hit-tests taps against tab rectangles that Start computes once, and a
 * tab change runs a three-step tween chain. StartRolettsAnimation slides the shelf off,
 * BackRolettsAnimation rebuilds it through ShelfItems.CreateShelf and slides it back, and
 * StopRolettsAnimation clears the busy flag and decides which tutorial step to show. While the
 * chain is busy, isRolletsAnim blocks further tab changes. Next first checks for unpaid repairs
 * through a popup, then fades to black with Invoke and loads a level, map or menu.
 */
using UnityEngine;
using System.Xml;


public class MainScript : MonoBehaviour
{
	public GameObject _prefab_ResourceMenu;
    public GameObject _prefab_BlackLayers;
	public GameObject specialOffersGO = null;
	public GameObject moneyRectGO = null;
	public GameObject specialRectGO = null;

	public exAtlas[] exFoxAtlas;
	
	/// <summary>
	/// Holds one ShopDefines.BUTTON_* value for the active tab. Start sets it to the weapon tab,
	/// and the OnClickButton* methods change it.
	/// </summary>
	[HideInInspector]
	public  byte bButtonActive;
	
	public GameObject button_Bonus;
	public GameObject button_Weapon;
	public GameObject button_Robot;
	public GameObject button_Update;
	public GameObject button_Money;

	public GameObject containerShelf;
	
	public GameObject _buttonBackGO;
	public GameObject _buttonNextGO;
	
	public SlotItem_Script slotRobot;
	public SlotItem_Script slotWeapon;
	
	public GameObject _prefab_CanRepear;
	public GameObject _prefab_BuyMoney;
	public GameObject _prefab_VideoPlayer;

	public TextAsset xmlFileitemDescription;

    // black layer
    private GameObject _blackLayerGO = null;
	
	/// <summary>
	/// World-space hit areas for the five tabs, built once in Start from each button's position and
	/// BoxCollider size. Update tests taps against them in the order bonus, weapon, robot, update,
	/// money.
	/// </summary>
	private Rect rectBonusButton;
	private Rect rectWeaponButton;
	private Rect rectRobotButton;
	private Rect rectUpdateButton;
	private Rect rectMoneyButton;
	
	// анимация рулетки
	private bool isRolletsAnim;
		
	// монетки
	private int iTotalCoins;

    /// <summary>
    /// Parses the whole XML asset on every call and looks only at the robot item whose tag equals
    /// Config.ITEM_ROBOT_WOOD. It returns the first of that item's cost children whose type is
    /// countStarsToUnlock, converted to int, and returns -1 when no such robot or cost exists.
    /// </summary>
    private int GetStarsCountToUnlockRobot()
    {
        XmlDocument xmlDoc = new XmlDocument();

        xmlDoc.LoadXml(xmlFileitemDescription.text);
        XmlNodeList nodeRobotList = xmlDoc.SelectNodes("/Items/Item[@type='robot']");
        if (nodeRobotList == null)
        {
            return -1;//Error
        }

        foreach (XmlNode nodeRobot in nodeRobotList)
        {
            string tag = nodeRobot["tag"].InnerText;
            if (tag == Config.ITEM_ROBOT_WOOD)
            {
                XmlNodeList nodeResourcesList = nodeRobot.SelectNodes("cost");
                foreach (XmlNode costNode in nodeResourcesList)
                {
                    if (costNode.Attributes["type"].Value == "countStarsToUnlock")
                    {
                        return System.Convert.ToInt32(costNode.InnerText);
                    }//if
                }//foreach costNode
            }//if
        }

        return -1;//Error
    }

    /// <summary>
    /// Entry animation. Each button is first dropped 149.8 units and then tweened back to its saved
    /// y, so it springs up from below. Because the shelf's tween ends in StopRolettsAnimation, the
    /// first tutorial check runs only after the intro finishes.
    /// </summary>
    private void ShowButtons()
	{
        float startPosition = _buttonBackGO.transform.position.y;
		_buttonBackGO.transform.position = new Vector3(_buttonBackGO.transform.position.x, _buttonBackGO.transform.position.y - 149.8f, _buttonBackGO.transform.position.z);
		iTween.MoveTo(_buttonBackGO, iTween.Hash(	"time", 1.25f, "delay", 0.2f, "islocal", true,
													"x", _buttonBackGO.transform.position.x,
													"y", startPosition, 
													"EaseType", "easeOutElastic"));
		
		startPosition = _buttonNextGO.transform.position.y;
		_buttonNextGO.transform.position = new Vector3(_buttonNextGO.transform.position.x, _buttonNextGO.transform.position.y - 149.8f, _buttonNextGO.transform.position.z);
		iTween.MoveTo(_buttonNextGO, iTween.Hash(	"time", 1.25f, "delay", 0.2f, "islocal", true,
													"x", _buttonNextGO.transform.position.x,
													"y", startPosition , 
													"EaseType", "easeOutElastic"));
		
		// MoveFrom starts the shelf at y -500 and tweens it to where it is now, so the shelf's
		// scene position is its resting place.
		iTween.MoveFrom(containerShelf, iTween.Hash("time", 0.75f, "delay", 0.1f, "islocal", true, "y", -500, "EaseType", "easeInOutQuint", "oncomplete", "StopRolettsAnimation", "oncompletetarget", this.gameObject));
	}

    /// <summary>
    /// Mirror of ShowButtons: both buttons sink by the same 149.8 units over 0.4 seconds before a
    /// screen transition. Nothing restores them afterwards.
    /// </summary>
    public void HideButtons()
    {
        iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 0.4f, "delay", 0.0f, "islocal", true,
                                                "x", _buttonBackGO.transform.position.x,
                                                "y", _buttonBackGO.transform.position.y - 149.8f,
                                                "EaseType", "easeInBack"));

        iTween.MoveTo(_buttonNextGO, iTween.Hash("time", 0.4f, "delay", 0.0f, "islocal", true,
                                                "x", _buttonNextGO.transform.position.x,
                                                "y", _buttonNextGO.transform.position.y - 149.8f,
                                                "EaseType", "easeInBack"));
    }
	
	public bool GetRolletsScroll()
	{
		return this.isRolletsAnim;
	}
	
	/// <summary>
	/// The label, iTotalCoins and Config all receive the same value. With animation the label
	/// pulses: for example, a scale of 1 goes to 1.2 in 0.15 seconds and then back to 1. The
	/// original scale is captured before the first tween so that the second tween can return to it.
	/// </summary>
	public void SetCoinsCount(int val, bool isAnimation)
	{
		GameObject objectText = this.gameObject.transform.FindChild("coinsRect").gameObject.transform.FindChild("TextCoinCounter_New").gameObject;
		MapString textString = objectText.GetComponent<MapString>();
		textString.text = val.ToString();
		iTotalCoins = val;

        Config.setFullCoinsCount(iTotalCoins);

		if (!isAnimation)
		{
			return;
		}

		float scaleX = objectText.transform.localScale.x;
		float scaleY = objectText.transform.localScale.y;
		
		iTween.ScaleTo(objectText, iTween.Hash("time", 0.15f, "islocal", true,
												"x", objectText.transform.localScale.x * 1.2f,
												"y", objectText.transform.localScale.y * 1.2f));
		
		iTween.ScaleTo(objectText, iTween.Hash("time", 0.15f,	"islocal", true,
													"x", scaleX,
													"y", scaleY, 
													"delay", 0.1f));
	}
	
	/// <summary>
	/// Reads the count back from the label text rather than from iTotalCoins or Config, so the
	/// label is what this returns. The conversion throws if the text is not a number.
	/// </summary>
	public int GetCoinsCount()
	{
		GameObject objectText = this.gameObject.transform.FindChild("coinsRect").transform.FindChild("TextCoinCounter_New").gameObject;
		MapString textString = objectText.GetComponent<MapString>();
		
		return System.Convert.ToInt32(textString.text);
	}
	
	public byte GetButtonSelect()
	{
		return bButtonActive;
	}
		
	/// <summary>
	/// An unknown button type leaves every sprite untouched. A selected tab is drawn full white,
	/// and an unselected tab is tinted to 120/255 grey (about 0.47) at full alpha.
	/// </summary>
	private void SetButtonSelect(byte buttonType, bool isSelect)
	{
		exSprite button = null;

		if (buttonType == ShopDefines.BUTTON_BONUS)
		{
			button = button_Bonus.GetComponent<exSprite>();
		}
		else if (buttonType == ShopDefines.BUTTON_WEAPON)
		{
			button = button_Weapon.GetComponent<exSprite>();
		}
		else if (buttonType == ShopDefines.BUTTON_ROBOT)
		{
			button = button_Robot.GetComponent<exSprite>();
		}
		else if (buttonType == ShopDefines.BUTTON_UPDATE)
		{
			button = button_Update.GetComponent<exSprite>();
		}
		else if (buttonType == ShopDefines.BUTTON_MONEY)
		{
			button = button_Money.GetComponent<exSprite>();
		}

		if (button == null) 
		{
			return;
		}

		if (isSelect)
		{
			button.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
		else
		{
			button.color = new Color(120.0f/255.0f, 120.0f/255.0f, 120.0f/255.0f, 1.0f);
		}
	}
		
	/// <summary>
	/// End of every shelf tween, including the intro. Clearing isRolletsAnim first re-enables tab
	/// taps. The later tutorial steps are checked in order, and step 205 is skipped when step 204
	/// was just shown in this same call.
	/// </summary>
	void StopRolettsAnimation()
	{
		isRolletsAnim = false;
        bool isPistolFocus = false;

		// Step 200 starts the tutorial chain, and registering OnTutorialCompleted lets its
		// completion open step 201.
		if (InNeedShowTutorial() && TutorialHelper.instance != null)
        {
            if(TutorialHelper.instance.ShowTutorial(200))
            {
                bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopTutorial);
            }
			TutorialHelper.instance.TutorialCompletedAction = OnTutorialCompleted;
		}

        if(GetButtonSelect() == ShopDefines.BUTTON_BONUS)
        {
            if (this.InNeedShowTutorial() && !Config.IsTotorialWasShown(202))
            {
                ShelfItems shelfItems = this.gameObject.GetComponent<ShelfItems>();
                // Step 202 points at every shelf entry whose name is the dynamite bonus. The loop
                // does not break, so a duplicate entry would show the step again.
                foreach (GameObject gObj in shelfItems.arrayItems)
                {
                    ItemToBuy_script item = gObj.GetComponent<ItemToBuy_script>();
                    if (item.ItemName == Config.ITEM_BONUS_DINAMITE)
                    {
						if (TutorialHelper.instance != null)
                        {
							TutorialHelper.instance.ShowTutorial(202, item.itemIcoGO);
                            bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopTutorial);
						}
                    }
                }
            }
        }//if BUTTON_BONUS
        else if (GetButtonSelect() == ShopDefines.BUTTON_WEAPON)
        {

            if (!Config.IsTotorialWasShown(204))
            {
                ShelfItems shelfItems = this.gameObject.GetComponent<ShelfItems>();
                foreach (GameObject gObj in shelfItems.arrayItems)
                {
                    ItemToBuy_script item = gObj.GetComponent<ItemToBuy_script>();
                    if (item.ItemName == Config.ITEM_WEAPON_PISTOLS)
                    {
                        // Step 204 is shown only when the pistols still need buying and the player
                        // already has enough coins for them. The loop stops at the first pistols
                        // entry whether or not the step was shown.
                        if (item.WeaponStatus == WEAPON_STATUS.NEED_BUY && item.CountMoneyToBuy <= ResourceMenu_Main.FullCoinsCount)
                        {
                            TutorialHelper.instance.ShowTutorial(204, item.buttonPayGO);
                            bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopTutorial);
                            isPistolFocus = true;
                        }
                        break;
                    }
                }
            }

        }//if BUTTON_WEAPON

        if (!Config.IsTotorialWasShown(205) && !isPistolFocus)
        {
            int needStarsCount = GetStarsCountToUnlockRobot();
            // A -1 from GetStarsCountToUnlockRobot means no data was found, so it must not count
            // as "few enough stars". Without that guard, -1 is always less than or equal to the
            // star count.
            if (needStarsCount <= ResourceMenu_Main.FullStarCount && needStarsCount != -1)
            {
                TutorialHelper.instance.ShowTutorial(205, button_Robot);
                bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopTutorial);
            }
        }
	}
	
	/// <summary>
	/// Runs when the shelf has left the screen, so the rebuild is hidden. It fills the shelf for
	/// the active tab and then tweens the container back to local y 0, and that tween ends in
	/// StopRolettsAnimation.
	/// </summary>
	void BackRolettsAnimation()
	{
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopStartMove);

		ShelfItems shelfItems = this.gameObject.GetComponent<ShelfItems>();

		if (GetButtonSelect() == ShopDefines.BUTTON_BONUS)
		{
			if(this.InNeedShowTutorial() && !Config.IsTotorialWasShown(202))
			{
				// While tutorial step 202 is pending, every rebuild of the bonus shelf adds one to
				// the dynamite buy count.
				Config.SetItemBuyCount(Config.ITEM_BONUS_DINAMITE, Config.GetItemBuyCount(Config.ITEM_BONUS_DINAMITE) + 1);
			}
            shelfItems.CreateShelf(SHOP_ITEMTYPE.BONUS);
		}
		else if (GetButtonSelect() == ShopDefines.BUTTON_WEAPON)
		{
            shelfItems.CreateShelf(SHOP_ITEMTYPE.WEAPON);
		}
		else if (GetButtonSelect() == ShopDefines.BUTTON_ROBOT)
		{
            shelfItems.CreateShelf(SHOP_ITEMTYPE.ROBOT);
		}
		else if (GetButtonSelect() == ShopDefines.BUTTON_UPDATE)
		{
            shelfItems.CreateShelf(SHOP_ITEMTYPE.PACK);
		}
		else if (GetButtonSelect() == ShopDefines.BUTTON_MONEY)
		{
            shelfItems.CreateShelf(SHOP_ITEMTYPE.MONEY);
		}

		iTween.MoveTo(containerShelf, iTween.Hash("time", 0.75f, "islocal", true, "y", 0, "EaseType", "easeInOutQuint", "oncomplete", "StopRolettsAnimation", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Sets isRolletsAnim before any tween starts, so taps made during the whole Start, Back and
	/// Stop chain are ignored.
	/// </summary>
	void StartRolettsAnimation()
	{
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopStartMove);
		
		isRolletsAnim = true;
		ShelfItems shelfItems = this.gameObject.GetComponent<ShelfItems>();
		
		GameObject go = this.gameObject.transform.FindChild("SpriteCabinet").gameObject;
		// The shelf is moved by the distance that brings the top of the first shelf plus 150 units
		// down to the bottom of the cabinet sprite. For example, if shelf[0] has y 100 and height
		// 200, and the cabinet has y 0 and height 600, then start is 350, end is -300, and the
		// shelf moves by -650.
		float startPosition = shelfItems.arrayShelf[0].transform.position.y + shelfItems.arrayShelf[0].GetComponent<exSprite>().height / 2.0f + 150;
		float endPosition = go.transform.position.y - go.GetComponent<exSprite>().height / 2;
		
		float difference = endPosition - startPosition;
		// Zeroing the Scroling velocity and distance stops leftover scroll momentum from moving
		// the container during the tween.
		this.gameObject.GetComponent<Scroling>().scrollVelocity = 0.0f;
		this.gameObject.GetComponent<Scroling>().distance = 0.0f;
		iTween.MoveBy(containerShelf, iTween.Hash("time", 0.75f, "islocal", true, "y", difference, "EaseType", "easeInOutQuint", "oncomplete", "BackRolettsAnimation", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Ignores taps on the tab that is already active and any tap made while the shelf is moving.
	/// Otherwise it records the tab, tints all five buttons so only this one is white, and starts
	/// the shelf change. The other four handlers do the same for their own tab.
	/// </summary>
	public void OnClickButtonBonus()
	{
		if (bButtonActive == ShopDefines.BUTTON_BONUS)
		{
			return;
		}
		
		if (GetRolletsScroll() == true)
		{
			return;
		}
	
		bButtonActive = ShopDefines.BUTTON_BONUS;
		SetButtonSelect(ShopDefines.BUTTON_BONUS,  true);
		SetButtonSelect(ShopDefines.BUTTON_WEAPON, false);
		SetButtonSelect(ShopDefines.BUTTON_ROBOT,  false);
		SetButtonSelect(ShopDefines.BUTTON_UPDATE, false);
		SetButtonSelect(ShopDefines.BUTTON_MONEY,  false);
			
		StartRolettsAnimation();
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtunTop);
	}
	
	public void OnClickButtonWeapon()
	{
		if (bButtonActive == ShopDefines.BUTTON_WEAPON)
		{
			return;
		}
		
		if (GetRolletsScroll() == true)
		{
			return;
		}
	
		bButtonActive = ShopDefines.BUTTON_WEAPON;
		SetButtonSelect(ShopDefines.BUTTON_BONUS,  false);
		SetButtonSelect(ShopDefines.BUTTON_WEAPON,  true);
		SetButtonSelect(ShopDefines.BUTTON_ROBOT,  false);
		SetButtonSelect(ShopDefines.BUTTON_UPDATE, false);
		SetButtonSelect(ShopDefines.BUTTON_MONEY,  false);
			
		StartRolettsAnimation();
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtunTop);
	}
	
	public void OnClickButtonRobot()
	{
		if (bButtonActive == ShopDefines.BUTTON_ROBOT)
		{
			return;
		}
		
		if (GetRolletsScroll() == true)
		{
			return;
		}
	
		bButtonActive = ShopDefines.BUTTON_ROBOT;
		SetButtonSelect(ShopDefines.BUTTON_BONUS,  false);
		SetButtonSelect(ShopDefines.BUTTON_WEAPON, false);
		SetButtonSelect(ShopDefines.BUTTON_ROBOT,  true);
		SetButtonSelect(ShopDefines.BUTTON_UPDATE, false);
		SetButtonSelect(ShopDefines.BUTTON_MONEY,  false);
			
		StartRolettsAnimation();
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtunTop);
	}
	
	void OnClickButtonUpdate()
	{
		if (bButtonActive == ShopDefines.BUTTON_UPDATE)
		{
			return;
		}
		
		if (GetRolletsScroll() == true)
		{
			return;
		}
	
		bButtonActive = ShopDefines.BUTTON_UPDATE;
		SetButtonSelect(ShopDefines.BUTTON_BONUS,  false);
		SetButtonSelect(ShopDefines.BUTTON_WEAPON, false);
		SetButtonSelect(ShopDefines.BUTTON_ROBOT,  false);
		SetButtonSelect(ShopDefines.BUTTON_UPDATE, true);
		SetButtonSelect(ShopDefines.BUTTON_MONEY,  false);
			
		StartRolettsAnimation();
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtunTop);
	}
	
	void OnClickButtonMoney()
	{
		if (bButtonActive == ShopDefines.BUTTON_MONEY)
		{
			return;
		}
		
		if (GetRolletsScroll() == true)
		{
			return;
		}
	
		bButtonActive = ShopDefines.BUTTON_MONEY;
		SetButtonSelect(ShopDefines.BUTTON_BONUS,  false);
		SetButtonSelect(ShopDefines.BUTTON_WEAPON, false);
		SetButtonSelect(ShopDefines.BUTTON_ROBOT,  false);
		SetButtonSelect(ShopDefines.BUTTON_UPDATE, false);
		SetButtonSelect(ShopDefines.BUTTON_MONEY,  true);
			
		StartRolettsAnimation();
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopButtunTop);
	}
	
	void LevelStartAction()
	{
		Config.LoadLevel(LevelDescription.levelNumber);
	}

    /// <summary>
    /// When PlayVideo reports that a player prefab was started, loading is left to
    /// LevelStartAction, which runs when the player hides. Otherwise the level loads right away.
    /// </summary>
    void LevelStart()
    {
        if (! this.PlayVideo())
		{
			Config.LoadLevel(LevelDescription.levelNumber);
		}
    }

    /// <summary>
    /// Without the shared menu camera script, the main menu is reached by loading the MenusAll
    /// scene through SceneLoader with CURRENT_MENU_SCENE preset. With the script present, the menu
    /// is switched in place.
    /// </summary>
    void MainMenuStart()
    {
        MenuAll_cameraScript menuAll_cameraScript = Camera.main.gameObject.GetComponent<MenuAll_cameraScript>();
        if (menuAll_cameraScript == null)
        {
			Config.CURRENT_MENU_SCENE = _MenuScenes.mainMenu;
			SceneLoader.sceneNameToLoad = "MenusAll";
            Application.LoadLevel("SceneLoader");
        }
        else
        {
            menuAll_cameraScript.MenuShow(_MenuScenes.mainMenu);
        }
    }

    void MapStart()
    {
		// Same two paths as MainMenuStart when the map lives in the menus scene. Otherwise the
		// separate Map scene is loaded. Each path that loads a scene clears
		// SceneLoader.isShowTutorial first.
		if (MenuAll_cameraScript.isMapInPrefab)
        {
            MenuAll_cameraScript menuAll_cameraScript = Camera.main.gameObject.GetComponent<MenuAll_cameraScript>();
            if (menuAll_cameraScript == null)
            {
                Config.CURRENT_MENU_SCENE = _MenuScenes.mapsMenu;
				SceneLoader.isShowTutorial = false;
				SceneLoader.sceneNameToLoad = "MenusAll";
                Application.LoadLevel("SceneLoader");
            }
            else
            {
                menuAll_cameraScript.MenuShow(_MenuScenes.mapsMenu);
            }
        }
        else
        {
			SceneLoader.isShowTutorial = false;
			SceneLoader.sceneNameToLoad = "Map";
			Application.LoadLevel("SceneLoader");
        }
    }

    /// <summary>
    /// Callback from the repair popup. A negative value means the repair finished while the popup
    /// was open, so play continues with nothing to pay.
    /// </summary>
    void OnPayRepearTap(int coinsVal)
    {
		if (coinsVal < 0)
        {
			this.OnButtonNext();
            return;
		}

        // For example, 300 coins and a repair price of 450 give -150, and the buy-money popup then
        // asks for 150 more coins. In that case nothing is repaired or charged.
        float coins = ResourceMenu_Main.FullCoinsCount - coinsVal;

		if (coins < 0) 
		{
			GameObject notEnoughtMoney = Instantiate (_prefab_BuyMoney) as GameObject;
            notEnoughtMoney.GetComponent<NotMoneyPopUp_main>().needCoinsToBuy = Mathf.Abs((int)coins);
			return;
		}

        // Only a slot that still has a remaining cost is fast-repaired, and its shelf entry is
        // refreshed so it shows the new state.
        if (slotRobot.GetItemRemainingCost() > 0)
        {
            WeaponRepear_controller.instance.AllUnitFastRepear(slotRobot.ItemName);
            this.gameObject.GetComponent<ShelfItems>().UpdateItemWithName(slotRobot.ItemName);
        }

        if (slotWeapon.GetItemRemainingCost() > 0)
        {
            WeaponRepear_controller.instance.AllUnitFastRepear(slotWeapon.ItemName);
            this.gameObject.GetComponent<ShelfItems>().UpdateItemWithName(slotWeapon.ItemName);
        }

		if (ResourceMenu_Main.instantiate != null) 
		{
			ResourceMenu_Main.instantiate.GetComponent<ResourceMenu_Main>().OnInit();
		}
		
		// The charge is written after the repairs. OnButtonNext is then re-entered, so the usual
		// popup, tutorial and repair checks run again before leaving.
		ResourceMenu_Main.FullCoinsCount = (int)coins;
		this.OnButtonNext ();
	}

	/// <summary>
	/// Returns true at once when either slot is unassigned or when both repair costs are zero.
	/// Otherwise it opens the repair popup wired to OnPayRepearTap and returns false, so the
	/// transition waits for the player's choice.
	/// </summary>
	bool IsCanPlay()
	{
		if (slotRobot == null || slotWeapon == null) 
		{
			return true;
		}
	
		int robotRepear = slotRobot.GetItemRemainingCost();
		int weaponRepear = slotWeapon.GetItemRemainingCost();
		
		if (robotRepear == 0 && weaponRepear == 0) 
		{
			return true;
		}
				
		GameObject repearPopUp = Instantiate(_prefab_CanRepear) as GameObject;
		repearPopUp.GetComponent<FastRepearPopUp_main>().SetItemToRepear(slotRobot, slotWeapon);
		repearPopUp.GetComponent<FastRepearPopUp_main>().OnPay = OnPayRepearTap;

		return false;
	}
	
	/// <summary>
	/// Returns true only on the prefab path when a URL was found and a player was created. When no
	/// prefab is set, a video shown by PlayVideoByLevel returns false, and a non-empty URL returns
	/// true. Either way the caller then loads the level at once.
	/// </summary>
	bool PlayVideo()
	{
		string videoUrl = string.Empty;
		bool isVideoWasShown = false;
		if(_prefab_VideoPlayer == null)
		{
			isVideoWasShown = VideoController.PlayVideoByLevel(LevelDescription.levelNumber, false);
			if (isVideoWasShown)
			{
				return false;
			}
		}
		else
		{
			// An empty URL means this level has no video, which falls through to return false.
			videoUrl = VideoController.PlayVideoByLevelUrl(LevelDescription.levelNumber, false);
			if(videoUrl != string.Empty)
			{
				isVideoWasShown = true;
			}
		}
		
		if (videoUrl == string.Empty)
		{
			return isVideoWasShown;
		}

		GameObject videoPlayer = Instantiate(_prefab_VideoPlayer) as GameObject;
        // The hide callback is set before playback starts, so the level loads after the player
        // closes.
        videoPlayer.GetComponent<VideoPlayer_Controller>().actionOnHideComplete = LevelStartAction;
		videoPlayer.GetComponent<VideoPlayer_Controller>().PlayVideoByName(videoUrl);
		
		return isVideoWasShown;
	}
	
	/// <summary>
	/// The fade starts 0.3 seconds after the buttons begin sinking. The scene change waits a
	/// further BLACK_LAYER_TIME after that.
	/// </summary>
	void OnMapStart()
    {
        HideButtons();

        Invoke("BlackFadeIn", 0.3f);
        Invoke("MapStart", MenuAll_cameraScript.BLACK_LAYER_TIME + 0.3f);
    }

    void OnLevelStart()
    {
		HideButtons ();

		Invoke("BlackFadeIn", 0.3f);
		Invoke("LevelStart", MenuAll_cameraScript.BLACK_LAYER_TIME + 0.3f);
    }

    /// <summary>
    /// Both a popup and a running tutorial block Next. The menu history test runs before IsCanPlay,
    /// but the destination is only used once repairs are settled.
    /// </summary>
    void OnButtonNext()
	{
		if (PopUp_SuperClass.isPopUpDisplayedNow)
		{
			return;
		}

		if(Tutorial.isShowing)
		{
			return;
		}
	
		bool isOnMap = false;
		MenuAll_cameraScript menuAll_cameraScript = Camera.main.gameObject.GetComponent<MenuAll_cameraScript>();
		// The test is true when the entry just before the current one is the main menu. Requiring
		// Count - 2 >= 0 avoids indexing a history with fewer than two entries. In that case Next
		// goes to the map instead of starting a level.
		if (menuAll_cameraScript !=  null && menuAll_cameraScript.arrayMenuHistory.Count - 2 >= 0 && menuAll_cameraScript.arrayMenuHistory[menuAll_cameraScript.arrayMenuHistory.Count - 2] == _MenuScenes.mainMenu)
		{
            isOnMap = true;
		}
		
		if (!IsCanPlay())
		{
			return;
		}

        if (isOnMap)
        {
            OnMapStart();
        }
        else
        {
            OnLevelStart();
        }
	}
	
	/// <summary>
	/// The same history test as OnButtonNext, with the result reversed. Coming from the main menu
	/// leads back there; any other history, or no camera script, leads to the map. Back skips the
	/// repair check.
	/// </summary>
	void OnButtonBack()
	{
		if (PopUp_SuperClass.isPopUpDisplayedNow)
		{
			return;
		}

		if(Tutorial.isShowing)
		{
			return;
		}
	
		bool isOnMap = true;
		MenuAll_cameraScript menuAll_cameraScript = Camera.main.gameObject.GetComponent<MenuAll_cameraScript>();
		if (menuAll_cameraScript !=  null && menuAll_cameraScript.arrayMenuHistory.Count - 2 >= 0 && menuAll_cameraScript.arrayMenuHistory[menuAll_cameraScript.arrayMenuHistory.Count - 2] == _MenuScenes.mainMenu)
		{
            isOnMap = false;
		}
		

		HideButtons();
		
		
		Invoke("BlackFadeIn", 0.3f);

        if (isOnMap)
        {
            Invoke("MapStart", MenuAll_cameraScript.BLACK_LAYER_TIME + 0.3f);
        }
        else
        {
            Invoke("MainMenuStart", MenuAll_cameraScript.BLACK_LAYER_TIME + 0.3f);
        }
	}

    void Awake()
    {
    }

    /// <summary>
    /// True when sub-quest 1 of level 1, 2 or 3 reports a true status. This gates tutorial steps
    /// 200 and 202 and the extra dynamite count.
    /// </summary>
    bool InNeedShowTutorial()
    {
        if (Config.getLevelSubQuestStatus(1, 1) || Config.getLevelSubQuestStatus(2, 1) || Config.getLevelSubQuestStatus(3, 1))
        {
            return true;
        }
        return false;
    }
	// Use this for initialization
	void Start ()
	{	
		bool isLastLevelPlayAdd = true;
		MenuAll_cameraScript menuAll_cameraScript = Camera.main.gameObject.GetComponent<MenuAll_cameraScript>();
		// When the previous menu was the main menu, the current level is not recorded as the last
		// one played.
		if (menuAll_cameraScript !=  null && menuAll_cameraScript.arrayMenuHistory.Count - 2 >= 0 && menuAll_cameraScript.arrayMenuHistory[menuAll_cameraScript.arrayMenuHistory.Count - 2] == _MenuScenes.mainMenu)
		{
            isLastLevelPlayAdd = false;
		}

        if (isLastLevelPlayAdd)
        {
            Config.setLastLevelPlay(LevelDescription.levelNumber);
        }

		// Passing isAnimation as false only fills the label and writes the same value back to
		// Config.
		this.iTotalCoins = Config.getFullCoinsCount();
		this.isRolletsAnim = false;
		SetCoinsCount(iTotalCoins, false);
		
		_buttonNextGO.GetComponent<buttons_prefab>().Action = OnButtonNext;
		
		_buttonBackGO.GetComponent<buttons_prefab>().Action = OnButtonBack;
		
		// Each rectangle is centred on the button's world position using the collider size. For
		// example, a position of (100, 50) and a size of (80, 40) give Rect(60, 30, 80, 40).
		rectBonusButton = new Rect(button_Bonus.GetComponent<Transform>().position.x - button_Bonus.GetComponent<BoxCollider>().size.x / 2,
								button_Bonus.GetComponent<Transform>().position.y - button_Bonus.GetComponent<BoxCollider>().size.y / 2,
								button_Bonus.GetComponent<BoxCollider>().size.x,
								button_Bonus.GetComponent<BoxCollider>().size.y);
		
		rectWeaponButton = new Rect(button_Weapon.GetComponent<Transform>().position.x - button_Weapon.GetComponent<BoxCollider>().size.x / 2,
								button_Weapon.GetComponent<Transform>().position.y - button_Weapon.GetComponent<BoxCollider>().size.y / 2,
								button_Weapon.GetComponent<BoxCollider>().size.x,
								button_Weapon.GetComponent<BoxCollider>().size.y);
		
		rectRobotButton = new Rect(button_Robot.GetComponent<Transform>().position.x - button_Robot.GetComponent<BoxCollider>().size.x / 2,
								button_Robot.GetComponent<Transform>().position.y - button_Robot.GetComponent<BoxCollider>().size.y / 2,
								button_Robot.GetComponent<BoxCollider>().size.x,
								button_Robot.GetComponent<BoxCollider>().size.y);

		rectUpdateButton = new Rect(button_Update.GetComponent<Transform>().position.x - button_Update.GetComponent<BoxCollider>().size.x / 2,
								button_Update.GetComponent<Transform>().position.y - button_Update.GetComponent<BoxCollider>().size.y / 2,
								button_Update.GetComponent<BoxCollider>().size.x,
								button_Update.GetComponent<BoxCollider>().size.y);
		
		rectMoneyButton = new Rect(button_Money.GetComponent<Transform>().position.x - button_Money.GetComponent<BoxCollider>().size.x / 2,
								button_Money.GetComponent<Transform>().position.y - button_Money.GetComponent<BoxCollider>().size.y / 2,
								button_Money.GetComponent<BoxCollider>().size.x,
								button_Money.GetComponent<BoxCollider>().size.y);
		
		// The weapon tab is the default, and its tint must match bButtonActive, which is set
		// below.
		SetButtonSelect(ShopDefines.BUTTON_BONUS,  false);
		SetButtonSelect(ShopDefines.BUTTON_WEAPON, true);
		SetButtonSelect(ShopDefines.BUTTON_ROBOT,  false);
		SetButtonSelect(ShopDefines.BUTTON_UPDATE, false);
		SetButtonSelect(ShopDefines.BUTTON_MONEY,  false);

		this.bButtonActive = ShopDefines.BUTTON_WEAPON;
		
		// Starts the intro tweens. No first shelf build happens here, so the shelf shown is
		// whatever the scene already contains.
		ShowButtons();

		if (bgMusicController.instance != null) 
		{
			bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.shopMenu);
		}

		// Instantiates the resource menu prefab only when none exists yet, so revisiting the shop
		// does not stack copies.
		if(ResourceMenu_Main.instantiate == null)
		{
			Instantiate(_prefab_ResourceMenu);
		}

		ResourceMenu_Main.instantiate.GetComponent<ResourceMenu_Position>().ShowSimple();
	}
    /// <summary>
    /// Completing step 200 shows step 201 on the bonus button and re-registers this handler.
    /// Completing step 201 ends the chain with nothing else to do.
    /// </summary>
    private void OnTutorialCompleted(int num)
    {
        if(num == 200)
        {
			TutorialHelper.instance.ShowTutorial(201, button_Bonus);
            bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopTutorial);
            TutorialHelper.instance.TutorialCompletedAction = OnTutorialCompleted;
        }
		else if (num == 201)
		{
		}
    }
    /// <summary>
    /// Creates the overlay on first use and reuses it afterwards, so BlackFadeIn and BlackFadeOut
    /// share one instance. It is placed at (0.5, 0.5, -1) under this object, and then the named
    /// animation clip is played.
    /// </summary>
    void BlackFadeIn()
    {
        if (_blackLayerGO == null)
        {
            _blackLayerGO = Instantiate(_prefab_BlackLayers) as GameObject;
            _blackLayerGO.transform.position = new Vector3(0.5f, 0.5f, -1.0f);
            _blackLayerGO.transform.parent = this.transform;
        }

        Animation anim = _blackLayerGO.GetComponent<Animation>();
        anim.Play("GUIFadeIn");
    }

    void BlackFadeOut()
    {
        if (_blackLayerGO == null)
        {
            _blackLayerGO = Instantiate(_prefab_BlackLayers) as GameObject;
            _blackLayerGO.transform.position = new Vector3(0.5f, 0.5f, -1.0f);
            _blackLayerGO.transform.parent = this.transform;
        }

        Animation anim = _blackLayerGO.GetComponent<Animation>();
        anim.Play("GUIFadeOut");
    }

    // Update is called once per frame
    void Update ()
    {
        // On Android the Escape key acts as Back before the popup and tutorial checks.
        // OnButtonBack then applies those same checks itself.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			this.OnButtonBack ();
			return;
		}
	
		if (PopUp_SuperClass.isPopUpDisplayedNow)
		{
			return;
		}

		if(Tutorial.isShowing)
		{
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			Vector2 pos = Input.mousePosition;
		
			if (this.gameObject == null)
			{
				return;
			}
			
			// The object's own z is passed as depth, so the tap maps onto the plane the tab
			// rectangles were built in.
			Vector3 worldpos = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, this.gameObject.GetComponent<Transform>().position.z));
 
			// The else-if chain means that where rectangles overlap, only the first matching tab
			// in this order is clicked.
			if (rectBonusButton.Contains(worldpos))
			{
				OnClickButtonBonus();
			}
			else if (rectWeaponButton.Contains(worldpos))
			{
				OnClickButtonWeapon();
			}
			else if (rectRobotButton.Contains(worldpos))
			{
				OnClickButtonRobot();
			}
			else if (rectUpdateButton.Contains(worldpos))
			{
				OnClickButtonUpdate();
			}
			else if (rectMoneyButton.Contains(worldpos))
			{
				OnClickButtonMoney();
			}
		}
	}
}
