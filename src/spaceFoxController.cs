/*
 * Runs a pick-one-of-three-buckets bonus round. Start takes the stake
 * (LevelAwards.coinsCountOnLevel, or 99 when that is 0) from the coin total and shows it; a
 * tutorial may lock presses first. A press on a bucket plays the fox's move, and the OnEndFox
 * handlers call EndSelectionProcessing, which puts win (double), stones (0) or black (stake back)
 * into resultCoinsCount and plays the matching clip. For win and stones, FinalProcessing counts
 * the label toward the result and pulses it before Exit; black goes to Exit at once. Exit credits
 * resultCoinsCount and loads the next scene after a fade.
 */
using System;
using UnityEngine;   


public class spaceFoxController : MonoBehaviour 
{

	const float fTimeout = 0.5f;
	/// <summary>
	/// Counting runs in 20 ticks over this time, so 1.5 / 20 = 0.075 s per tick. resizeOn also uses
	/// this value as the label's scale factor.
	/// </summary>
	const float fullProcessingTime = 1.5f;
	const int iterationCount = 20;
	const float fResizeScale = 1.3f;
	
	//количество монет на входе
	public int iStartCoins;
	public GameObject blackPlane;
	public GameObject loading;
    public GameObject goBlack;
	/// <summary>
	/// Locks bucket presses. It is set on the first press and while the first tutorial runs. It is
	/// cleared when the second tutorial message completes, before the scene change and on destroy.
	/// </summary>
	public bool notProcessButtons = false;
	public exSpriteFont goCoins;
	
	int iSelectedDipper;
	int iRandRes;
	int iCounter = 0;
	int resultCoinsCount;
	
	exSpriteAnimation exSA;
	
	float fDeltaTime;
	
	void Start () {
		notProcessButtons = false;
	    iCounter = 0;
		if(LevelAwards.coinsCountOnLevel == 0)
			iStartCoins = 99;
		else
			iStartCoins = LevelAwards.coinsCountOnLevel;
		// The stake is taken from the total up front and Exit credits resultCoinsCount. With a
		// stake of 99 the net change is +99 on a win, -99 on stones and 0 on black.
		Config.decreaseFullCoinsCount(Convert.ToInt32(iStartCoins));
		ResourceMenu_Main.UpdateCoinsCount();
		exSA    = gameObject.GetComponent<exSpriteAnimation>() as exSpriteAnimation; 
		iSelectedDipper = 0;
		goCoins.text = iStartCoins.ToString();
        FlurryAgent.Instance.LogEvent("Level_bonus_space_duration", true);
		if(TutorialHelper.instance != null)
		{
        	TutorialHelper.instance.TutorialCompletedAction = new TutorialHelper.TutorialCompleted(TuturialCompleteHandller);
			// Buttons stay locked only if this message was never shown; ShowTutorial is called in
			// both cases.
			if(Config.IsTotorialWasShown((int)TutorialMessageID.MSG_SPACE_START) == false)
			{
	            notProcessButtons = true;
	        }
	        TutorialHelper.instance.ShowTutorial((int)TutorialMessageID.MSG_SPACE_START);
		}
	}
	
	/// <summary>
	/// Chains the tutorial: completing the start message shows the next-buttons message, and
	/// completing that one unlocks the buckets.
	/// </summary>
	private void TuturialCompleteHandller(int num)
    {
        if(num == (int)TutorialMessageID.MSG_SPACE_START)
        {
            TutorialHelper.instance.TutorialCompletedAction = new TutorialHelper.TutorialCompleted(TuturialCompleteHandller);
            TutorialHelper.instance.ShowTutorial((int)TutorialMessageID.MSG_SPACE_NEXT_BUTTONS);
        }
        else if(num == (int)TutorialMessageID.MSG_SPACE_NEXT_BUTTONS)
        {
            notProcessButtons = false;
        }
    }
	
