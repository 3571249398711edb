/*
 * Fills one quest row from a OneGLobalQuest and handles its buttons. Assigning QuestInfo draws the
 * stars earned and the backgrounds; at level 3 it shows the completion text and hides award,
 * progress and buttons. Below level 3 it fills the description, caption, progress and award for
 * the current level, each indexed by currLevel. Once progress reaches the current task, the claim
 * button, plus share buttons for logged-in players above the age limit, replaces the description.
 * Claiming takes the award, saves quest storage, grants the award, and reassigns QuestInfo so the
 * row redraws.
 */
using UnityEngine;

public class GrannyMenu_questDescription : MonoBehaviour {
	
	public exSprite questQuestBgSprite;
	public exSprite questPictureIcoSprite;
	public exSprite questPictureBgSprite;
	
	public exSpriteFont questTextCaption;
	public exSpriteFont questTextDescription;
	public exSpriteFont test_text;
	
	public exSprite awardsIcoSprite;
	
	public GameObject buttonsGetAwardsGO;
	public GameObject buttonsFbGO;
	public GameObject buttonsTwGO;
	
	public GrannyMenu_questAwards script_GrannyMenu_questAwards;
	public GrannyMenu_questProgress script_GrannyMenu_questProgress;
	
	public GameObject[] questStarsInner;
	
	OneGLobalQuest questInfo;
	
	void OnButtonTw(buttons3 _button){
		// Clearing the handler first makes this button respond to its first press only, whether or
		// not the post is sent.
		_button.doUpAction=null;
		// The message key is picked by the current level, and each %s in it becomes the quest
		// title.
		string _str = Localization.GetText("GRANYROOM_SOCIAL_MESSAGE_"+questInfo.currLevel);
		_str = _str.Replace("%s", questInfo.title);
		if(TwitterBinding.isLoggedIn()){
			_button.gameObject.SetActive(false);
			TwitterBinding.postStatusUpdate(_str);
		}
	}
	
	void OnButtonFb(buttons3 _button){
		_button.doUpAction=null;
		string _str = Localization.GetText("GRANYROOM_SOCIAL_MESSAGE_"+questInfo.currLevel);
		_str = _str.Replace("%s", questInfo.title);
		if(Config.FBauth){
			_button.gameObject.SetActive(false);
			FacebookPlugin.post2Wall(_str);
		}
	}
	
	void OnButtonGetAwards(buttons3 _button)
	{
		bgMusicController.instance.PlayEffect (AudioEffect_.effect_grannyRoomButtonPress);
		// Reads currLevel before TakeAward runs, lighting one star more than the current level and
		// pulsing the last one.
		ShowStars(questInfo.currLevel + 1,true);
		
		questInfo.TakeAward();
		globalQuests.instance.SaveStorage();
		script_GrannyMenu_questAwards.GetAwards();
		
		// Reassigning the same quest reruns the setter, so the row redraws from the quest's
		// updated state.
		QuestInfo=questInfo;
	}
	
