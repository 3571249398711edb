/*
 * Drives one tile on the level select board. Start reads the level's high score and whether the
 * level is open from Config. It then picks a boss frame (for every fifth level) or a plain frame,
 * and shows either a lock or the score, number and earned stars. Update checks each mouse press
 * against a rectangle the size of the BoxCollider around the tile. A press on an open tile stores
 * the level in Config and asks the main camera's MenuAll_cameraScript to show the briefing menu.
 * iLevelNumber and SetTexture must be set before Start runs.
 */
using System;
using UnityEngine;

public class levelselect_one_level_prefab : MonoBehaviour
{
	public int iLevelNumber;
	
	public GameObject goLevelHiScore;
	public GameObject goLevelNumWhite;
	public GameObject goLevelNum;
	public GameObject goLock;
	
	public GameObject[] goStars;
	
	private int iLevelHiScore;
	
	private bool isLevelOpen;
	
	private string strIsBoss;
	
	exSprite exContainerSprite;
	
	/// <summary>
	/// The number object kept visible for this tile. Boss tiles use goLevelNum and plain tiles use
	/// goLevelNumWhite.
	/// </summary>
	private GameObject _goLevelNum;
	/// <summary>
	/// The other number object, which is hidden on open tiles.
	/// </summary>
	private GameObject _goLevelNum2;
		
	/// <summary>
	/// Shared atlas texture, applied to the frame, lock and star materials.
	/// </summary>
	Texture2D textures;
	
	public void SetTexture(Texture2D _textures)
	{
		textures = _textures;
	}
	
