/*
 * Builds the pop-up caption from localized atlas sprites. Ordinary levels get a level word
 * followed by a number sprite; the two teleport levels named in VideoController get a three-part
 * bonus caption. Each sprite name joins a fixed prefix with Localization.curLang. Sprites are laid
 * out left to right with a shiftX gap. The level is read from LevelDescription.levelNumber when
 * Start runs.
 */
using UnityEngine;

public class LevelDescription_captionSetter : MonoBehaviour
{
	public exSprite levelSprite; 
	public exSprite numberSprite;
	public exSprite additionalSprite;
	private int levelNumber;
	
	private float shiftX = 10;
	
	/// <summary>
	/// The number sprite is named by the plain number, so level 7 uses "7". It is placed right of
	/// the word sprite's scaled width plus shiftX, and the third sprite is hidden.
	/// </summary>
	void SetLevelNumber()
	{		
		string lang = Localization.curLang;		
		
		string levelAtlasName = "BriefingMenu_LevelText_" + lang;		
		levelSprite.SetSprite(levelSprite.atlas, levelSprite.atlas.GetIndexByName(levelAtlasName));		
		
		var numIndex = numberSprite.atlas.GetIndexByName(levelNumber.ToString());		
		numberSprite.SetSprite(numberSprite.atlas, numIndex);
		numberSprite.gameObject.transform.position = new Vector3(levelSprite.gameObject.transform.position.x + levelSprite.width * levelSprite.gameObject.transform.localScale.x + shiftX, numberSprite.gameObject.transform.position.y, numberSprite.gameObject.transform.position.z);
		
		additionalSprite.gameObject.SetActive(false);
	}
	
	void SetArctic()
	{
		string lang = Localization.curLang;		
		
		string levelAtlasName = "BriefingMenu_BonusText_" + lang;		
		levelSprite.SetSprite(levelSprite.atlas, levelSprite.atlas.GetIndexByName(levelAtlasName));		
		
		levelAtlasName = "BriefingMenu_LevelText2_" + lang;
		numberSprite.SetSprite(numberSprite.atlas, numberSprite.atlas.GetIndexByName(levelAtlasName));
		
		levelAtlasName = "BriefingMenu_ArcticText_" + lang;
		additionalSprite.SetSprite(additionalSprite.atlas, additionalSprite.atlas.GetIndexByName(levelAtlasName));
		
		// Captions in languages other than English drop the first sprite, and SetPosition then
		// starts the row at that sprite's x.
		if(Localization.curLang != "en") {
			levelSprite.gameObject.SetActive(false);
		}
		SetPosition();
	}
	
	void SetSpace()
	{
		string lang = Localization.curLang;		
		
		string levelAtlasName = "BriefingMenu_BonusText_" + lang;		
		levelSprite.SetSprite(levelSprite.atlas, levelSprite.atlas.GetIndexByName(levelAtlasName));		
		
		levelAtlasName = "BriefingMenu_LevelText2_" + lang;
		numberSprite.SetSprite(numberSprite.atlas, numberSprite.atlas.GetIndexByName(levelAtlasName));
		
		levelAtlasName = "BriefingMenu_SpaceText_" + lang;
		additionalSprite.SetSprite(additionalSprite.atlas, additionalSprite.atlas.GetIndexByName(levelAtlasName));
		
		if(Localization.curLang != "en") {
			levelSprite.gameObject.SetActive(false);
		}
		SetPosition();
	}
	
	void SetPosition()
	{
		// Example: a first sprite at x 0 with width 100 and scale 1 puts the number at 110, and a
		// number width of 50 puts the third sprite at 170. If the first sprite is inactive, the
		// number takes its x.
		float lastPos = levelSprite.gameObject.transform.position.x;
		if(levelSprite.gameObject.activeSelf)
			lastPos = levelSprite.gameObject.transform.position.x + levelSprite.width * levelSprite.gameObject.transform.localScale.x + shiftX;
		numberSprite.transform.position = new Vector3(lastPos, numberSprite.transform.position.y, numberSprite.transform.position.z);
		lastPos += numberSprite.width * numberSprite.transform.localScale.x + shiftX;
		additionalSprite.transform.position = new Vector3(lastPos, additionalSprite.transform.position.y, additionalSprite.transform.position.z);
	}
	
	void Start ()
	{
		levelNumber = LevelDescription.levelNumber;
		if(levelNumber == VideoController.LEVEL_VIDEO_MOVIE_FERM_TELEPORT_WINTER)
		{
			SetArctic();
		} else if(levelNumber == VideoController.LEVEL_VIDEO_MOVIE_FERM_TELEPORT_SPACE) {
			SetSpace();
		} else {
			SetLevelNumber();
		}
	}
	
	void Update ()
	{
		
	}
}