	public OneGLobalQuest QuestInfo{
		get{return questInfo;}
		set{
			questInfo=value; 
			if(questInfo==null)
			{
				return;
			}
			
			ShowStars( questInfo.currLevel );
			
			SetQuestBg();
			if(questInfo.currLevel == 3){ // quest are complete
				// Passing -1 leaves any %d in the text unreplaced.
				SetDescription(Localization.GetText("GRANYROOM_QUEST_COMPLETE"),questTextDescription, test_text,-1,330);	
				script_GrannyMenu_questAwards.gameObject.SetActive(false);	
				script_GrannyMenu_questProgress.gameObject.SetActive(false);	
				ShowButtonsGetAwards(false);	
				return;
			}
			SetDescription(questInfo.description,questTextDescription, test_text,questInfo.task[questInfo.currLevel],330);
			SetCaption(questInfo.title);
			SetProgress();
			SetAwards();
		}
	}
	
#region task description
	void SetQuestBg(){
		string _questQuestBgSprite=string.Empty;
		string _questPictureBgSprite=string.Empty;
		int ind=-1;
		int ind2=-1;
		int ind3=-1;
		
		if(questInfo.mainBg==OneGLobalQuest.BgType_.bonus)
		{
			_questQuestBgSprite="BackGround_Bg_Bonus";
		}
		else if(questInfo.mainBg==OneGLobalQuest.BgType_.farm)
		{
			_questQuestBgSprite="BackGround_Bg_Farm";
		}
		else if(questInfo.mainBg==OneGLobalQuest.BgType_.winter)
		{
			_questQuestBgSprite="BackGround_Bg_Winter";
		}
		else if(questInfo.mainBg==OneGLobalQuest.BgType_.artifacts)
		{
			_questQuestBgSprite="BackGround_Bg_Artifacts";
		}
		else if(questInfo.mainBg==OneGLobalQuest.BgType_.robots){
			_questQuestBgSprite="BackGround_Bg_Robots";			
		}
		else //space
		{
			_questQuestBgSprite="BackGround_Bg_Space";
		}
		
		// Bonus, artifacts and robots share one picture background; every value not listed here
		// falls through to space.
		if (questInfo.photoBg == OneGLobalQuest.BgType_.bonus
		    || questInfo.photoBg == OneGLobalQuest.BgType_.artifacts
		    || questInfo.photoBg == OneGLobalQuest.BgType_.robots) {
			_questPictureBgSprite ="Granny_QuestBG_Bonus";
		}else if (questInfo.photoBg == OneGLobalQuest.BgType_.farm){
			_questPictureBgSprite ="Granny_QuestBG_Farm";
		}
		else if (questInfo.photoBg == OneGLobalQuest.BgType_.winter){
			_questPictureBgSprite ="Granny_QuestBG_Winter";
		}
		else {
			_questPictureBgSprite ="Granny_QuestBG_Space";
		}

		ind = questQuestBgSprite.atlas.GetIndexByName(_questQuestBgSprite);
		ind2 = questPictureBgSprite.atlas.GetIndexByName(_questPictureBgSprite);
		ind3 = questPictureIcoSprite.atlas.GetIndexByName(questInfo.pictName);
		
		// A name not found in its atlas leaves that sprite unchanged.
		if(ind!=-1){
			questQuestBgSprite.SetSprite(questQuestBgSprite.atlas,ind,false);
		}
		if(ind2!=-1){
			questPictureBgSprite.SetSprite(questPictureBgSprite.atlas,ind2,false);
		}
		if(ind3!=-1){
			questPictureIcoSprite.SetSprite(questPictureIcoSprite.atlas,ind3,false);
		}
	}
	
	void SetAwards()
	{
		script_GrannyMenu_questAwards.needUnlock = questInfo.awardType[questInfo.currLevel]==OneGLobalQuest.AwardType_.unlock;
		script_GrannyMenu_questAwards.SetAwardsIco(questInfo.awardItem[questInfo.currLevel]);
		script_GrannyMenu_questAwards.SetAwardsCount(questInfo.award[questInfo.currLevel]);

	}
	
	void SetProgress()
	{
		// itemCount is a running total across levels, so earlier levels' tasks are subtracted;
		// e.g. 25 items with tasks 10 and 20 at level 1 give 15 of 20, and the claim button stays
		// hidden.
		int fullProgres = questInfo.itemCount;
		int needProgres = questInfo.task[questInfo.currLevel];
		for(int i=0;i<questInfo.currLevel;i++){
			fullProgres-=questInfo.task[i];
		}
		ShowButtonsGetAwards(fullProgres>=needProgres);
		script_GrannyMenu_questProgress.SetProgres(fullProgres,needProgres);
	}
	
