/*
 * Prepares the level results popup once, from Start. LoadData reads the level's quest rewards from
 * an XML asset and works out which quests and whether the score quest were earned this run.
 * SetData fills and lays out the labels, and SaveData stores new quest flags, coin and star totals
 * and the high score through Config, then logs an analytics event. The static coinsCountOnLevel
 * carries the coins won and is reset in OnInit. OnStart plays the star and counter animations and
 * needs the arrays and flags that OnInit fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LevelAwards : MonoBehaviour
{
	public TextAsset xmlLevelAwards_description;

	public GameObject[] questsStars;
	public GameObject coinsTextGO;
	public GameObject scoreTextGO;
	public GameObject needScoreToWinGO;
	public GameObject levelScoreAwardsGO;
	public GameObject goldenBagGO;
	public exSpriteAnimation exSAGrannyHead;
	public GameObject grandMaHeadGO;
	public GameObject text1GO;
	public GameObject text2GO;
	public GameObject borderGO;

	public GameObject resourceMenu;
	public GameObject[] questTextComplete;

	private int levelNumber;	
	private int curCoins;
	private int curScore;
	private int maxScore;
	public static int coinsCountOnLevel = 0;

	private bool[] generalQuestComplete;
	private bool[] currentQuestComplete;
	private int[] currentQuestAwards;

	private int iQeustScoreRecord = 0;
	private int iQeustScoreAwards = 0;

	private bool isScoreQuestComplete = false;
	private bool isScoreQuestCompleteCur = false;
	private bool isScoreQuestCanComplete = false;

	IncreaseNumerical numericalCoins;
	IncreaseNumerical numericalScore;
	IncreaseNumerical numericalAwards;

	XmlDocument xmlDoc;
	/// <summary>
	/// Quests 1 to 3 are stored under ids i+1, and the score quest under id 4. A star is added only
	/// for a quest completed now that was not stored before, so replaying a finished quest earns no
	/// star.
	/// </summary>
	void SaveData()
	{	

		ResourceMenu_Main.FullCoinsCount = ResourceMenu_Main.FullCoinsCount + coinsCountOnLevel;
		
		for( int i = 0; i < MAX_QUEST_COUNT; i++ )
		{
			if( currentQuestComplete[i] && !generalQuestComplete[i] )
			{
				Config.setLevelSubQuestStatus( i + 1, levelNumber, true );			
				ResourceMenu_Main.FullStarCount++;
			}
		}

		if( isScoreQuestCompleteCur )
		{
			Config.setLevelSubQuestStatus( 4, levelNumber, true );

		}

		// The high score goes to Config only when a quest or the score quest was completed in this
		// run. The sound plays only when setLevelHightScore2 returns true.
		if( isLevelComplete || isScoreQuestCompleteCur )
		{			
			if( Config.setLevelHightScore2( curScore, levelNumber ) )
			{
				bgMusicController.instance.PlayEffect( AudioEffect_.effect_levelCompleNewHiScore );
			}
		}		

		Dictionary<string,string> parameters = new Dictionary<string,string>{
			{"with_coins_count", coinsCountOnLevel.ToString()},{"with_points_count", curScore.ToString()},{"used_weapon", GunController.CurrentGunString}};
		FlurryAgent.Instance.LogEvent(  "Level_" + levelNumber.ToString() + "_Results", parameters);

		
	}

	void LoadData()
	{
		levelNumber = Config.getCurrenLevel();

		curCoins = Config.GetCurrentCoinsPlay();
		curScore = Config.GetCurrentScorePlay();

		// Selects the Level element whose num attribute equals the level number. With no match,
		// LoadData returns here, leaving every reward at zero and every quest flag false.
		string query = string.Format( "/Levels/Level[@num='{0:0}']", levelNumber );
		XmlNodeList level_nodeList = xmlDoc.SelectNodes( query );

		if( level_nodeList.Count == 0 )
		{
			return;
		}
		currentQuestAwards[0] = Convert.ToInt32( level_nodeList[0].SelectSingleNode( "quest_1" ).Attributes["coins_count"].Value );
		currentQuestAwards[1] = Convert.ToInt32( level_nodeList[0].SelectSingleNode( "quest_2" ).Attributes["coins_count"].Value );
		currentQuestAwards[2] = Convert.ToInt32( level_nodeList[0].SelectSingleNode( "quest_3" ).Attributes["coins_count"].Value );

		iQeustScoreRecord = Convert.ToInt32( level_nodeList[0].SelectSingleNode( "quest_score" ).Attributes["score_count"].Value );
		iQeustScoreAwards = Convert.ToInt32( level_nodeList[0].SelectSingleNode( "quest_score" ).Attributes["coins_count"].Value );
				
		LevelProps levelProps = LevelsConfig.instance.GetLevelProps();
		// Example: 40 coins collected plus quests 1 and 3 with rewards 10 and 15 gives 65. A new
		// score record with reward 20 later raises it to 85.
		coinsCountOnLevel = coinsCountOnLevel + curCoins;

		for( int i = 0; i < MAX_QUEST_COUNT; i++ )
		{
			// A quest counts for this run only if the level props mark it done and
			// TopPanel.foxLifes is above zero. A quest done now also sets isLevelComplete. A quest
			// done now or in an earlier run makes the score quest reachable.
			currentQuestComplete[i] = levelProps.isQuestsComplete[i].isComplete && TopPanel.foxLifes > 0;
			generalQuestComplete[i] = Config.getLevelSubQuestStatus( i + 1, levelNumber );

			if( currentQuestComplete[i] )
			{
				questTextComplete[i].SetActive( true );
				coinsCountOnLevel = coinsCountOnLevel + currentQuestAwards[i];
				isScoreQuestCanComplete = true;
				isLevelComplete = true;
			}

			if( generalQuestComplete[i] )
			{
				isScoreQuestCanComplete = true;
			}
		}

		for( int i = 0; i < MAX_QUEST_COUNT; i++ )
		{
			// With no quest completed this run, every gold star is hidden. Otherwise only stars
			// stored from earlier runs are shown here, and newly earned ones are left for OnStart
			// to pop in.
			if( !isLevelComplete )
			{
				questsStars[i].transform.FindChild( "StarGold" ).gameObject.SetActive( false );
			}
			else
			{
				if( generalQuestComplete[i] )
				{
					questsStars[i].transform.FindChild( "StarGold" ).gameObject.SetActive( true );			
				}
			}
		}

		

		isScoreQuestComplete = Config.getLevelSubQuestStatus( 4, levelNumber );
		// The score quest pays out once: it must not be stored already, the score must beat the
		// record strictly, and some quest must be complete now or earlier.
		if( !isScoreQuestComplete
			&& curScore > iQeustScoreRecord
			&& isScoreQuestCanComplete )
		{
			coinsCountOnLevel = coinsCountOnLevel + iQeustScoreAwards;
			isScoreQuestCompleteCur = true;
			
				bgMusicController.instance.PlayEffect( AudioEffect_.effect_levelCompleGrammaRecord );
			exSAGrannyHead.PlayDefault();
		}
	}

	void SetData()
	{
		exSpriteFont scoreRecordGO = needScoreToWinGO.GetComponent<exSpriteFont>();
		exSpriteFont scoreAwardsGO = levelScoreAwardsGO.GetComponent<exSpriteFont>();

		

		scoreRecordGO.text = iQeustScoreRecord.ToString() + Localization.GetText( "LEVEL_SCORE_AWARDS_04" );
		scoreRecordGO.Commit();

		scoreAwardsGO.text = iQeustScoreAwards.ToString();
		scoreAwardsGO.Commit();

		coinsTextGO.GetComponent<exSpriteFont>().text = curCoins.ToString();
		scoreTextGO.GetComponent<exSpriteFont>().text = curScore.ToString();

		// The score-quest widgets are hidden when that quest was finished earlier or cannot be
		// reached yet. The first case shows a green plaque with the done text, and the second
		// shows the closed text.
		if( isScoreQuestComplete || !isScoreQuestCanComplete )
		{
			grandMaHeadGO.SetActive( false );
			goldenBagGO.SetActive( false );
			text2GO.SetActive( false );
			needScoreToWinGO.SetActive( false );
			levelScoreAwardsGO.SetActive( false );

			if( isScoreQuestComplete )
			{
				exSprite border = borderGO.GetComponent<exSprite>();
				border.SetSprite( border.atlas, border.atlas.GetIndexByName( "PopUp_Plashka_green" ) );

				text1GO.GetComponent<exSpriteFont>().text = Localization.GetText( "LEVEL_SCORE_AWARDS_03" );
				text1GO.transform.localPosition = new Vector3( 0f, 4f, -1f );
			}
			else
			{
				text1GO.transform.localPosition = new Vector3( text1GO.transform.localPosition.x, 4f, -1f );
				text1GO.GetComponent<exSpriteFont>().text = Localization.GetText( "LEVEL_SCORE_QUEST_CLOSE" );
			}


		}
		else
		{
			exSpriteFont text1 = text1GO.GetComponent<exSpriteFont>();
			exSpriteFont text2 = text2GO.GetComponent<exSpriteFont>();

			text1.text = Localization.GetText( "LEVEL_SCORE_AWARDS_01" );
			text1.Commit();

			text2.text = Localization.GetText( "LEVEL_SCORE_AWARDS_02" );
			text2.Commit();


			// Centers the caption and the record value around x 0 with a 10-unit gap. Widths 60
			// and 40 give a total of 110, which puts the caption at -55 and the record at 55.
			float totalSize = 0;
			float scoreTextSize = ( text2.boundingRect.width * text2.gameObject.transform.localScale.x );
			float scoreRecordSize = ( scoreRecordGO.boundingRect.width * scoreRecordGO.gameObject.transform.localScale.x );
			totalSize = scoreTextSize + scoreRecordSize + 10;

			text2.gameObject.transform.localPosition = new Vector3( -totalSize / 2, text2.gameObject.transform.localPosition.y, text2.gameObject.transform.localPosition.z );
			scoreRecordGO.gameObject.transform.localPosition = new Vector3( totalSize / 2, scoreRecordGO.gameObject.transform.localPosition.y, scoreRecordGO.gameObject.transform.localPosition.z );
		}
	}

	bool		isInit = false;
	void OnInit()
	{
		if( isInit )
		{
			return;
		}
		// SetData and SaveData read the values LoadData sets, so the three calls below must keep
		// this order.
		coinsCountOnLevel = 0;
		xmlDoc = new XmlDocument();
		xmlDoc.LoadXml( xmlLevelAwards_description.text );
		generalQuestComplete = new bool[MAX_QUEST_COUNT];
		currentQuestComplete = new bool[MAX_QUEST_COUNT];
		currentQuestAwards = new int[MAX_QUEST_COUNT];
		isInit = true;

		numericalCoins = coinsTextGO.GetComponent<IncreaseNumerical>();
		numericalScore = scoreTextGO.GetComponent<IncreaseNumerical>();
		numericalAwards = levelScoreAwardsGO.GetComponent<IncreaseNumerical>();

		LoadData();

		SetData();

		SaveData();
	}

	/// <summary>
	/// Field initializers run before Start, so the arrays allocated in OnInit get their length of 3
	/// from here.
	/// </summary>
	int			MAX_QUEST_COUNT = 3;
	string		EVENT_COINS = "coins";
	string		EVENT_AWARDS = "cawards";
	// Use this for initialization
	void Start()
	{
		OnInit();
	}

	bool isLevelComplete = false;
	

	void TextAwardBlink()
	{
	}



	/// <summary>
	/// Lays out the animations on a 0.5-second grid. Each newly earned star takes one slot, the
	/// score reward takes one more, and the counters start 0.3 s after the last slot. Example: with
	/// two new stars and a score record, the stars start at 0 and 0.5 s, the blink at 1.0 s and the
	/// counters at 1.8 s.
	/// </summary>
	public void	OnStart()
	{
		
		GameObject resourceMenuGO;
		resourceMenuGO = Instantiate( resourceMenu ) as GameObject;

		resourceMenuGO.GetComponent<ResourceMenu_Position>().ShowAnimation( 0f );

		// animation stars questes

		int index = 0;

		for( int i = 0; i < MAX_QUEST_COUNT; i++ )
		{
			// если заработана звезда
			if( currentQuestComplete[i] && !generalQuestComplete[i] && isLevelComplete )
			{

				float scale = 3;
				GameObject questSprite = questsStars[i].transform.FindChild( "StarGold" ).gameObject;
				questSprite.SetActive( true );
				questSprite.transform.localScale = new Vector3( 0, 0, 0 );

				// The star grows from 0 to 3 times its size in 0.2 s, calling PlayStarSound when
				// it starts. The second tween then shrinks it to 1 in 0.1 s.
				iTween.ScaleTo( questSprite, iTween.Hash(
					"local", true,
					"delay", index * 0.5f,
					"time", 0.2f,
					"x", scale,
					"y", scale,
					"z", scale,					
					"easetype", iTween.EaseType.linear, "onstart", "PlayStarSound", "onstarttarget", gameObject ) );


				iTween.ScaleTo( questSprite, iTween.Hash(
					"local", true,
					"delay", index * 0.5f + 0.2f,
					"time", 0.1f,
					"x", 1,
					"y", 1,
					"z", 1,
					"easetype", iTween.EaseType.linear ) );
				index++;
			}
		}

		if( isScoreQuestCompleteCur )
		{
			Invoke( "TextAwardBlink", index * 0.5f );
			index++;

			// The award label counts down by the reward, while the coin label counts up from the
			// shown curCoins by the reward coins only.
			StartCoroutine( IncreaserCoinsStart( -iQeustScoreAwards, numericalAwards, EVENT_AWARDS, ( index * 0.5f ) + 0.3f ) );
		}

		StartCoroutine( IncreaserCoinsStart( coinsCountOnLevel - curCoins, numericalCoins, EVENT_COINS, ( index * 0.5f ) + 0.3f ) );
	}

	void PlayStarSound()
	{

		bgMusicController.instance.PlayEffect( AudioEffect_.effect_levelCompleteStar );

	}

	public void OnIncreaseComplete( string description )
	{
	}
	/// <summary>
	/// After the delay, sets the counter's target, points its completion message at
	/// OnIncreaseComplete on this object with the given tag, then starts it.
	/// </summary>
	public IEnumerator IncreaserCoinsStart( int num, IncreaseNumerical obj, string description, float delay )
	{
		yield return new WaitForSeconds( delay );
		obj.increaseTo = num;
		obj.eventGO = gameObject;
		obj.eventStr = "OnIncreaseComplete";
		obj.eventDescription = description;

		obj.StartIncrease();
	}

}