	void Update () 
	{
		// A press on bucket DipperNN picks bucket NN, tested as the winter boxes are: the screen
		// point at the bucket's depth against its BoxCollider's size around its position.
		for(int i = 1; i <= 3 && Input.GetMouseButtonDown(0); i++)
		{
			GameObject goDipper = GameObject.Find(string.Format("Dipper{0:00}", i));
			if(goDipper == null)
				continue;
			Vector3 testPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, goDipper.transform.position.z));
			Vector3 size = goDipper.GetComponent<BoxCollider>().size;
			// If one click hits more than one bucket, only the first gets past the
			// notProcessButtons lock in dipperPressed.
			if(new Rect(goDipper.transform.position.x - size.x/2, goDipper.transform.position.y - size.y/2, size.x, size.y).Contains(testPos))
				dipperPressed(i);
		}
	}
	
	void OnFoxFoxBeginMove()
	{
	}
	
	void OnEndFoxBeginMove()
	{
		
	}
	
	void OnUpdateTexture()
	{
		SpriteTexturesController.ChangeTextures(gameObject);
	}
	
	void OnEndFoxFirstMove()
	{
		EndSelectionProcessing();
	}
	
	void OnEndFoxSecondMove()
	{
		EndSelectionProcessing();
	}
	
	/// <summary>
	/// The third bucket's move goes on with a second clip, FoxThirdMove02, before the choice is
	/// resolved.
	/// </summary>
	void OnEndFoxThirdMove01()
	{
		exSA.Play("FoxThirdMove02");
		OnUpdateTexture();
	}
	
	void OnEndFoxThirdMove()
	{
		EndSelectionProcessing();
	}
	
	
	/// <summary>
	/// Resolves the choice: hides the chosen bucket, moves the fox onto its position and draws the
	/// outcome.
	/// </summary>
	void EndSelectionProcessing()
	{
		if(Config.soundsIsOn)
		{
			audio.loop = false;
			audio.Stop();
		}
		string dipperName = string.Format("Dipper{0:00}", iSelectedDipper); 
		GameObject dipperObject = GameObject.Find(dipperName);
		dipperObject.SetActive(false);
		gameObject.transform.position = new Vector3(dipperObject.transform.position.x, dipperObject.transform.position.y, dipperObject.transform.position.z);
	
		// With int bounds, Range excludes 3, so 0, 1 and 2 are equally likely. With a stake of 99
		// they give 198, 0 and 99 coins.
		iRandRes = UnityEngine.Random.Range(0, 3);
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_spaceBucketOpen);
		if(iRandRes == 0)
		{
			exSA.Play("DipperWin");
			OnUpdateTexture();
			resultCoinsCount = iStartCoins * 2;
			bgMusicController.instance.PlayEffect(AudioEffect_.effect_spaceCristall);
		}
		else if(iRandRes == 1)
		{
			exSA.Play("DipperStones");
			OnUpdateTexture();
			resultCoinsCount = 0;
			bgMusicController.instance.PlayEffect(AudioEffect_.effect_spaceStones);
		}
		else if(iRandRes == 2)
		{
			exSA.Play("DipperBlack");
			OnUpdateTexture();
			resultCoinsCount = iStartCoins;
			bgMusicController.instance.PlayEffect(AudioEffect_.effect_spaceLight);
		}
	}
	
	/// <summary>
	/// Ignored while locked. Otherwise it locks, loops the movement sound and plays the fox move
	/// for bucket 1, 2 or 3.
	/// </summary>
	public void dipperPressed(int iNum)
	{
		if(notProcessButtons)
			return;
		notProcessButtons = true;
		iSelectedDipper = iNum;
		if(Config.soundsIsOn)
		{
			audio.loop = true;
			audio.Play();
		}
		if(gameObject != null)
		{
			if(exSA != null)
			{
				if(iNum == 1)
					exSA.Play("FoxFirstMove");
				else if(iNum == 2)
					exSA.Play("FoxSecondMove");
				else if(iNum == 3)
					exSA.Play("FoxThirdMove");
			}
			OnUpdateTexture();
		}
	}
	
	void OnEndDipperStones01()
	{
		exSA.Play("DipperStones02");
		OnUpdateTexture();
	}
	
	void OnEndDipperStones()
	{
		FinalProcessing();
	}
	
	void OnFirstWinEnd()
	{
		exSA.Play("DipperWin01");
		OnUpdateTexture();
	}
	void OnEndDipperWin01()
	{
		exSA.Play("DipperWin02");
		OnUpdateTexture();
	}
	
	void OnEndDipperWin()
	{
		FinalProcessing();
	}
	
	/// <summary>
	/// Black outcome: deactivates every object found except fullblack, fox, Main Camera,
	/// bgMusicController and tutorialHelper. Those five are set active, and fullblack is moved to z
	/// 49.
	/// </summary>
	void OnEndDipperBlack01()
	{
        GameObject[] gos = FindObjectsOfType(typeof(GameObject)) as GameObject[];
 
        foreach (GameObject go in gos) 
		{
		    if (go.name != "fullblack" && go.name != "fox" && go.name != "Main Camera" && go.name != "bgMusicController" && go.name != "tutorialHelper")
		            go.SetActive(false);
			else
		    {
		        go.SetActive(true);
		        if(go.name == "fullblack")
		            go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, 49f);
		    }
	  	}
	}
	
	void OnEndDipperBlack()
	{
		FinalProcessing();
	}
	
	void FinalProcessing()
	{
		// Only win and loss run the counter; a returned stake leaves straight away through Exit,
		// which adds the stake back.
		if(iRandRes == 0 || iRandRes == 1)
	    {
			// Ticks are 0.075 s apart. Setting iCounter after the Invoke still comes in time,
			// because the first tick runs only after that delay.
			fDeltaTime = fullProcessingTime / iterationCount;
			Invoke("count", fDeltaTime);
			iCounter = iStartCoins;
		}
		else if(iRandRes == 2)
			Exit();
	}
	
	void count()
	{
		goCoins.text = iCounter.ToString();
		if(iRandRes == 0)
		{
			// Step is the difference over 20, at least 1; for a stake of 99 and a win: 99/20 = 4
			// coins per tick. The last step can pass the target; resizeOn then shows
			// resultCoinsCount.
			iCounter += Math.Max(1, Math.Abs(resultCoinsCount - iStartCoins) / iterationCount);
			if(iCounter <= resultCoinsCount)
			{
	        	Invoke("count",fDeltaTime);    
			}
			else
			{
				resizeOn();
			}
		}
		else
		{
			// Stones with a stake of 99 step by 99 / 20 = 4, so the label shows 99, 95, ... 3. The
			// counter then reaches -1 and resizeOn shows 0.
			iCounter -= Math.Max(1, Math.Abs(resultCoinsCount - iStartCoins) / iterationCount);
			if(iCounter >= resultCoinsCount)
			{
	        	Invoke("count",fDeltaTime);    
			}
			else
			{
				resizeOn();
			}
		}
	}
	
	/// <summary>
	/// Grows the label 1.5 times over 0.3 s and shrinks it back over the next 0.3 s. Exit is called
	/// when the growth ends, while the shrink is still running.
	/// </summary>
	void resizeOn()
	{
		goCoins.text = resultCoinsCount.ToString();
		iTween.ScaleBy(goCoins.gameObject, iTween.Hash("amount", Vector3.one * fullProcessingTime,
											     "time", 0.3f,
                                     			 "easetype", iTween.EaseType.linear));
		iTween.ScaleBy(goCoins.gameObject, iTween.Hash("amount", Vector3.one / fullProcessingTime,
													 "time", 0.3f,
			                                        "easetype", iTween.EaseType.linear,
                         							"delay", 0.3f));
		Invoke("resizeOff", 0.3f);
	}
	void resizeOff()
	{
		Exit();
	}
	
	/// <summary>
	/// Black reaches here straight from FinalProcessing; win and stones arrive through resizeOff.
	/// The scene loads 0.51 s later, after the fade plane has started.
	/// </summary>
	public void Exit()
	{
		Config.increaseFullCoinsCount(resultCoinsCount);
		ResourceMenu_Main.UpdateCoinsCount();
		if (null != blackPlane)
		{
			blackPlane.SetActive(true);
			blackPlane.animation.Play();
		}
		if (null != loading)
		{
			loading.SetActive(true);
		}
		Invoke("gotoNextLevel", 0.51f);
        FlurryAgent.Instance.EndTimedEvent("Level_bonus_space_duration");
    }
	
	void gotoNextLevel()
	{
        notProcessButtons = false;
		// Goes back to the maps menu inside MenusAll when the map is in a prefab, otherwise to the
		// Map scene; both load through SceneLoader.
		if(MenuAll_cameraScript.isMapInPrefab)
		{
			Config.CURRENT_MENU_SCENE = _MenuScenes.mapsMenu;
            SceneLoader.sceneNameToLoad = "MenusAll";
            SceneLoader.isShowTutorial = false;
            Application.LoadLevel("SceneLoader");
        }
		else
		{
            SceneLoader.sceneNameToLoad = "Map";
			Application.LoadLevel("SceneLoader");
		}
    }

    private void OnDestroy()
    {
        // Clearing the handler stops the tutorial helper from calling back into this destroyed
        // controller.
        if(TutorialHelper.instance != null)
            TutorialHelper.instance.TutorialCompletedAction = null;
        notProcessButtons = false;
    }
}