	// Use this for initialization
	void Start ()
	{

		// Clamped so that a negative stored score shows as 0.
		iLevelHiScore = Mathf.Max(0, Config.getLevelHightScore(iLevelNumber));
		isLevelOpen = Config.getLevelIsOpen(iLevelNumber);
		
		if(goLevelHiScore == null)
		{
			goLevelHiScore = gameObject.transform.FindChild("level-hi-score").gameObject;
		}
		
		if(goLevelNumWhite == null)
		{
			goLevelNumWhite = gameObject.transform.FindChild("level-number-white").gameObject;
		}
		
		if(goLevelNum == null)
		{
			goLevelNum = gameObject.transform.FindChild("level-number").gameObject;
		}
		
		exContainerSprite = gameObject.GetComponent<exSprite>();
		exContainerSprite.renderer.material.mainTexture =  textures;
		
		strIsBoss = "Simple";
		
		// Any positive multiple of 5 is a boss level. Its sprite index is iLevelNumber / 5, so
		// level 10 at location 3 looks up "SelectLevelMenu_Boss_03_02".
		if(iLevelNumber>0 && iLevelNumber % 5 == 0)
		{
			_goLevelNum = goLevelNum;
			_goLevelNum2 = goLevelNumWhite;
		
		
			if(exContainerSprite != null)
			{
				if(isLevelOpen)
				{
					exContainerSprite.SetSprite(exContainerSprite.atlas, exContainerSprite.atlas.GetIndexByName(string.Format("SelectLevelMenu_Boss_{0:00}_{1:00}", Config.getCurrentLocation(), iLevelNumber/5)), false);
				}
				else
				{
					exContainerSprite.SetSprite(exContainerSprite.atlas, exContainerSprite.atlas.GetIndexByName(string.Format("SelectLevelMenu_BossDisable_{0:00}_{1:00}", Config.getCurrentLocation(), iLevelNumber/5)), false);
				}	
			}	
		}
		else
		{
			_goLevelNum = goLevelNumWhite;
			_goLevelNum2 = goLevelNum;

			if(exContainerSprite != null)
			{
				// strIsBoss is always "Simple" here, so plain tiles use
				// "SelectLevelMenu_LevelSimple" and the lock below uses
				// "SelectLevelMenu_LockSimple".
				exContainerSprite.SetSprite(exContainerSprite.atlas, exContainerSprite.atlas.GetIndexByName("SelectLevelMenu_Level" + strIsBoss), false);
			}			
		}
		
		
		// A level number of zero or less keeps only the frame chosen above, and none of its child
		// objects change.
		if(iLevelNumber > 0)
		{	
			// On a locked tile, the score, both numbers and all stars are hidden and the lock
			// sprite is shown.
			if(!isLevelOpen)
			{
				goLevelHiScore.SetActive(false);
				goLevelNum.SetActive(false);
				goLevelNumWhite.SetActive(false);
				exSprite exSprLock = goLock.GetComponent<exSprite>();
				exSprLock.renderer.material.mainTexture =  textures;
				if(exSprLock != null)
				{
					exSprLock.SetSprite(exSprLock.atlas, exSprLock.atlas.GetIndexByName("SelectLevelMenu_Lock" + strIsBoss), false);
					goLock.SetActive(true);
				}				
				foreach(GameObject star in goStars)
				{
					star.SetActive(false);
				}				
			}
			else
			{
				goLevelHiScore.SetActive(true);
				goLevelHiScore.GetComponent<TextMesh>().text = (iLevelHiScore.ToString());
				
	            // On an open boss tile, the score turned on just above is switched off again along
	            // with the number, so only the boss frame shows.
	            if (iLevelNumber % 5 != 0)
	            {
	                _goLevelNum.SetActive(true);
	                goLevelHiScore.SetActive(true);
	            }
	            else
	            {
	                _goLevelNum.SetActive(false);
	                goLevelHiScore.SetActive(false);
	            }					
				
				// The text is set even on boss tiles where this object is hidden.
				_goLevelNum.GetComponent<TextMesh>().text = iLevelNumber.ToString();
				_goLevelNum2.SetActive(false);
				goLock.SetActive(false);	
				
				
				// Star ids are 1-based and match the subquest ids for this level. Boss tiles show
				// no stars.
				int iStarNumber = 1;
				foreach(GameObject star in goStars)
				{
					star.GetComponent<exSprite>().renderer.material.mainTexture =  textures;

                    if (iLevelNumber % 5 != 0)
					{
						star.SetActive(Config.getLevelSubQuestStatus(iStarNumber, iLevelNumber));
					}
					else
					{
						star.SetActive(false);
					}	
					
                    iStarNumber++;
				}
			}			
		}
	}
	
	// Update is called once per frame
	void Update ()
	{		
		if( UnityEngine.Input.GetMouseButtonDown(0))
		{		
			Vector2 tempMousePos = UnityEngine.Input.mousePosition;				
			Vector3 localMousePos = Camera.main.ScreenToWorldPoint(new Vector3(tempMousePos.x, tempMousePos.y, gameObject.GetComponent<Transform>().position.z));
			
			// The rectangle is centred on the tile position and uses only the collider's size. A
			// 120x120 collider at (0, 25) covers x from -60 to 60 and y from -35 to 85. Every tile
			// runs this test on its own for each click.
			Rect curLevelRect = new Rect(gameObject.GetComponent<Transform>().position.x - (gameObject.GetComponent<BoxCollider>().size.x / 2), gameObject.GetComponent<Transform>().position.y - (gameObject.GetComponent<BoxCollider>().size.y /2), gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y);
			
			if(curLevelRect.Contains(localMousePos))
			{
				// Clicks on locked tiles are ignored.
				if(isLevelOpen)
				{
					// Stores the level through Config before the briefing is shown; the briefing
					// screen's Start reads the current level from Config.
					Config.setCurrenLevel(iLevelNumber);
					GameObject cam;
					cam = GameObject.Find("Main Camera");
					MenuAll_cameraScript animController = cam.GetComponent<MenuAll_cameraScript>();
					animController.MenuShow(_MenuScenes.briefingMenu);
				}
			}
		}
	}
}
