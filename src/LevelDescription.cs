/*
 * Builds the level briefing pop-up. On start it slides the panel in, fills the quest lines with
 * wrapped localized text and gold stars for finished quests, shows the best score, picks location
 * photos from an atlas, and reads coin awards from an XML asset. A grand-award block then shows
 * one of three layouts, chosen by whether any quest and the fourth quest are done. Next slides the
 * panel out, starts a black fade and, after a delay, either plays a level video or calls the base
 * Next at once; the video player's hide callback finishes the step. A per-instance tap flag
 * accepts the first button press and ignores later ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class LevelDescription : PopUp
{
	#region Add prefabs from bonus-level-1
	public GameObject levelTextNum;
	public GameObject [] text;
	/// <summary>
	/// Indexes 0 to 2 are filled from the coins_count attributes of the quest_1 to quest_3 XML
	/// nodes.
	/// </summary>
	public exSpriteFont[] awardsTextQuest;//three strings

	public GameObject [] dialogPhotos; //four photos elements
	
	public GameObject levelString;
	public GameObject badge;
	
	public GameObject [] star;
	
	public GameObject scoreContainer;
	public exSpriteFont pointsString;
	
	public GameObject descriptionContainer;
	exClipping childClip;
	public exAtlas[] LocationsAtlases;

	public GameObject coinsCounter;
	public TextAsset xmlLevelAwards_description;
	#region New awards
	public GameObject grandHead;
	public GameObject grandBag;
	public GameObject grandBg;
	public exSpriteFont grandQuestText1;
	public exSpriteFont grandQuestText2;
	public exSpriteFont grandQuestText3;
	public exSpriteFont grandQuestText4;

	#endregion
	#endregion

	#region Add from InGame
	public exSpriteFont text_test;
	public GameObject _prefab_VideoPlayer;
	/// <summary>
	/// Static, so the caption setter and the in-game subclass read the current level without a
	/// reference. _levelNumber reads and writes this same value, so every instance shares it.
	/// </summary>
	public static int levelNumber = 13;
	public int _levelNumber {
		get{return levelNumber;}
		set{levelNumber = value;}
	}
	#endregion
	/// <summary>
	/// True as soon as any slot holds something other than ITEM_SLOT_EMPTY; false when every slot
	/// is empty or there are no slots.
	/// </summary>
	private bool IsWeaponHave()
	{
		for(int i = 0; i < Config.GetWeaponSlotsCount(); i++)
		{
			string str = Config.GetWeaponInSlot(i);
			if(str != Config.ITEM_SLOT_EMPTY)
			{
				return true;
			}			
		}
		return false;
	}

	public void SetPhoto(int photoNumber, Texture2D texture)
	{
	}
	/// <summary>
	/// The in-game subclass clears this so no video lookup is made.
	/// </summary>
	protected bool isNeedPlayVideo = true;
	/// <summary>
	/// With no player prefab, the level's single video goes straight through VideoController. With
	/// a prefab, a non-empty URL spawns a player and returns true, and an empty URL returns false.
	/// </summary>
	private bool PlayVideo()
	{
		if(isNeedPlayVideo == false)
			return false;
		string strVideoUrl = string.Empty;
		bool videoWasShowed = false;
		if(_prefab_VideoPlayer ==null)
		{ //old variant. One video on level
			videoWasShowed = VideoController.PlayVideoByLevel(levelNumber); 
			if(videoWasShowed) {
				return false; // if video was showed
			}
		} else { // new variant: many videos by quest
			strVideoUrl = VideoController.PlayVideoByLevelUrl(levelNumber);
			if(strVideoUrl != string.Empty) {
				videoWasShowed = true;
			}
		}
		// Both variants reach this with an empty URL, and then no player is spawned.
		if(strVideoUrl == string.Empty) {
			return videoWasShowed; // if video was showed
		}
		GameObject obj = Instantiate(_prefab_VideoPlayer) as GameObject;	
		// When the player hides, OnNextButtonClickedAction continues to the base Next.
		obj.GetComponent<VideoPlayer_Controller>().actionOnHideComplete = OnNextButtonClickedAction;
		obj.GetComponent<VideoPlayer_Controller>().PlayVideoByName(strVideoUrl);
		
		return videoWasShowed;
	}

	protected override void Awake () {
		base.Awake();
		// Set in Awake so the level is in place before Start builds the panel from it.
		levelNumber = Config.getCurrenLevel();
	}	
	// Use this for initialization
	protected override void Start ()
	{		
		base.Start ();

		// Starts 720 units above and eases down to y 0 in half a second. ignoreTimescale lets the
		// tween run while the game's time scale is zero.
		gameObject.transform.localPosition = new Vector3(0, 720, 40);
		iTween.MoveTo(this.gameObject, iTween.Hash("y", 0, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "islocal", true, "ignoretimescale", ignoreTimescale));

		bool isSubQuestCloseAtLeast1 = false;

        // i counts from 1 because quest status and localization keys number quests from 1, while
        // star uses i-1; star needs as many entries as text. Example: on level 13, quest 2 uses
        // the key QUEST_DISCRIPTION + "13_2".
        int i = 1;
        foreach (GameObject txt in this.text)
        {
            bool subQuestStatus = Config.getLevelSubQuestStatus(i, levelNumber);
            if (subQuestStatus)
            {
                isSubQuestCloseAtLeast1 = true;
				star[i-1].transform.FindChild("StarGold").gameObject.SetActive(true);
            }
            string setString = Localization.GetText(Localization.QUEST_DISCRIPTION + levelNumber + "_" + i.ToString());
            SetDescription(setString, txt.GetComponent<exSpriteFont>(), this.text_test, -1, 360.0f);
            i++;
        }
		
		// A best score of 0 hides the number, its backing and its caption, which are found by
		// child name under the label's parent.
		pointsString.text = Config.getLevelHightScore2(levelNumber).ToString();
		if(pointsString.text == "0"){
			pointsString.gameObject.SetActive(false);
			pointsString.gameObject.transform.parent.transform.FindChild("back_for_numbers").gameObject.SetActive(false);
			pointsString.gameObject.transform.parent.transform.FindChild("text").gameObject.SetActive(false);	
		}

		// k numbers the photos from 1. j stays 0, so every photo is looked up in the first atlas.
		// Example: on level 7 the second photo looks for "Level-07.2". A name that is not found
		// gives -1 and hides that photo. Elements without an exSprite are skipped, but k still
		// advances.
		int k = 1;
		int j = 0;
		foreach(GameObject photo in dialogPhotos)
		{
			exSprite s = photo.GetComponent<exSprite>();
			if(s != null)
			{	
				int indexSpriteByName = LocationsAtlases[j].GetIndexByName("Level-"+ string.Format("{0:00}",levelNumber) +"." + k.ToString());
				if(indexSpriteByName != -1)
				{
					s.SetSprite(LocationsAtlases[j],indexSpriteByName);
				}
				else
				{
					s.gameObject.SetActive(false);
				}
			}
			k++;
		}

		// The asset must hold a Level node whose num equals the level, with quest_1 to quest_3
		// children that each carry coins_count. Only the first match is used.
		XmlDocument document = new XmlDocument();
		document.LoadXml(xmlLevelAwards_description.text);
		string path = string.Format("/Levels/Level[@num='{0:0}']", levelNumber);
		XmlNodeList nodeList = document.SelectNodes(path);
		
		awardsTextQuest[0].text = nodeList[0].SelectSingleNode("quest_1").Attributes["coins_count"].Value;
		awardsTextQuest[1].text = nodeList[0].SelectSingleNode("quest_2").Attributes["coins_count"].Value;
		awardsTextQuest[2].text = nodeList[0].SelectSingleNode("quest_3").Attributes["coins_count"].Value;
		// Three layouts: no quest done shows a single prompt; quest 4 done shows one message on a
		// green plate; otherwise the score target and its coin reward are shown.
		if(isSubQuestCloseAtLeast1)
		{//player close at lease one quest
			//point again subquest
			if(Config.getLevelSubQuestStatus(4, levelNumber))
			{//play closed again quest
				grandHead.SetActive(false);
           		grandBag.SetActive(false);
 				grandQuestText2.gameObject.SetActive(false);
 				grandQuestText3.gameObject.SetActive(false);
 				grandQuestText4.gameObject.SetActive(false);
				grandQuestText1.gameObject.transform.localPosition = new Vector3(grandQuestText1.gameObject.transform.localPosition.x, 4, grandQuestText1.gameObject.transform.localPosition.z);
				grandQuestText1.text = Localization.GetText("LEVEL_SCORE_AWARDS_03");
				var spr = grandBg.GetComponent<exSprite>();
				spr.SetSprite(spr.atlas, spr.atlas.GetIndexByName("PopUp_Plashka_green"));
				grandQuestText1.text = Localization.GetText("LEVEL_SCORE_AWARDS_03");
			}
			else
			{		
				// Both stay 0 if quest_score or its attributes are missing or not numbers. The
				// error is logged and the labels are still filled.
				int points = 0;
				int newPoints = 0;
				try
				{
                    points = Convert.ToInt32(nodeList[0].SelectSingleNode("quest_score").Attributes["score_count"].Value);
					newPoints = Convert.ToInt32(nodeList[0].SelectSingleNode("quest_score").Attributes["coins_count"].Value);
				} 
				catch(Exception ex) {
					Debug.LogError("!!!!"+ ex.Message);
				}
				grandQuestText1.text = Localization.GetText("LEVEL_SCORE_AWARDS_01");
				// Each Commit runs before boundingRect is read below, so the widths match the new
				// text.
				grandQuestText1.Commit();
				
				grandQuestText2.text = points+Localization.GetText("LEVEL_SCORE_AWARDS_04");
				grandQuestText2.Commit();
				
				grandQuestText3.text = Localization.GetText("LEVEL_SCORE_AWARDS_02");
				grandQuestText3.Commit();
				
				grandQuestText4.text = newPoints.ToString();
				grandQuestText4.Commit();
				
						
				// Centres the pair with a 10-unit gap: text3 goes to minus half the combined
				// scaled width and text2 to plus half. Example: widths 120 and 80 at scale 1 give
				// 210, so the x values are -105 and 105.
				float totalWidth = grandQuestText2.boundingRect.width * grandQuestText2.gameObject.transform.localScale.x + grandQuestText3.boundingRect.width * grandQuestText3.gameObject.transform.localScale.x + 10;  
				
				grandQuestText3.gameObject.transform.localPosition = new Vector3(-totalWidth/2, grandQuestText3.gameObject.transform.localPosition.y, grandQuestText3.gameObject.transform.localPosition.z);
				grandQuestText2.gameObject.transform.localPosition = new Vector3(totalWidth/2, grandQuestText2.gameObject.transform.localPosition.y, grandQuestText2.gameObject.transform.localPosition.z);
			}
		}
		else
		{
			grandQuestText1.text = Localization.GetText("LEVEL_SCORE_QUEST_CLOSE");
			grandQuestText1.gameObject.transform.localPosition = new Vector3(grandQuestText1.gameObject.transform.localPosition.x, 4, -1);
			
			grandQuestText2.gameObject.SetActive(false);
			grandQuestText3.gameObject.SetActive(false);
			grandQuestText4.gameObject.SetActive(false);
			
			grandHead.SetActive(false);
           	grandBag.SetActive(false);
		}
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}

	#region realtime
	/// <summary>
	/// Set by the first Next or Close and never reset, so each instance handles only one such
	/// press.
	/// </summary>
	bool isButtonTap = false;
    protected override void NextButtonClicked()
    {
        if (isButtonTap)
            return;
        isButtonTap = true;

        // Slides the panel down out of view. The black fade starts at 0.4 s, and the continuation
        // runs once the black layer time plus 0.5 s has passed.
        iTween.MoveTo(this.gameObject, iTween.Hash("y", -720, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "islocal", true, "ignoretimescale", ignoreTimescale));
        Invoke("OnAnimationBg", 0.4f);

        Invoke("OnNextButtonClicked", MenuAll_cameraScript.BLACK_LAYER_TIME + 0.5f);
	}
	void OnAnimationBg(){
		// Either camera script may be present, and each one found runs its black fade-in.
		MenuAll_cameraScript mcs = Camera.main.GetComponent<MenuAll_cameraScript>();
		if(mcs){
			mcs.AnimationBlackIn();
		}
		
		GrannyMenu_SceneScript sc = Camera.main.GetComponent<GrannyMenu_SceneScript>();

		if (sc != null) {
			sc.AnimationBlackIn();
			
		}
	}
	void OnNextButtonClickedAction(){
		base.NextButtonClicked();		
	}
	protected virtual void OnNextButtonClicked()
	{
		// If no video started, the step continues at once; otherwise the player's hide callback
		// continues it.
		if(!PlayVideo()) {
			base.NextButtonClicked();
		}		
	}
	
	  /// <summary>
	  /// Closes without the scene-specific unpausing done in CloseButtonClicked.
	  /// </summary>
	  public void CloseButtonClicked2(){
	  	if(isButtonTap)
			return;
		isButtonTap = true;
		base.CloseButtonClicked();		
	  }
	protected override void CloseButtonClicked()
    {
		if(isButtonTap)
			return;
		isButtonTap = true;
		
		base.CloseButtonClicked();
		
		
		// In the listed bonus scenes, the close also unpauses the Main object's script; in other
		// scenes it only closes.
		if(Application.loadedLevelName == "winter_bonus-level-05")
		{
			GameObject.Find("Main").GetComponent<winterBL05_main>().SetGamePause(false);
		}
		else if(Application.loadedLevelName == "winter_bonus-level-10")
		{
			GameObject.Find("Main").GetComponent<winterBL05_main>().SetGamePause(false);
		}
		else if(Application.loadedLevelName == "space-bonus-level-10")
		{
			GameObject.Find("Main").GetComponent<spaceBL10_main>().SetGamePause(false);
		}
		else if (Application.loadedLevelName == "space-bonus-level-15")
		{
			GameObject.Find("Main").GetComponent<winterBL05_main>().SetGamePause(false);
		}
    }
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// The coins counter, when set, is destroyed together with the pop-up.
		if(coinsCounter != null)
		Destroy(coinsCounter);
	}
	#endregion

	#region realtime other
	/// <summary>
	/// Word-wraps str into fontToShow. It splits on single spaces, measures each word plus a
	/// trailing space in tmpFont, and starts a new line when the line is not empty and the word
	/// would push it past MAX_WIDTH. Example: with MAX_WIDTH 360 and widths 200, 150 and 50, the
	/// third word starts line two at 50. An empty str yields empty text. A word wider than the
	/// limit stays alone on its line.
	/// </summary>
	void SetDescription(string str, exSpriteFont fontToShow, exSpriteFont tmpFont, int count, float MAX_WIDTH = 330.0f)
	{
	    List<string> words;
	    words = new List<string>();
	    int wordsCount = 0;
	    do
	    {
	        int spaceIndex = str.IndexOf(" ", wordsCount);
	        if (spaceIndex == -1)
	        {
	            spaceIndex = str.Length;
	            if (spaceIndex - wordsCount <= 0)
	                break;
	        }
	        string word = str.Substring(wordsCount, spaceIndex - wordsCount);
	        words.Add(word);
	        // wordsCount is the start index of the next word, not a count. Consecutive spaces give
	        // empty words.
	        wordsCount = spaceIndex + 1;
	    }
	    while (wordsCount < str.Length);
	    tmpFont.gameObject.SetActive(true);
	    fontToShow.text = "";
	    float commonLength = 0;
	    fontToShow.Commit();
	    for (int i = 0; i < words.Count; i++)
	    {
	        string word = words[i];
	        word += " ";
	        tmpFont.text = word;
	        tmpFont.Commit();
	        if ((commonLength + tmpFont.boundingRect.width > MAX_WIDTH) && (commonLength > 0))
	        {
	            fontToShow.text += "\n";
	            commonLength = tmpFont.boundingRect.width;
	        }
	        else
	        {
	            commonLength += tmpFont.boundingRect.width;
	        }
	        fontToShow.text += word;
	    }
	    // tmpFont is shown only while measuring.
	    tmpFont.gameObject.SetActive(false);
	}
	#endregion
}
