/*
 * Runs a shop popup panel that asks the player to confirm a buy, open, sell, get, put or upgrade
 * action, or shows an information message. ShowMessageBox lays out the child objects for a
 * ShopDefines type code, dims the screen with one dark plane shared by all instances, and slides
 * the panel in with iTween. While the panel is shown, Update hit-tests mouse clicks against
 * rectangles built from box colliders. A click outside the panel counts as No. Yes and No record
 * the choice and call HideMessageBox, which slides the panel out. When that slide ends,
 * HideMessageBoxComplete destroys any progress bars and reports the result with SendMessage,
 * either to sendMessageGO or to the ShelfItems on parentGO.
 */
using UnityEngine;

/*
 * Сообщение о покупке, зтрубании карты или какого-либо другого действия
 * класс управления окном информации об элементе
 */
 
public class MessageBox:PopUp_SuperClass
{
    /// <summary>
    /// Static, so it is shared by every MessageBox. It is set at the very start of ShowMessageBox
    /// and cleared only when the hide slide finishes.
    /// </summary>
    public static bool isMBShown;

	/// <summary>
	/// The dark-plane prefab is instantiated once into the static plane. parentGO's ShelfItems
	/// receives the result when sendMessageGO is null. The progress prefab is instantiated for each
	/// vertical bar.
	/// </summary>
	public GameObject
		_prefab_blackPlaneObject,
        parentGO,
        _prefab_progressExp;

    /// <summary>
    /// Searched by name in GetPropertyUpdateByName. Each entry's updateParam1 and updateParam2
    /// arrays are indexed by upgrade level.
    /// </summary>
    public UpdateItemProperty[]   _updateItemProp;

    /// <summary>
    /// Holds one dark plane for all message boxes. OnBlackPlaneIn creates it only while this is
    /// null.
    /// </summary>
    private static GameObject plane = null;

    private string  sLanguageGame;
    /// <summary>
    /// A non-null target takes the results in place of parentGO's ShelfItems, through OnBuyItem,
    /// OnSellItem and OnMessageBoxHide. It must be set before the hide slide completes.
    /// </summary>
    public void SetSendMessageGO(GameObject tmp)
    {
        sendMessageGO = tmp;
    }

    private bool isShow;
    /// <summary>
    /// isShow becomes true at the end of ShowMessageBox and stays true during the hide slide, until
    /// HideMessageBoxComplete runs.
    /// </summary>
    public bool IsMessageBoxShow()
    {
        return isShow;
    }

    /// <summary>
    /// Set to true by OnHideMessageBox and to false by OnButtonNo. HideMessageBoxComplete reads it
    /// to choose between the action message and OnMessageBoxHide.
    /// </summary>
    private bool isButtonYes;

    /// <summary>
    /// Found by child name in Init. ShowMessageBox shows and hides them by type, and Update reads
    /// the button colliders from them.
    /// </summary>
    private GameObject
		mbBackGround,
        textSellBuyObject,
        textInfoObject,
        textHeaderObject,
        textDescriptionObject,
        textValueObject,
        buttonYesObject,
		buttonYesDisable,
        buttonNoObject,
        buttonOkObject,
        icoObject,
        icoBoxObject,
        coinsBoxObject,
        coinsObject,
        closeObject,
        progressGO1,
        progressGO2,
        sendMessageGO;

    private exAtlas icoElementAtlas;

    /// <summary>
    /// Shown as the price and compared with the coin count in OnButtonYes.
    /// </summary>
    private int     itemCost;
    /// <summary>
    /// Sent as the argument of the buy, sell, get and put messages.
    /// </summary>
    private string  sItemName;

    /// <summary>
    /// ShopDefines code set by ShowMessageBox. It selects the layout, the buttons Update reacts to,
    /// and the message sent on hide.
    /// </summary>
    private byte    bMessageBoxType;

