/*
 * Fills the briefing screen for the current level when it starts. It shows the level's high score,
 * the localized level caption and the level number sprite. For each subquest slot it sets the
 * mission text from the XML description, the photo sprite from that level's quest atlas, and an
 * active or inactive star. It loads textures through Resources.Load by atlas name and assigns them
 * to the sprite materials. The three buttons are found in Start, so ShowButtons and HideButtons
 * work only after Start has run.
 */
using UnityEngine;

public class briefingmenu_camscript : MonoBehaviour
{
	public GameObject   goHightscoreValue;
	public GameObject[] goButtons;
	
	public GameObject[] goSubquestPhoto;
	public GameObject[] goSubquestMission;
	public GameObject[] goSubquestStar;
	public GameObject[] goSubquestPaper;
	
	public GameObject[] goLevelNumber;

	public exAtlas[] exQuestAtlas;
	public exAtlas[] exLanguagesAtlas;
	
	public TextAsset[]xmlLocationDescription;
	
	private GameObject _buttonBackGO;
	private GameObject _buttonShopGO;
	private GameObject _buttonForwardGO;
    /// <summary>
    /// Records each button's current y as its rest height and drops the button 149.8 units at once.
    /// It then tweens the button back to the recorded y over 1.25 s, after a 0.2 s delay, with an
    /// elastic overshoot. For example, a button at y = -200 jumps to -349.8 and springs back to
    /// -200. The x target is the button's current x, so only the height animates.
    /// </summary>
    private void ShowButtons()
    {
        float defPosY0 = _buttonBackGO.transform.position.y;
        float defPosY1 = _buttonShopGO.transform.position.y;
        float defPosY2 = _buttonForwardGO.transform.position.y;
 
        _buttonBackGO.transform.position = new Vector3(
            _buttonBackGO.transform.position.x,
            _buttonBackGO.transform.position.y - 149.8f, 
            _buttonBackGO.transform.position.z);
 
		_buttonShopGO.transform.position = new Vector3(
			_buttonShopGO.transform.position.x, 
			_buttonShopGO.transform.position.y - 149.8f, 
			_buttonShopGO.transform.position.z);
 
		_buttonForwardGO.transform.position = new Vector3(
			_buttonForwardGO.transform.position.x, 
			_buttonForwardGO.transform.position.y - 149.8f, 
			_buttonForwardGO.transform.position.z);
			
        iTween.MoveTo(_buttonBackGO, iTween.Hash(
                    "time", 1.25f,
                    "delay", 0.2f,
                    "islocal", true, 
                    "x", 
                    _buttonBackGO.transform.position.x, 
                    "y", 
                    defPosY0, 
                    "EaseType", 
                    "easeOutElastic"));
					
		iTween.MoveTo(_buttonShopGO, iTween.Hash(
                    "time", 1.25f,
                    "delay", 0.2f,					           
                    "islocal", true, 
                    "x", 
                    _buttonShopGO.transform.position.x, 
                    "y", 
                    defPosY1, 
                    "EaseType", 
                    "easeOutElastic"));
					
		iTween.MoveTo(_buttonForwardGO, iTween.Hash(
                    "time", 1.25f,
                    "delay", 0.2f,
                    "islocal", true, 
                    "x", 
                    _buttonForwardGO.transform.position.x, 
                    "y", 
                    defPosY2, 
                    "EaseType", 
                    "easeOutElastic"));					
    }
    /// <summary>
    /// Tweens each button 149.8 units below wherever it is at the moment of the call, over 0.4 s.
    /// The easeInBack curve pulls it slightly up before it drops. The target comes from the current
    /// position, so a call made while ShowButtons is still animating lands relative to that
    /// mid-animation height.
    /// </summary>
    public void HideButtons()
    {
        iTween.MoveTo(_buttonBackGO, iTween.Hash(
                "time", 0.4f,
                "delay", 0f,
                "islocal", true, 
                "x", _buttonBackGO.transform.position.x, 
                "y", _buttonBackGO.transform.position.y - 149.8f,
                "EaseType", "easeInBack"));
				
		iTween.MoveTo(_buttonShopGO, iTween.Hash(
                "time", 0.4f,
                "delay", 0f,			           
                "islocal", true, 
                "x", _buttonShopGO.transform.position.x, 
                "y", _buttonShopGO.transform.position.y - 149.8f,
                "EaseType", "easeInBack"));
				
		iTween.MoveTo(_buttonForwardGO, iTween.Hash(
                "time", 0.4f,
                "delay", 0f,
                "islocal", true, 
                "x", _buttonForwardGO.transform.position.x, 
                "y", _buttonForwardGO.transform.position.y - 149.8f,
                "EaseType", "easeInBack"));
    }
	