	/// <summary>
	/// Word-wraps str into fontToShow by measuring each word plus a trailing space in tmpFont and
	/// breaking the line when adding it would exceed MAX_WIDTH. A word wider than MAX_WIDTH still
	/// takes a line of its own, because a break needs curWidth above zero. Double spaces are
	/// collapsed in one pass, and %d becomes count unless count is -1.
	/// </summary>
	void SetDescription(string str, exSpriteFont fontToShow,exSpriteFont tmpFont, int count,float MAX_WIDTH=330)
	{
		str=str.Replace("  "," ");
		if(count!=-1)
		{
			str=str.Replace("%d",count.ToString());
		}
		
		var nextStrs = new System.Collections.Generic.List<string>();	
		
		int id = 0;
		do {
			// Splits on single spaces; on an empty string the break leaves the word list empty.
			int nextId = str.IndexOf(" ", id);
			if (nextId == -1) {
				nextId = str.Length;
				if (nextId - id <= 0)
					break;
			}
			
			var next = str.Substring(id, nextId - id);
			nextStrs.Add(next);
			id = nextId + 1;
		} while(id < str.Length);
		
		fontToShow.text="";
		
		float curWidth = 0;
	
		fontToShow.Commit();

		for(int i=0;i<nextStrs.Count;i++)
		{
			var next=nextStrs[i];
			next+=" ";
			tmpFont.text=next;
			tmpFont.Commit();
			if( curWidth+tmpFont.boundingRect.width > MAX_WIDTH && curWidth>0)
			{
				fontToShow.text+="\n";
				curWidth=tmpFont.boundingRect.width;
			}
			else
			{
				curWidth += tmpFont.boundingRect.width;
			}
			fontToShow.text+=next;
		}
	}
	
	void SetCaption(string str)
	{
		questTextCaption.text=str;
	}
	
	void ShowButtonsGetAwards(bool isShow)
	{
		buttonsGetAwardsGO.SetActive(isShow);
		// Share buttons appear only alongside the claim button, with a logged-in account and a
		// player age above Config.edgeAgeOfGamer; with auto-share on, they post at once.
		buttonsFbGO.SetActive(Config.FBauth && isShow && Config.ageOfGamer>Config.edgeAgeOfGamer);
		buttonsTwGO.SetActive(TwitterBinding.isLoggedIn() && isShow && Config.ageOfGamer>Config.edgeAgeOfGamer);
		
		if(buttonsFbGO.activeSelf && Config.isFBAutoShare){
			OnButtonFb(buttonsFbGO.GetComponent<buttons3>());
		}
		if(buttonsTwGO.activeSelf && Config.isTWAutoShare){
			OnButtonTw(buttonsTwGO.GetComponent<buttons3>());
		}
		
		// The description and the claim buttons are shown alternately.
		questTextDescription.gameObject.SetActive(!isShow);
	}

#endregion
	
	
	/// <summary>
	/// Activates the first count stars, stopping at the array's length. With isAnimLast, the star
	/// at count - 1 grows to 1.5 and shrinks back to 1 over half a second.
	/// </summary>
	public void ShowStars(int count, bool isAnimLast=false)
	{	
		for(int i=0;i<count;i++)
		{
			if(questStarsInner.Length <= i)
			{
				break;
			}
			questStarsInner[i].SetActive(true);
			SpriteTexturesController.ChangeTextures(questStarsInner[i]);
		}
		
		if(isAnimLast && count<=questStarsInner.Length)
		{
			iTween.ScaleTo(questStarsInner[count-1],iTween.Hash( "x",1.5f, "y",1.5f, "time",0.25f,  "easetype", iTween.EaseType.easeStep));
			iTween.ScaleTo(questStarsInner[count-1],iTween.Hash( "x",1, "y",1, "time",0.25f, "delay",0.25f, "easetype", iTween.EaseType.easeInCubic));
		}
	}
	
	void Start () {
		// Handlers are bound once here; the share handlers clear their own binding after use.
		buttonsGetAwardsGO.GetComponent<buttons3>().doUpAction=OnButtonGetAwards;
		buttonsFbGO.GetComponent<buttons3>().doUpAction=OnButtonFb;
		buttonsTwGO.GetComponent<buttons3>().doUpAction=OnButtonTw;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