    /// <summary>
    /// Switches the panel's own exSprite to a background chosen by sprite name from its current
    /// atlas. MESSAG_BOX_INFO gets the info frame, the eight action types get the buy/sell frame,
    /// and any other code leaves the sprite unchanged.
    /// </summary>
    private void SetMessageBoxType()
    {
		exSprite spMB=null, spBS=null;

		spMB = gameObject.GetComponent<exSprite>();
        if(spMB == null)
        {
			return;
        }

        if( bMessageBoxType == ShopDefines.MESSAG_BOX_BUY||
            bMessageBoxType == ShopDefines.MESSAG_BOX_OPEN||
			bMessageBoxType == ShopDefines.MESSAG_BOX_SEL||
			bMessageBoxType == ShopDefines.MESSAG_BOX_GET||
			bMessageBoxType == ShopDefines.MESSAG_BOX_PUT ||
            bMessageBoxType == ShopDefines.MESSAG_BOX_CLOSE ||
            bMessageBoxType == ShopDefines.MESSAG_BOX_FULLUPDATE ||
            bMessageBoxType == ShopDefines.MESSAG_BOX_UPDATE)
        {
			spMB.SetSprite(spMB.atlas, spMB.atlas.GetIndexByName("MessageBox_BuySell"), false);
        }
        else if(bMessageBoxType == ShopDefines.MESSAG_BOX_INFO)
        {
			spMB.SetSprite(spMB.atlas, spMB.atlas.GetIndexByName("MessageBox_Info"), false);
        }
    }

    /// <summary>
    /// Linear search by name that returns the first match, or null when no entry matches.
    /// </summary>
    private UpdateItemProperty  GetPropertyUpdateByName(string name)
    {
        for(int i=0; i<_updateItemProp.Length; i++)
        {
            if(_updateItemProp[i].name == name) return _updateItemProp[i];
        }
        return null;
    }