	void Start ()
	{	
		// Falls back to a scene object found by name when no object was assigned in the inspector.
		if(goHightscoreValue == null)
		{
			goHightscoreValue = GameObject.Find("hight-score_value");
		}
		
		int I_NOW_LEVEL   = Config.getCurrenLevel();
		int I_NOW_QUEST   = Config.getCurrentLocation();
		string s_language = Config.getCurrentLang();
		// Mathf.Max clamps a negative stored score to zero, so a level with no score shows "0".
		goHightscoreValue.GetComponent<TextMesh>().text = Mathf.Max(0, Config.getLevelHightScore(I_NOW_LEVEL)).ToString();
		
		// These children are looked up on this object's own transform. They must exist, because
		// .gameObject is read straight from the lookup result.
		_buttonBackGO = gameObject.transform.FindChild("button_back").gameObject;
		_buttonShopGO = gameObject.transform.FindChild("button_shop").gameObject;
		_buttonForwardGO = gameObject.transform.FindChild("button_forward").gameObject;
		
		
		exAtlas hr = null;
		// The first language atlas supplies the localized caption sprites.
		hr = exLanguagesAtlas[0];
		
		
		#region - Level Text -
		exSprite lev_text = gameObject.transform.FindChild("level_text").gameObject.GetComponent<exSprite>();
		// The sprite name ends in the current language code, so each supported language needs a
		// matching sprite in this atlas.
		lev_text.SetSprite(hr, hr.GetIndexByName("BriefingMenu_LevelText_" + s_language), false);
		#endregion
			
		int iLocationLevel = I_NOW_LEVEL;
		
		#region - Level Number -
		exSprite lev_num = gameObject.transform.FindChild("level_number").GetComponent<exSprite>();
		// The {0:00} format pads to two digits, so level 7 looks up "BriefingMenu_07Text".
		lev_num.SetSprite(lev_num.atlas, lev_num.atlas.GetIndexByName(string.Format("BriefingMenu_{0:00}Text", iLocationLevel)), false);
		#endregion
		
		// The quest atlas array is indexed by level minus one, so level 1 uses element 0. Each
		// texture is loaded from Resources under its atlas's name.
		Texture2D result2 = Resources.Load((exQuestAtlas[iLocationLevel-1]).name) as Texture2D;
		Texture2D result = Resources.Load((lev_num.atlas).name) as Texture2D;
		Texture2D result3 = Resources.Load((hr).name) as Texture2D;
		lev_num.renderer.material.mainTexture = result;
		lev_text.renderer.material.mainTexture = result3;
		
		print("iCurLocation" + I_NOW_QUEST);
		// The returned array is read by subquest slot index, so it needs at least as many entries
		// as the visible slots.
		string[] questDescription = Config.LoadQestsDescription(xmlLocationDescription[0], s_language, iLocationLevel);
		
		if(exQuestAtlas != null)
		{
            for (int i = 0; i < Config.MAN_SUBQUEST_COUNT; i++)
			{
                // Levels 5, 10 and 15 show only the first slot; slots after it are hidden and
                // skipped. In that case slot 0 keeps whatever renderer state it already had.
                if (iLocationLevel == 5 || iLocationLevel == 10 || iLocationLevel == 15) 
				{
					if(i > 0)
					{
						goSubquestPhoto[i].transform.renderer.enabled		= false;
						goSubquestStar[i].transform.renderer.enabled		= false;
						goSubquestMission[i].transform.renderer.enabled     = false;
						goSubquestPaper[i].transform.renderer.enabled       = false;												
						continue;
					}
				}
				else
				{
					goSubquestPhoto[i].transform.renderer.enabled		= true;
					goSubquestStar[i].transform.renderer.enabled		= true;
					goSubquestMission[i].transform.renderer.enabled     = true;
					goSubquestPaper[i].transform.renderer.enabled       = true;	
				}
				
				
				// Subquest status ids are 1-based, so slot i asks for status i + 1.
				bool starActive 					= Config.getLevelSubQuestStatus(i + 1);
				
				exSprite star = goSubquestStar[i].GetComponent<exSprite>();
				exSprite photo = goSubquestPhoto[i].GetComponent<exSprite>();
				TextMesh mission = goSubquestMission[i].GetComponent<TextMesh>();
				
				mission.text = questDescription[i];
				
				//Set Photo 			
				if(goSubquestPhoto != null)
				{
					// For example, location 2, level 3, slot 0 looks up
					// "QuestPhoto_Location_02_Level_03_Photo_01Color" in that level's quest atlas.
					photo.SetSprite(exQuestAtlas[iLocationLevel-1], exQuestAtlas[iLocationLevel-1].GetIndexByName(string.Format("QuestPhoto_Location_{0:00}_Level_{1:00}_Photo_{2:00}Color", I_NOW_QUEST, iLocationLevel, i+1)), false);
				}
				
				//Set Texture to Photo
				photo.renderer.material.mainTexture =  result2;
				
				//Set Texture to Star
				star.renderer.material.mainTexture =  result;
				
				//Set Texture to Paper
				goSubquestPaper[i].GetComponent<exSprite>().renderer.material.mainTexture =  result;
				
				
				//Star statys
				if(starActive)
				{
					if(goSubquestStar != null)
					{
						star.SetSprite(star.atlas, star.atlas.GetIndexByName("BriefingMenu_StarActive"), false);
					}
				}
				else
				{
					if(goSubquestStar != null)
					{
						star.SetSprite(star.atlas, star.atlas.GetIndexByName("BriefingMenu_StarNotActive"), false);
					}
				}				
				
				// The photo scale is set to fixed values here, whatever the prefab's own scale is.
				photo.transform.localScale = new Vector3(0.88f, 0.78f, 0.78f);				
			}
		}
		
		ShowButtons();
	}
	
	void Update ()
	{
		;
	}
	
	private void ButtonPlayAction()
	{
	}
	
	private void ButtonShopAction()
	{
	}
	
	private void ButtonBackAction()
	{
	}	
}
