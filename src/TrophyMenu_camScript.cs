/*
 * Runs the trophy screen. Start slides the back button in, loads the saved coin total into the
 * label and fills each trophy's stored count. A mouse release over a trophy then opens one message
 * box for that trophy, with this object set as the box's message target. OnSellItem takes one
 * batch of countMax from the matching trophy, adds its iVal to the saved coin total and removes
 * the batch from bonus storage. OnSellItem and OnMessageBoxHide both destroy the open box, and
 * while a box exists Update ignores all input.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class TrophyMenu_camScript : MonoBehaviour
{
    
    /// <summary>
    /// Copied once per trophy click in Update; the copy lives in _messageBoxGO until
    /// OnMessageBoxHide or OnSellItem destroys it.
    /// </summary>
    public GameObject _prefab_MessageBox;
    /// <summary>
    /// Each entry pairs a button object with its counts. Update hit-tests entries in list order and
    /// opens a box for the first hit, and OnSellItem acts on the first entry whose picName matches.
    /// </summary>
    public List<TropphyMenu_itemDescription> buttonsList;
    
    private GameObject _buttonBackGO = null;
    /// <summary>
    /// While this is non-null Update returns at once. GameObject.Destroy takes effect at the end of
    /// the frame, and after that Unity's null comparison reports the field as null, so clicks work
    /// again.
    /// </summary>
    private GameObject _messageBoxGO = null;
    
    /// <summary>
    /// Moves the back button 149.8 units down at once, then tweens it back up to the saved y over
    /// 1.25 s after a 0.2 s delay with an elastic overshoot. For example, from y 300 it jumps to
    /// 150.2 and springs back to 300.
    /// </summary>
    void ShowButtons() {
        float y_orign;
        
        y_orign = _buttonBackGO.transform.position.y;
        _buttonBackGO.transform.position = new Vector3(_buttonBackGO.transform.position.x, _buttonBackGO.transform.position.y - 149.8f, _buttonBackGO.transform.position.z);
        
        iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 1.25f, "delay", 0.2f, "islocal", true, "x", _buttonBackGO.transform.position.x, "y", y_orign , "EaseType", "easeOutElastic" ));
    }
    
    /// <summary>
    /// Tweens the back button 149.8 units below its current y over 0.4 s, with an ease that pulls
    /// back before it moves.
    /// </summary>
    public void HideButtons() {
        iTween.MoveTo(_buttonBackGO, iTween.Hash("time", 0.4f, "delay", 0.0f, "islocal", true, "x", _buttonBackGO.transform.position.x, "y", _buttonBackGO.transform.position.y - 149.8f, "EaseType", "easeInBack" ));
    }
    
    /// <summary>
    /// Label for iCCount; ChangeCoinsCountBy rewrites it on every change.
    /// </summary>
    public MapString coinsCount;
    /// <summary>
    /// Starts at 0, so Start's first ChangeCoinsCountBy call makes it equal to the saved total.
    /// </summary>
    int iCCount = 0;
    /// <summary>
    /// The saved total changes only when isSave is true. The startup call in Start passes false,
    /// so loading the saved total never writes it back.
    /// </summary>
    void ChangeCoinsCountBy(int val, bool isSave = false, bool isAnim = false) {
        iCCount += val;
        coinsCount.text = iCCount.ToString();
        
        // OnSellItem passes isAnim true and Start does not, so only a sale makes the label blink.
        if (isAnim) coinsCount.Blink();
        
        if (isSave) Config.setFullCoinsCount(iCCount);
    }
    
    /// <summary>
    /// The four ducks are found by name, the other trophies by the picName that OnSellItem matches;
    /// any other entry keeps its current count, 0 by default.
    /// </summary>
    void LoadSettings() {
        for (int i = 0; i < buttonsList.Count; i++) {
           TropphyMenu_itemDescription v = buttonsList[i];
            
            if (v.name == "Buttons_WhiteDuck") v.iCurrentCount = Config.GetBonusCountInStorage(BonusType.bonus_nackedWhite);
            else if (v.name == "Buttons_BlackDuck") v.iCurrentCount = Config.GetBonusCountInStorage(BonusType.bonus_nackedBlack);
            else if (v.name == "Buttons_HalfPluckedDuck") v.iCurrentCount = Config.GetBonusCountInStorage(BonusType.bonus_nackedHalfBald);
            else if (v.name == "Buttons_PluckedDuck") v.iCurrentCount = Config.GetBonusCountInStorage(BonusType.bonus_nackedBald);
            else if (v.picName == "TrophyMenu_Fish") v.iCurrentCount = Config.GetBonusCountInStorage(BonusType.bonus_fish);
            else if (v.picName == "TrophyMenu_Tomato") v.iCurrentCount = Config.GetBonusCountInStorage(BonusType.bonus_tomato);
            else if (v.picName == "TrophyMenu_Honey") v.iCurrentCount = Config.GetBonusCountInStorage(BonusType.bonus_honeyPot);
            else if (v.picName == "TrophyMenu_Bug") v.iCurrentCount = Config.GetBonusCountInStorage(BonusType.bonus_postmanBag);
            
            // UpText_New shows the current count and DownText_New shows countMax, the batch size
            // needed to sell. For example, an entry holding 37 with the default countMax shows 37
            // and 100.
            buttonsList[i].buttonGO.transform.FindChild("UpText_New").GetComponent<MapString>().text = v.iCurrentCount.ToString();
            buttonsList[i].buttonGO.transform.FindChild("DownText_New").GetComponent<MapString>().text = v.countMax.ToString();
        }
    }
    
    /// <summary>
    /// Read once in Start. Update uses the Russian header only when this equals "ru" and the
    /// English header otherwise.
    /// </summary>
    string sLanguageGame;
    
	/// <summary>
	/// Order matters: ShowButtons needs _buttonBackGO found first, and the counts filled by
	/// LoadSettings are what Update compares against countMax.
	/// </summary>
	void Start () {
        sLanguageGame = Config.getCurrentLang();
        
        ChangeCoinsCountBy(Config.getFullCoinsCount());
        
        _buttonBackGO = gameObject.transform.FindChild("buttonBack").gameObject;
        
        
        ShowButtons();
        LoadSettings();
	}
    
    public void OnMessageBoxHide() {
        if (_messageBoxGO != null) GameObject.Destroy(_messageBoxGO);
    }
    
    /// <summary>
    /// Takes a picName. The open box is closed first, then the first matching entry loses countMax,
    /// the label is updated and blinks, and iVal is added to the coin total, which is saved. With
    /// no match only the box is closed. Example: 130 honey with countMax 100 and iVal 50 leaves 30
    /// and adds 50 coins.
    /// </summary>
    public void OnSellItem(string itemname) {
        if (_messageBoxGO != null) GameObject.Destroy(_messageBoxGO);
        
        foreach (var v in buttonsList) {
            if (v.picName == itemname) {
                MapString _upText = v.buttonGO.transform.FindChild("UpText_New").GetComponent<MapString>();
                
                v.iCurrentCount -= v.countMax;
                _upText.text = v.iCurrentCount.ToString();
                
                ChangeCoinsCountBy(v.iVal, true, true);
                
                _upText.Blink();
                // Starts at bonus_none, so a picName outside the eight listed below still reaches
                // RemoveBonusFromStorage with bonus_none.
                BonusType _type = BonusType.bonus_none;
                // Ducks are matched here by picName, but LoadSettings matches them by entry name,
                // so both fields of a duck entry have to agree with these strings.
                if (itemname == "TrophyMenu_DuckWhite") _type = BonusType.bonus_nackedWhite;
                else if (itemname == "TrophyMenu_DuckBlack") _type = BonusType.bonus_nackedBlack;
                else if (itemname == "TrophyMenu_DuckHalfPlucked") _type = BonusType.bonus_nackedHalfBald;
                else if (itemname == "TrophyMenu_DuckPlucked") _type = BonusType.bonus_nackedBald;
                else if (itemname == "TrophyMenu_Fish") _type = BonusType.bonus_fish;
                else if (itemname == "TrophyMenu_Tomato") _type = BonusType.bonus_tomato;
                else if (itemname == "TrophyMenu_Honey") _type = BonusType.bonus_honeyPot;
                else if (itemname == "TrophyMenu_Bug") _type = BonusType.bonus_postmanBag;
                
                Config.RemoveBonusFromStorage(_type, v.countMax);
                
                // Only the first entry with this picName is sold.
                break;
            }
        }
    }
	
	/// <summary>
	/// On a mouse release, the pointer is tested against each trophy's rectangle. That rectangle is
	/// the BoxCollider's size, centred on the button's world position; the collider centre and the
	/// object scale are not applied.
	/// </summary>
	void Update ()
    {
        if (_messageBoxGO != null) return;
        
        var mousePos2D = Input.mousePosition;
        // The z passed is this object's z, which ScreenToWorldPoint treats as the distance from
        // the camera; Rect.Contains below uses only x and y.
        var mousePos3D = Camera.main.ScreenToWorldPoint(new Vector3(mousePos2D.x, mousePos2D.y, gameObject.GetComponent<Transform>().position.z));
        
        if (Input.GetMouseButtonUp(0)) {
            for (int i = 0; i < buttonsList.Count; i++)  {
                var b = buttonsList[i].buttonGO.GetComponent<BoxCollider>();
                
                Rect v = new Rect(
                                      buttonsList[i].buttonGO.transform.position.x - b.size.x / 2,
                                      buttonsList[i].buttonGO.transform.position.y -b.size.y / 2,
                                      b.size.x,
                                      b.size.y
                                );
                
                if (v.Contains(mousePos3D))  {
                    
                    
                    // The box sends its messages to this object. It keeps the prefab's x and y and
                    // sits 3 units past the camera's z.
                    _messageBoxGO = (GameObject.Instantiate(_prefab_MessageBox) as GameObject);
                    _messageBoxGO.GetComponent<MessageBox>().SetSendMessageGO(gameObject);
                    _messageBoxGO.transform.position = new Vector3(_messageBoxGO.transform.position.x,
                                                                   _messageBoxGO.transform.position.y,
                                                                   Camera.main.transform.position.z + 3.0f);
                    
                    string sText;
                    string sCaption;
                    
                    bool bType = false;
                    // Selling is offered only when the count reaches countMax. For example, 120 of
                    // 100 gives the sell text, while 40 of 100 gives the need text with 60.
                    if (buttonsList[i].iCurrentCount >= buttonsList[i].countMax)  {
                        bType = true;
                    }
                    sText = Localization.GetText("TROFEY_YOU_HAVE") + buttonsList[i].iCurrentCount + "\n";
                    
                    if (bType)  {
                        sText += Localization.GetText("TROFEY_SELL");
                    }  else {
                        sText += Localization.GetText("TROFEY_NEED") + (buttonsList[i].countMax - buttonsList[i].iCurrentCount).ToString();
                    }
                    
                    sCaption = sLanguageGame == "ru" ? buttonsList[i].itemHeaderTextRu : buttonsList[i].itemHeaderTextEn;
                    _messageBoxGO.GetComponent<MessageBox>().ShowMessageBox(sCaption,
                                                                            sText, 
                                                                            buttonsList[i].iVal,
                                                                            buttonsList[i].picName,
                                                                            ShopDefines.MESSAG_BOX_SEL,
                                                                            buttonsList[i].picAtlas,
                                                                            buttonsList[i].picName);
                    // The yes button is enabled only for a full batch.
                    _messageBoxGO.GetComponent<MessageBox>().YesButtinActive(bType);
                    break;
                }
            }
        }
	}
}