    /// <summary>
    /// Starts at zero and is set only by AddVerticalProgress for upgrade names. A non-zero value
    /// makes OnButtonYes check coins and animate the bars before closing. updateCount1 and
    /// updateCount2 hold the segment gain to the next level.
    /// </summary>
    private int     hideDellayTime;
    private int     updateCount1;
    private int     updateCount2;
    /// <summary>
    /// Builds one or two vertical bars showing the item's current upgrade level. Robot and bonus
    /// names are first mapped to their upgrade names, and isGame is cleared for them. For example,
    /// ITEM_ROBOT_GUN becomes ITEM_UPDATE_ROBOTGUN, gets a _speed bar plus a _power bar, and leaves
    /// hideDellayTime untouched.
    /// </summary>
    private void AddVerticalProgress(string name)
    {
        bool isGame = true;

        if(  name != Config.ITEM_ROBOT_WOOD
          && name != Config.ITEM_ROBOT_METAL
          && name != Config.ITEM_ROBOT_ELECTRO
          && name != Config.ITEM_ROBOT_FREEZ
          && name != Config.ITEM_ROBOT_METEOR
          && name != Config.ITEM_ROBOT_GUN
          && name != Config.ITEM_ROBOT_PURPUR
          && name != Config.ITEM_UPDATE_HEALTH
          && name != Config.ITEM_UPDATE_PILESOS
          && name != Config.ITEM_UPDATE_GRANATA
          && name != Config.ITEM_UPDATE_DINAMITE
          && name != Config.ITEM_BONUS_GRENADE
          && name != Config.ITEM_BONUS_DINAMITE
          && name != Config.ITEM_UPDATE_ROBOTWOOD
          && name != Config.ITEM_UPDATE_ROBOTMETAL
          && name != Config.ITEM_UPDATE_ROBOTELECTRO
          && name != Config.ITEM_UPDATE_ROBOTFREEZ
          && name != Config.ITEM_UPDATE_ROBOTMETEOR
          && name != Config.ITEM_UPDATE_ROBOTGUN
          && name != Config.ITEM_UPDATE_ROBOTPURPLE)
        {
            // Names outside the list get no bars, and the counters are left unchanged.
            return;
        }

        if(  name == Config.ITEM_ROBOT_WOOD
          || name == Config.ITEM_ROBOT_METAL
          || name == Config.ITEM_ROBOT_ELECTRO
          || name == Config.ITEM_ROBOT_FREEZ
          || name == Config.ITEM_ROBOT_METEOR
          || name == Config.ITEM_ROBOT_GUN
          || name == Config.ITEM_ROBOT_PURPUR
          || name == Config.ITEM_BONUS_GRENADE
          || name == Config.ITEM_BONUS_DINAMITE)
        {
            if(name == Config.ITEM_ROBOT_WOOD)
            {
                name = Config.ITEM_UPDATE_ROBOTWOOD;
            }
            else if(name == Config.ITEM_ROBOT_METAL)
            {
              name = Config.ITEM_UPDATE_ROBOTMETAL;  
            }
            else if(name == Config.ITEM_ROBOT_ELECTRO)
            {
                name = Config.ITEM_UPDATE_ROBOTELECTRO;
            }
            else if(name == Config.ITEM_ROBOT_FREEZ)
            {
                name = Config.ITEM_UPDATE_ROBOTFREEZ;
            }
            else if(name == Config.ITEM_ROBOT_METEOR)
            {
                name = Config.ITEM_UPDATE_ROBOTMETEOR;
            }
            else if(name == Config.ITEM_ROBOT_GUN)
            {
                name = Config.ITEM_UPDATE_ROBOTGUN;
            }
            else if(name == Config.ITEM_ROBOT_PURPUR)
            {
                name = Config.ITEM_UPDATE_ROBOTPURPLE;
            }
            else if(name == Config.ITEM_BONUS_GRENADE)
            {
                name = Config.ITEM_UPDATE_GRANATA;
            }
            else if(name == Config.ITEM_BONUS_DINAMITE)
            {
                name = Config.ITEM_UPDATE_DINAMITE;
            }
            // With isGame false, the delay step at the end is skipped, so this call does not set
            // hideDellayTime.
            isGame = false;
        }

        // The first bar is created for every name that passes the filter. Its type comes from the
        // mapped name, and _speed is the default.
        progressGO1 = Instantiate(_prefab_progressExp) as GameObject;
        if(name == Config.ITEM_UPDATE_HEALTH)
        {
            progressGO1.GetComponent<verticalProgress>().SetProgressType(verticalProgress.PROGRESS_TYPE._health);
        }
        else if(name == Config.ITEM_UPDATE_PILESOS)
        {
            progressGO1.GetComponent<verticalProgress>().SetProgressType(verticalProgress.PROGRESS_TYPE._pilesos);
        }
        else if(name == Config.ITEM_UPDATE_GRANATA || name == Config.ITEM_UPDATE_DINAMITE)
        {
            progressGO1.GetComponent<verticalProgress>().SetProgressType(verticalProgress.PROGRESS_TYPE._demage);
        }
        else
        {
            progressGO1.GetComponent<verticalProgress>().SetProgressType(verticalProgress.PROGRESS_TYPE._speed);
        }

        // The wood and metal robots, health, pilesos, granata and dinamite get only the first bar.
        // Every other accepted name also gets a _power bar.
        if(  !(name == Config.ITEM_UPDATE_ROBOTWOOD
            || name == Config.ITEM_UPDATE_ROBOTMETAL
            || name == Config.ITEM_UPDATE_HEALTH
            || name == Config.ITEM_UPDATE_PILESOS
            || name == Config.ITEM_UPDATE_GRANATA
            || name == Config.ITEM_UPDATE_DINAMITE))
        {
            progressGO2 = Instantiate(_prefab_progressExp) as GameObject;
            progressGO2.GetComponent<verticalProgress>().SetProgressType(verticalProgress.PROGRESS_TYPE._power);
        }

        // The level is used directly as an index into both updateParam arrays, so it must be
        // within their range.
        int lvl = Config.GetLevelUpdate(name);

        UpdateItemProperty prop = GetPropertyUpdateByName(name);
        Debug.Log(lvl);

        // Without a matching property, the bars already created are neither parented nor filled.
        // They are still destroyed on hide because the fields still reference them.
        if(prop == null) return;

        if(progressGO1 != null)
        {
            progressGO1.transform.parent = gameObject.transform;
            // The bars sit at local x -260 and x -100, at z -2, in front of the panel.
            progressGO1.transform.localPosition = new Vector3(-260,0,-2);
            progressGO1.transform.localScale = new Vector3(1,1,1);
            progressGO1.GetComponent<verticalProgress>().SetEnableSegmentCount(prop.updateParam1[lvl], 8);
            // Example: with updateParam1 = {2,4,7} and lvl 1, the bar shows 4 segments and
            // updateCount1 = 7 - 4 = 3. At the last level the count keeps its previous value.
            if(lvl <  prop.updateParam1.Length-1) updateCount1 = prop.updateParam1[lvl+1] - prop.updateParam1[lvl];
        }

        if(progressGO2 != null)
        {
            progressGO2.transform.parent = gameObject.transform;
            progressGO2.transform.localPosition = new Vector3(-100,0,-2);
            progressGO2.transform.localScale = new Vector3(1,1,1);
            progressGO2.GetComponent<verticalProgress>().SetEnableSegmentCount(prop.updateParam2[lvl], 8);
            if(lvl <  prop.updateParam2.Length-1) updateCount2 = prop.updateParam2[lvl+1] - prop.updateParam2[lvl];
        }

        // The delay is the larger gain. For example, counts of 3 and 1 give hideDellayTime 3,
        // which OnButtonYes turns into a 3*0.25+0.2 = 0.95 s wait.
        if(isGame == true)
        {
            if(updateCount2 < updateCount1)hideDellayTime = updateCount1;
            else hideDellayTime = updateCount2;
        }
    }
				
