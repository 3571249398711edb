/*
 * Builds a level result caption out of sprites: a two-part "complete" or "failed" text plus one or
 * two digit sprites for the level number, then lines them up horizontally. GenerateCaption runs
 * from Start. It first picks the text, which also sets the digit prefix, and only then calls
 * SetLevelNumber, which needs that prefix.
 */
using UnityEngine;

public class CaptionTextController : MonoBehaviour
{
	public exSprite		leftTextGo;
	public exSprite		rightTextGo;
	public exSprite 	leftDigGo;
	public exSprite 	rightDigGo;
	public	bool		isComplete = false;
	public	int			levelNum = 0;
	string	pref;

	void SetLevelComplete()
	{
		pref = "Green_";
		// Text sprite names end in Localization.curLang, so each language needs its own entries in
		// the atlas.
		string atlasPref = Localization.curLang;
		leftTextGo.SetSprite( leftTextGo.atlas, leftTextGo.atlas.GetIndexByName( "PopUp_LevelComplete2_" + atlasPref ) );
		rightTextGo.SetSprite( leftTextGo.atlas, leftTextGo.atlas.GetIndexByName( "PopUp_LevelComplete1_" + atlasPref ) );
	}

	void SetLevelFail()
	{
		pref = "Red_";
		string atlasPref = Localization.curLang;
		leftTextGo.SetSprite( leftTextGo.atlas, leftTextGo.atlas.GetIndexByName( "PopUp_LevelFaild1_" + atlasPref ) );
		rightTextGo.SetSprite( leftTextGo.atlas, leftTextGo.atlas.GetIndexByName( "PopUp_LevelFaild2_" + atlasPref ) );
	}

	void SetLevelNumber()
	{

		// The first character of the number picks the left digit, so levelNum 7 after
		// SetLevelComplete looks up "Green_7". The second character is used only from 10 upward.
		leftDigGo.SetSprite( leftDigGo.atlas, leftDigGo.atlas.GetIndexByName( pref + levelNum.ToString().Substring( 0, 1 ) ) );

		if( levelNum > 9 )
		{
			rightDigGo.SetSprite( rightDigGo.atlas, rightDigGo.atlas.GetIndexByName( pref + levelNum.ToString().Substring( 1, 1 ) ) );
		}
		else
		{
			rightDigGo.gameObject.SetActive( false );
		}


		float rightRectSize = 0;
		float textDelta = 6;
		float totalSize = 0;
		float localCenter = 22.5f;
		float leftDigSize = (leftDigGo.width * leftDigGo.gameObject.transform.localScale.x);
		float rightDigSize = (rightDigGo.width * rightDigGo.gameObject.transform.localScale.x);
		float leftCaptSize = (leftTextGo.width * leftTextGo.gameObject.transform.localScale.x);
		float rightCaptSize = (rightTextGo.width * rightTextGo.gameObject.transform.localScale.x);

		// For one-digit levels the right digit still reports a width, so it is zeroed here to keep
		// it out of the total.
		if( levelNum < 10 )
		{
			rightDigSize = 0;
			rightRectSize = 0;
		}


		// Example trace with captions 100 and 80 wide, a left digit 20 wide and levelNum 5. The
		// total is 100+80+20+0+0+12=212. The left caption goes to -106+22.5=-83.5 and the right
		// one to 106+22.5=128.5. The left digit goes to -83.5+100+10+6=32.5.
		totalSize = leftCaptSize + rightCaptSize + leftDigSize + rightDigSize + rightRectSize + (textDelta * 2);

		leftTextGo.gameObject.transform.localPosition = new Vector3( -totalSize / 2 + localCenter, leftTextGo.gameObject.transform.localPosition.y, leftTextGo.gameObject.transform.localPosition.z );
		rightTextGo.gameObject.transform.localPosition = new Vector3( totalSize / 2 + localCenter, rightTextGo.gameObject.transform.localPosition.y, rightTextGo.gameObject.transform.localPosition.z );

		leftDigGo.gameObject.transform.localPosition = new Vector3( leftTextGo.gameObject.transform.localPosition.x
																 + leftCaptSize
																 + leftDigSize / 2
																 + textDelta
															  , leftDigGo.gameObject.transform.localPosition.y
																 , leftDigGo.gameObject.transform.localPosition.z );

		if( levelNum > 9 )
		{
			// The second digit is placed half of each digit's width to the right of the first, so
			// the two touch.
			rightDigGo.gameObject.transform.localPosition = new Vector3( leftDigGo.gameObject.transform.localPosition.x
														+ leftDigSize / 2
														+ rightDigSize / 2
														+ rightRectSize
													, rightDigGo.gameObject.transform.localPosition.y
														, rightDigGo.gameObject.transform.localPosition.z );
		}
	}


	public void GenerateCaption()
	{
		if( isComplete )
		{
			SetLevelComplete();
		}
		else
		{
			SetLevelFail();
		}

		SetLevelNumber();

	}

	void Start()
	{			
		GenerateCaption();
	}

	void Update()
	{
	
	}
}
