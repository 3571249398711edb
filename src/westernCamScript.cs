/*
 * Runs a higher-or-lower card round. starter builds a list of card picture names, deals card 0
 * face up as the template and cards 1 to 4 face down, and drops them in with staggered tweens.
 * card_prefab_script reports a pressed card through cardPressed. That card is rolled win or fail,
 * with a chance that falls on each press, and gets a face higher or lower than the template. The
 * other face-down cards then get faces and flip one by one. count runs the coin label to double
 * the stake or to 0, and resizeOff then deals again or exits to main_menu.
 */
using System;
using UnityEngine;
using System.Collections;

public class westernCamScript : MonoBehaviour 
{
	const float fDelay = 0.5f;
	const float fDelta = 0.1f;
	
	const int ROUND_WIN = 1;
	const int ROUND_FAIL = -1;
	const int ROUND_ZERO = 0;
	const float fResizeScale = 1.3f;
	
	public GameObject goWinCoins;
	public GameObject[] cards;
	
	public int startCoinsCount;
	
	public GameObject blackPlane;
	public GameObject loading;
	
	card_prefab_script[] cardsScript;
	
	TextMesh tmWinCoins;
	
	float fDeltaCounterTime;
	
	int iRoundRez;
	int iCounter;
	
	System.Collections.ArrayList sCardTypes;
	
	int iCount;
	int iIterationNum;
	