	/// <summary>
	/// Keeps the active and disabled Yes sprites opposite. ShowMessageBox sets only
	/// buttonYesObject, so call this after showing.
	/// </summary>
	public void YesButtinActive(bool flag)
	{
        buttonYesObject.SetActive(flag);
        buttonYesDisable.SetActive(!flag);
	}

    /// <summary>
    /// val is the displayed price, itemName is both the icon sprite name and the message payload,
    /// and strName selects the progress bars. Init runs lazily here, so showing before Start still
    /// finds the children.
    /// </summary>
    public void ShowMessageBox(string stringCaption, string stringMessage,  int val, string itemName, byte mbtype, exAtlas atlas, string strName)
    {
        isMBShown = true;

        if(!isInit)
        {
            Init();
        }

        // The screen is dimmed before the layout is built.
        OnBlackPlaneIn();

        itemCost = val;
        // Text containing the "&Demage;" token is drawn at full scale at y -47. Any other text is
        // drawn at scale 0.44 at y 6.
        if(stringMessage.Contains("&Demage;") ==true)
        {
            textDescriptionObject.transform.localScale = new Vector3(1, 1, 1);
            textDescriptionObject.transform.localPosition = new Vector3(textDescriptionObject.transform.localPosition.x, -47, textDescriptionObject.transform.localPosition.z);
        }
        else
        {
            textDescriptionObject.transform.localScale = new Vector3(0.44f, 0.44f, 1);
            textDescriptionObject.transform.localPosition = new Vector3(textDescriptionObject.transform.localPosition.x, 6, textDescriptionObject.transform.localPosition.z);
        }
        sItemName = itemName;
        bMessageBoxType = mbtype;
        icoElementAtlas = atlas;

        MapString mapHeader;
        MapString mapSellBuy;
        MapString mapValue;
        MapString mapDescription;
        MapString mapInfo;
        MeshRenderer m_icoRenderer;
        MeshRenderer m_yesRenderer;
        MeshRenderer m_noRenderer;
        MeshRenderer m_okRenderer;

        mapHeader = textHeaderObject.GetComponent<MapString>();
        mapSellBuy = textSellBuyObject.GetComponent<MapString>();
        mapValue = textValueObject.GetComponent<MapString>();
        mapDescription = textDescriptionObject.GetComponent<MapString>();
        mapInfo = textInfoObject.GetComponent<MapString>();

        m_icoRenderer = icoObject.GetComponent<MeshRenderer>();
        m_yesRenderer = buttonYesObject.GetComponent<MeshRenderer>();
        m_noRenderer = buttonNoObject.GetComponent<MeshRenderer>();
        m_okRenderer = buttonOkObject.GetComponent<MeshRenderer>();


        // The background sprite is set first. The close sprite appears only for MESSAG_BOX_CLOSE.
        SetMessageBoxType();
        closeObject.SetActive(bMessageBoxType == ShopDefines.MESSAG_BOX_CLOSE);

        if(bMessageBoxType == ShopDefines.MESSAG_BOX_BUY||
            bMessageBoxType == ShopDefines.MESSAG_BOX_OPEN||
			bMessageBoxType == ShopDefines.MESSAG_BOX_SEL||
			bMessageBoxType == ShopDefines.MESSAG_BOX_GET||
			bMessageBoxType == ShopDefines.MESSAG_BOX_PUT||
            bMessageBoxType == ShopDefines.MESSAG_BOX_CLOSE ||
            bMessageBoxType == ShopDefines.MESSAG_BOX_FULLUPDATE  ||
            bMessageBoxType == ShopDefines.MESSAG_BOX_UPDATE)
        {
            // GET, PUT, CLOSE and FULLUPDATE hide the price. BUY, OPEN, SEL and UPDATE show it.
            if(bMessageBoxType == ShopDefines.MESSAG_BOX_GET||
			    bMessageBoxType == ShopDefines.MESSAG_BOX_PUT||
                bMessageBoxType == ShopDefines.MESSAG_BOX_CLOSE||
                bMessageBoxType == ShopDefines.MESSAG_BOX_CLOSE ||
                bMessageBoxType == ShopDefines.MESSAG_BOX_FULLUPDATE)
            {
                coinsBoxObject.SetActive(false);
                coinsObject.SetActive(false);
                textValueObject.SetActive(false);
            }
            else
            {
                coinsBoxObject.SetActive(true);
                coinsObject.SetActive(true);
                textValueObject.SetActive(true);
            }
            // CLOSE and FULLUPDATE leave only No, which matches the only button Update checks for
            // them.
            if(bMessageBoxType == ShopDefines.MESSAG_BOX_CLOSE  || bMessageBoxType == ShopDefines.MESSAG_BOX_FULLUPDATE)
            {
                 buttonYesObject.SetActive(false);

            }
            else {
                buttonYesObject.SetActive(true);
            }
            icoBoxObject.SetActive(true);

            textHeaderObject.SetActive(true);
            textDescriptionObject.SetActive(true);
            textSellBuyObject.SetActive(true);

            // No and OK are toggled through their renderers, not SetActive. Update decides which
            // of them respond by message type.
            m_noRenderer.enabled = true;
            m_okRenderer.enabled = false;

            textInfoObject.SetActive(false);

            mapValue.enabled = true;
            m_icoRenderer.enabled = true;

            exSprite exS=null;
            exS = icoObject.GetComponent<exSprite>();
            // If the icon has no exSprite, the method returns here. The panel has already been
            // dimmed and marked by isMBShown, but it does not slide in and isShow stays unchanged.
            if(exS==null)
            {
                return;
            }

            // The icon sprite is looked up by itemName in the atlas passed in.
            exS.SetSprite(icoElementAtlas, icoElementAtlas.GetIndexByName(itemName), false);
			mapHeader.text = stringCaption;
			mapDescription.text = string.Empty;
			mapDescription.text = stringMessage;
			mapValue.text = val.ToString();

            // Progress bars use strName, not itemName.
            AddVerticalProgress(strName);

            // The localized action label is chosen by type key.
            if(bMessageBoxType == ShopDefines.MESSAG_BOX_BUY)
            {
                mapSellBuy.text = Localization.GetText("SHOP_BUY");
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_OPEN)
            {
                mapSellBuy.text = Localization.GetText("SHOP_OPEN");
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_SEL)
            {
                mapSellBuy.text = Localization.GetText("SHOP_SELL");
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_GET)
            {
                mapSellBuy.text = Localization.GetText("SHOP_GET");
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_PUT)
            {
                mapSellBuy.text = Localization.GetText("SHOP_PUT");
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_CLOSE)
            {
                mapSellBuy.text = Localization.GetText("SHOP_CLOSED");
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_FULLUPDATE)
            {
                mapSellBuy.text = Localization.GetText("SHOP_FULL");
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_UPDATE)
            {
                mapSellBuy.text = Localization.GetText("SHOP_UPDATE");
            }
        }
        else if(bMessageBoxType == ShopDefines.MESSAG_BOX_INFO)
        {
            icoBoxObject.SetActive(false);
            coinsBoxObject.SetActive(false);
            coinsObject.SetActive(false);

			textHeaderObject.SetActive(false);
	        textDescriptionObject.SetActive(false);
	        textInfoObject.SetActive(true);

	        textValueObject.SetActive(false);
	        textSellBuyObject.SetActive(false);
	        buttonYesObject.SetActive(false);

	        m_noRenderer.enabled = false;
	        m_okRenderer.enabled = true;

			mapValue.enabled = false;
	        m_icoRenderer.enabled = false;

			mapInfo.text = stringMessage;
        }

        // The panel starts at world y 720 and slides over 0.5 s to local y 1. iTween then calls
        // ShowMessageBoxComplete on this object.
        gameObject.transform.position = new Vector3(0, 720, gameObject.transform.position.z);
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.5,"islocal", true, "y", 1.0,  "easetype", iTween.EaseType.easeOutBack, "oncomplete", "ShowMessageBoxComplete"));

        // Set now, not on completion, so clicks are handled during the slide-in.
        isShow = true;
    }

	/// <summary>
	/// Runs when the hide slide ends. For Yes with sendMessageGO set, SEL sends OnSellItem and
	/// BUY/OPEN send OnBuyItem, while other types send nothing. For Yes without sendMessageGO, the
	/// ShelfItems on parentGO gets BuyItem for BUY, UPDATE and OPEN, or SellItem, GetItem or
	/// PutItem. For No, only sendMessageGO is told, through OnMessageBoxHide.
	/// </summary>
	private void HideMessageBoxComplete() 
	{
        isShow = false;

        isMBShown = false;

        // The bars are destroyed before the result is dispatched, whichever button closed the box.
        if(progressGO1 != null)
        {
            Destroy(progressGO1);
        }

        if(progressGO2 != null)
        {
            Destroy(progressGO2);
        }

        if(isButtonYes)
        {
            if(sendMessageGO != null)
            {
                if(bMessageBoxType == ShopDefines.MESSAG_BOX_SEL)
                {
                    sendMessageGO.SendMessage("OnSellItem", sItemName, SendMessageOptions.DontRequireReceiver);
                }
                else if(bMessageBoxType == ShopDefines.MESSAG_BOX_BUY ||
                         bMessageBoxType == ShopDefines.MESSAG_BOX_OPEN)
                {
                    sendMessageGO.SendMessage("OnBuyItem", sItemName, SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                ShelfItems w = parentGO.GetComponent<ShelfItems>();
                if(bMessageBoxType == ShopDefines.MESSAG_BOX_BUY || bMessageBoxType == ShopDefines.MESSAG_BOX_UPDATE || bMessageBoxType == ShopDefines.MESSAG_BOX_OPEN)
                {
                    w.SendMessage("BuyItem", sItemName);
                }
                else if(bMessageBoxType == ShopDefines.MESSAG_BOX_SEL)
                {
                    w.SendMessage("SellItem", sItemName);
                }
                else if(bMessageBoxType == ShopDefines.MESSAG_BOX_GET)
                {
                    w.SendMessage("GetItem", sItemName);
                }
                else if(bMessageBoxType == ShopDefines.MESSAG_BOX_PUT)
                {
                    w.SendMessage("PutItem", sItemName);
                }
            }
        }
        else
        {
            if(sendMessageGO != null)
            {
                sendMessageGO.SendMessage("OnMessageBoxHide", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    /// <summary>
    /// Clears isButtonClick. After a previous hide, HideMessageBox ignores calls until this runs.
    /// </summary>
    private void ShowMessageBoxComplete()
    {
        isShow = true;
        isButtonClick = false;
        
    }

    /// <summary>
    /// False only on the not-enough-coins path, and then the dark plane stays. Each HideMessageBox
    /// resets it to true.
    /// </summary>
    private bool    isNeedDestroyPlane = true;

    private bool    isButtonClick;
    /// <summary>
    /// The isButtonClick guard lets a hide start only once per show. The plane fades unless
    /// suppressed. The panel then slides to local y -720 over 0.5 s and HideMessageBoxComplete
    /// follows.
    /// </summary>
    public void HideMessageBox()
    {
        if(isButtonClick)
            return;

        if(!isButtonYes)
        {
            isNeedDestroyPlane = true;
        }
        else
        {
            if(parentGO != null)
            {
                ShelfItems sf = parentGO.GetComponent<ShelfItems>();
            }
        }

        if(isNeedDestroyPlane)
        {
            OnBlackPlaneOut();
        }
        isNeedDestroyPlane = true;
        isButtonClick = true;


        iTween.MoveTo(gameObject, iTween.Hash("y", -720, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "islocal", true, "oncomplete", "HideMessageBoxComplete"));
    }

    /// <summary>
    /// Also the target of the delayed Invoke by name in OnButtonYes.
    /// </summary>
    private void OnHideMessageBox()
    {
        isButtonYes = true;
        HideMessageBox();
    }

    /// <summary>
    /// With a non-zero delay, the coin count is read from MainScript on the shop menu object,
    /// looked up first as the clone and then under its scene name.
    /// </summary>
    private void OnButtonYes()
    {
        if(hideDellayTime != 0)
        {
            GameObject obj = GameObject.Find("ShopMenu_prefab(Clone)");
            if(obj == null)
            {
                obj = GameObject.Find("ShopMenu_prefab");
            }
            MainScript scr = obj.transform.GetComponent<MainScript>();
            if(scr.GetCoinsCount() < itemCost)
            {
                // Too few coins still closes through the Yes path, keeps the dark plane, and
                // leaves the bars un-animated.
                isButtonYes = true;
                isNeedDestroyPlane = false;
                HideMessageBox();
                return;
            }

            if(progressGO1 != null)
            {
                progressGO1.GetComponent<verticalProgress>().IncreaseBySegment(updateCount1);
            }

            if(progressGO2 != null)
            {
                progressGO2.GetComponent<verticalProgress>().IncreaseBySegment(updateCount2);
            }

            // The bars grow by their gains, and the box closes after the delay. For example, a
            // delay of 3 gives 0.95 s.
            Invoke("OnHideMessageBox", hideDellayTime * 0.25f + 0.2f);
        }
        else
        {
            // Without a progress delay, the box closes at once as Yes.
            OnHideMessageBox();
        }
    }

    /// <summary>
    /// Also used for OK and for clicks outside the panel.
    /// </summary>
    private void OnButtonNo()
    {
        isButtonYes = false;
        HideMessageBox();
    }

    /// <summary>
    /// Set only when both the Yes and No buttons have an exSprite. Otherwise Init runs again on
    /// every ShowMessageBox.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// Finds the children by fixed names under this object's transform.
    /// </summary>
    private void Init()
    {
        sLanguageGame = Config.getCurrentLang();
        isShow = false;

        textSellBuyObject = gameObject.transform.FindChild("TextSellBuy_New").gameObject;
        textInfoObject = gameObject.transform.FindChild("TextInfo_New").gameObject;
        textHeaderObject = gameObject.transform.FindChild("TextHeader_New").gameObject;
        textDescriptionObject = gameObject.transform.FindChild("TextDescription_New").gameObject;
        textValueObject = gameObject.transform.FindChild("TextValue_New").gameObject;
        buttonYesObject = gameObject.transform.FindChild("SpriteButtonYes").gameObject;
		buttonYesDisable = gameObject.transform.FindChild("SpriteButtonYesDisable").gameObject;
        
        buttonNoObject = gameObject.transform.FindChild("SpriteButtonNo").gameObject;
        buttonOkObject = gameObject.transform.FindChild("SpriteButtonOk").gameObject;
        icoObject = gameObject.transform.FindChild("SpriteItemIco").gameObject;
        icoBoxObject = gameObject.transform.FindChild("SpriteIcoBox").gameObject;
        coinsBoxObject = gameObject.transform.FindChild("SpriteCostBox").gameObject;
        coinsObject = gameObject.transform.FindChild("SpriteCoins").gameObject;
        closeObject = gameObject.transform.FindChild("SpriteClose").gameObject;

        exSprite yesExSprite=null;
        exSprite noExSprite=null;

        yesExSprite = buttonYesObject.GetComponent<exSprite>();
        noExSprite = buttonNoObject.GetComponent<exSprite>();
        if(yesExSprite == null)
        {
            return;
        }
        if(noExSprite == null)
        {
            return;
        }

        string buttonNoString = "MessageBox_No";
        string buttonYesString = "MessageBox_Yes";

        isInit = true;
    }
    /// <summary>
    /// The plane is created only when the prefab is set and none exists yet. Its position is set
    /// while it has no parent, one unit behind the panel in z, and parenting to the main camera
    /// keeps that world position.
    /// </summary>
    private void OnBlackPlaneIn()
    {
        if(_prefab_blackPlaneObject !=null && plane == null)
		{
			plane = Instantiate(_prefab_blackPlaneObject) as GameObject;
			plane.transform.localPosition = new Vector3(0.0f, 0.0f, gameObject.transform.localPosition.z + 1);
			plane.transform.parent = Camera.main.transform;
            plane.GetComponent<DarkPlane>().FadeIn();
		}
    }
    /// <summary>
    /// The plane is faded but kept in the static, so the next OnBlackPlaneIn does not create
    /// another.
    /// </summary>
    private void OnBlackPlaneOut()
    {
        if(plane != null)
		{
			plane.GetComponent<DarkPlane>().FadeOut();
		}
    }
	// Use this for initialization
	void Start () 
	{
		// Start also initializes, so the children are found once the object is placed in the
		// scene.
		Init();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Clicks are handled only while isShow is true, which includes the slide-in and the
        // slide-out.
        if(!isShow) return;

        if(Input.GetMouseButtonDown(0))
        {
            Vector2 cursorScreenPos = Input.mousePosition;

            if(gameObject == null)
                return;
                
            // The mouse position is converted to world space at the panel's z.
            Vector3 tmpVector3 = Camera.main.ScreenToWorldPoint(new Vector3(cursorScreenPos.x, cursorScreenPos.y,  gameObject.GetComponent<Transform>().position.z));
            // Each rectangle is centered on the object's world position and sized by its
            // collider's local size, so collider offset and scale are not applied.
            Rect yesButtonRect = new Rect(buttonYesObject.GetComponent<Transform>().position.x - buttonYesObject.GetComponent<BoxCollider>().size.x/2,
                                          buttonYesObject.GetComponent<Transform>().position.y - buttonYesObject.GetComponent<BoxCollider>().size.y/2,
                                          buttonYesObject.GetComponent<BoxCollider>().size.x,
                                          buttonYesObject.GetComponent<BoxCollider>().size.y);
            Rect noButtonRect = new Rect(buttonNoObject.GetComponent<Transform>().position.x - buttonNoObject.GetComponent<BoxCollider>().size.x/2,
                                          buttonNoObject.GetComponent<Transform>().position.y - buttonNoObject.GetComponent<BoxCollider>().size.y/2,
                                          buttonNoObject.GetComponent<BoxCollider>().size.x,
                                          buttonNoObject.GetComponent<BoxCollider>().size.y);
                                          
            Rect okButtonRect = new Rect(buttonOkObject.GetComponent<Transform>().position.x - buttonOkObject.GetComponent<BoxCollider>().size.x/2,
                                          buttonOkObject.GetComponent<Transform>().position.y - buttonOkObject.GetComponent<BoxCollider>().size.y/2,
                                          buttonOkObject.GetComponent<BoxCollider>().size.x,
                                          buttonOkObject.GetComponent<BoxCollider>().size.y);

            Rect mbRect = new Rect(gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x/2,
                                          gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y/2,
                                          gameObject.GetComponent<BoxCollider>().size.x,
                                          gameObject.GetComponent<BoxCollider>().size.y);
            // A click outside the panel closes it as No for every type, including info.
            if(!mbRect.Contains(tmpVector3))
            {
                OnButtonNo();
                return;
            }

            // For the action types, Yes counts only while its object is active. CLOSE and
            // FULLUPDATE fall through to the last branch.
            if(bMessageBoxType == ShopDefines.MESSAG_BOX_BUY||
                bMessageBoxType == ShopDefines.MESSAG_BOX_OPEN||
			    bMessageBoxType == ShopDefines.MESSAG_BOX_SEL||
			    bMessageBoxType == ShopDefines.MESSAG_BOX_GET||
			    bMessageBoxType == ShopDefines.MESSAG_BOX_PUT||
                bMessageBoxType == ShopDefines.MESSAG_BOX_UPDATE ||
                bMessageBoxType == ShopDefines.MESSAG_BOX_UPDATE )
            {
                if(yesButtonRect.Contains(tmpVector3) && buttonYesObject.activeSelf)
                {
                    OnButtonYes();
                    return;
                }
                else if(noButtonRect.Contains(tmpVector3))
                {
                    OnButtonNo();
                    return;
                }
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_INFO)
            {
                // On the info box, OK closes it as No.
                if(okButtonRect.Contains(tmpVector3))
                {
                    OnButtonNo();
                    return;
                }
            }
            else if(bMessageBoxType == ShopDefines.MESSAG_BOX_CLOSE ||
            bMessageBoxType == ShopDefines.MESSAG_BOX_FULLUPDATE)
            {
                // CLOSE and FULLUPDATE respond only to No.
                if(noButtonRect.Contains(tmpVector3))
                {
                    OnButtonNo();
                    return;
                }
            }


            
        }
	}
}