	// Use this for initialization
	void Start () 
	{
        // The orthographic size is half the screen height in pixels, by integer division (1080
        // gives 540), so one world unit is one pixel. The exception is a 1536-pixel height, which
        // uses 384.
        if (UnityEngine.Screen.height == 1536)
            UnityEngine.Camera.main.orthographicSize = 384.0f;
        else
		    UnityEngine.Camera.main.orthographicSize = (float)(UnityEngine.Screen.height / 2);
		
		iCount = 0;
		Invoke("starter", 0.5f);
		
		if(goWinCoins == null)
			goWinCoins = GameObject.Find("winCoins");
		tmWinCoins = goWinCoins.GetComponent<TextMesh>() as TextMesh;
		
		if(startCoinsCount == 0)
			startCoinsCount = 20;
		tmWinCoins.text = startCoinsCount.ToString();
		
		iIterationNum = 5;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void starter()
    {
        //Сделаем список возможных карт для раздачи.
        sCardTypes = new System.Collections.ArrayList (54);
        // The list holds 4 types times values 2 to 14, which is 52 names, plus value 15 for types
        // 0 and 2: 54 in all.
        for (int ii = 0; ii < 4; ii++) 
		{
		    for (int jj = 2; jj < 15; jj++) 
			{
				sCardTypes.Add (string.Format ("BonusLevelWestern_Card_{0:00}_{1:00}", ii, jj));
			}
		}
		sCardTypes.Add (string.Format ("BonusLevelWestern_Card_{0:00}_{1:00}", 0, 15));
		sCardTypes.Add (string.Format ("BonusLevelWestern_Card_{0:00}_{1:00}", 2, 15));
		//Раздадим карты
		for(int ii = 0; ii < 5; ii++)
		{
			card_prefab_script sprt = cards[ii].GetComponent<card_prefab_script>() as card_prefab_script;
			if(sprt != null)
			{
				if(ii == 0)//значения не равны дамам и валетам, карта открыта и не прижимается
				{
					sprt.bNeedPressProcessing = false;
					do //В эьуой игре дамы и валеты не нужны
					{
						// The upper bound Count - 2 leaves out the two value-15 names. The draw
						// repeats while the value is type2 or typeA.
						int iRandValue = UnityEngine.Random.Range(0, sCardTypes.Count - 2);
			    		sprt.setCardPict((string)sCardTypes[iRandValue], true);
					} while(sprt.cValue == cardValue.type2 || sprt.cValue == cardValue.typeA);
				}
				else
				{
					sprt.setType(cardType.typeShit, true);
					sprt.bSide = false;
					sprt.bNeedPressProcessing = true;
				}
				
				sprt.iCardNum = ii;
			}
		}
		//Репозицикнируем карты. Анимируем появление
		foreach(GameObject ccc in cards)
		{
			ccc.transform.position = new Vector3(ccc.transform.position.x, 
				445f, 
				ccc.transform.position.z);
		}
		iCount = 0;
		foreach(GameObject ccc in cards)
        {
			// Cards start at world y 445 and tween to local y 0 over 0.5 s, each one 0.1 s after
			// the previous.
			iTween.MoveTo(cards[iCount], iTween.Hash("y", 0,
			                                      "time", fDelay,
			                                      "delay", fDelta * iCount,
								                  "islocal", true));
			iCount++;
		}
		
		card_prefab_script.bGlobalNeedPressProcessing = true;
	}
	
	void enderer()
	{
		//Анимируем фигню вверх
		iCount = 0;
		foreach(GameObject ccc in cards)
        {
			// Sends each card to local y minus half the screen height minus its collider height: a
			// height of 768 and a collider of 200 give -584.
			iTween.MoveTo(cards[iCount], iTween.Hash("y", -1.0f * (UnityEngine.Screen.height/2 + cards[iCount].GetComponent<BoxCollider>().size.y),
												  "time", fDelay,
												  "delay", fDelta * iCount,
												  "islocal", true));
			iCount++;
		}
	}	
	
	
	public void cardPressed(int iCardNum)
	{
		Debug.Log("cardPressed - " + iCardNum.ToString());
		// The counter is decremented before use, so the first press sees 4. After four presses,
		// the next one brings it to 0 and is ignored.
		iIterationNum--;
		if(iIterationNum <= 0)
		{
			return;
		}
		
		//Выпадание результата
		int iRand = UnityEngine.Random.Range(0,100); 
		int iPercent = 0;
		int iNumBacked;
		// The first press gets a 40 percent win chance and 2 higher cards among the four face-down
		// ones. The chance falls by 10 with each press, and from the third press only 1 card is
		// higher.
		switch(iIterationNum)
		{
			case 5:
				iPercent = 50;
				iNumBacked = 2;
				break;
			case 4:
				iPercent = 40;
				iNumBacked = 2;
				break;
			case 3:
				iPercent = 30;
				iNumBacked = 2;
				break;
			case 2:
				iPercent = 20;
				iNumBacked = 1;
				break;
			case 1:
				iPercent = 10;
				iNumBacked = 1;
				break;
			default:
				iPercent = 0;
				iNumBacked = 1;
				break;
		}
		if(iRand < iPercent)
		{
			// The pressed card counts as one of the higher cards, so one fewer of the other cards
			// gets a higher face.
			iNumBacked--;
			iRoundRez = ROUND_WIN;
		}
		else
		{
			iRoundRez = ROUND_FAIL;
		}
		
		card_prefab_script cTemplate = cards[0].GetComponent<card_prefab_script>() as card_prefab_script;
		card_prefab_script cCurrCard = cards[iCardNum].GetComponent<card_prefab_script>() as card_prefab_script;
		if(cTemplate != null && cCurrCard != null)
		{
			if(iRoundRez == ROUND_WIN)
			{
				do
				{
					// Draws until the face is strictly higher than the template. Only the pressed
					// card's name is then removed from the list.
					iRand = UnityEngine.Random.Range(0, sCardTypes.Count);
			    	cCurrCard.setCardPict((string)sCardTypes[iRand], true);
				} while(cCurrCard.cValue <= cTemplate.cValue);
				sCardTypes.RemoveAt(iRand);
				// Ticks are 0.5 / stake apart: a stake of 20 gives 0.025 s. The label counts from
				// 20 up to 40 on a win, or from 20 down to 0 on a fail.
				fDeltaCounterTime = 0.5f / startCoinsCount;
				iCounter = startCoinsCount;
				startCoinsCount *= 2;
				Invoke("count", fDeltaCounterTime);
			}
			else if(iRoundRez == ROUND_FAIL)
			{
				do
				{
					iRand = UnityEngine.Random.Range(0, sCardTypes.Count);
			    	cCurrCard.setCardPict((string)sCardTypes[iRand], true);
				} while(cCurrCard.cValue >= cTemplate.cValue);
				sCardTypes.RemoveAt(iRand);
				fDeltaCounterTime = 0.5f / startCoinsCount;
				iCounter = startCoinsCount;
				startCoinsCount = 0;
				Invoke("count", fDeltaCounterTime);
			}
		}
		for(int ii = 1; ii < 5; ii++)
		{
			if(ii != iCardNum)
			{
				card_prefab_script cBacking = cards[ii].GetComponent<card_prefab_script>() as card_prefab_script;
				if(iNumBacked > 0)
				{
					do
					{
						iRand = UnityEngine.Random.Range(0, sCardTypes.Count);
			    		// With bActivate false, these faces appear only at each card's flip
			    		// midpoint.
			    		cBacking.setCardPict((string)sCardTypes[iRand], false);
					} while(cBacking.cValue <= cTemplate.cValue);
					iNumBacked--;
				}
				else
				{
					do
					{
						iRand = UnityEngine.Random.Range(0, sCardTypes.Count);
			    		cBacking.setCardPict((string)sCardTypes[iRand], false);
					} while(cBacking.cValue >= cTemplate.cValue);
				}
			}
		}
		int iDelay = 1;
		for(int ii = 1; ii < 5; ii++)
		{
			if(ii != iCardNum)
			{
				card_prefab_script cCurrCard2 = cards[ii].GetComponent<card_prefab_script>() as card_prefab_script;
				if(cCurrCard2 != null && cCurrCard2.bSide == false)
				{
					cCurrCard2.bSide = true;
					Debug.Log("----- " + ii);
					// Delays of 1.0, 1.5 and 2.0 s flip the other three cards one after another;
					// the pressed card already flipped itself on the click.
					cCurrCard2.starFliptWithDelay((float)(iDelay * 0.5f + 0.5));
					iDelay++;
				}
			}
		}
	}
	
	void count()
	{
		if(iRoundRez == ROUND_WIN)
		{
			tmWinCoins.text = iCounter.ToString();
			iCounter++;
			if(iCounter <= startCoinsCount)
			{
	        	Invoke("count",fDeltaCounterTime);    
			}
			else
			{
				resizeOn();
			}
		}
		else if(iRoundRez == ROUND_FAIL)
		{
			tmWinCoins.text = iCounter.ToString();
			iCounter--;
			if(iCounter >= 0)
			{
	        	Invoke("count",fDeltaCounterTime);    
			}
			else
			{
				resizeOn();
			}
		}
	}
	
	void resizeOn()
	{
		Vector3 v3 = goWinCoins.transform.localScale;
		v3.Scale(new Vector3(fResizeScale, fResizeScale, fResizeScale));
		goWinCoins.transform.localScale = v3;
		Invoke("resizeOff", 0.3f);
	}
	
	void resizeOff()
	{
		Vector3 v3 = goWinCoins.transform.localScale;
		v3.Scale(new Vector3(1f/fResizeScale, 1f/fResizeScale, 1f/fResizeScale));
		goWinCoins.transform.localScale = v3;
		// A win deals again after the cards leave, except after the fourth press, which exits. A
		// fail moves the cards away and exits.
		if(iRoundRez == ROUND_WIN)
		{
			Debug.Log("iIterationNum" + iIterationNum);
			if(iIterationNum == 1)
			{
				Invoke("Exit", 2f);
			}
			else 
			{
				Invoke("enderer", 2f);
				Invoke("starter", 3f);
			}
		}
		else if(iRoundRez == ROUND_FAIL)
		{
			Invoke("enderer", 2f);
			Invoke("Exit", 3f);
		}
	}
	
	public void Exit()
	{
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
	}
	
	void gotoNextLevel()
	{
	    Application.LoadLevel ("main_menu");

	}
}
