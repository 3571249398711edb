/*
 * Runs the castle bonus round. A 4 by 5 grid of boxes is revealed one row at a time, and the
 * player picks one box per row. The coin total in winCoins counts up on a win or down to zero on a
 * fail. Start deals each row's percentage table out to its boxes at random, and MoveRow activates
 * the current row. Each box reports its pick through BoxOpened, which schedules the reveal of the
 * rest, the counter, and either the next row or the exit to the main menu. All timing rests on
 * Invoke delays.
 */
using UnityEngine;

public class castleCamScript : MonoBehaviour {
	
	private const float fDelay = 0.5f;
	private const int iRowsCount = 4;
	private const int iColsCount = 5;
	
	private const int ROUND_FAIL = -1;
	private const int ROUND_WIN = 1;
	
	public GameObject goMoneyAnimation;
	public GameObject goMoneyContaiber;
	public GameObject blackPlane;
	public GameObject loading;
	
	public GameObject goWinCoins;
	public int iStartMoneyCount;
	
	private int iCurrentRound;
	
	private float fResizeScale = 1.3f;
	
	private GameObject[,] boxes;
	
	private TextMesh tmWinCoins;
	
	private int iRoundRez;
	
	private float fDeltaCounterTime;
	private int iCounter;
	
	private int iCureentWinCount;
	
	
	// Use this for initialization
	void Start () {
		// An orthographic size of half the screen height makes one world unit one pixel;
		// 1536-pixel screens are held at 384 instead.
		if(Screen.height == 1536) {
			Camera.main.orthographicSize = 384;
		} else {
			Camera.main.orthographicSize = Screen.height / 2;
		}
		
		if(blackPlane == null)
			blackPlane = GameObject.Find("Plane");
		if(loading == null) 
			loading = GameObject.Find("LoadingText");
		
		if(goWinCoins == null)
			goWinCoins = GameObject.Find("winCoins");
		
		tmWinCoins = goWinCoins.GetComponent<TextMesh>();
		
		iCurrentRound = 1;
		
		int i_Precentages = 5;
		int[,] precentageArray = new int[iRowsCount, i_Precentages];
		
		// Each row holds one more zero, or failing, entry than the row before: row 1 has one fail
		// among five, and row 4 has four fails and one 80 percent box.
		precentageArray[0, 0] = 0;
		precentageArray[0, 1] = 20;
		precentageArray[0, 2] = 40;
		precentageArray[0, 3] = 60;
		precentageArray[0, 4] = 80;
		precentageArray[1, 0] = 0;
		precentageArray[1, 1] = 0;
		precentageArray[1, 2] = 40;
		precentageArray[1, 3] = 60;
		precentageArray[1, 4] = 80;
		precentageArray[2, 0] = 0;
		precentageArray[2, 1] = 0;
		precentageArray[2, 2] = 0;
		precentageArray[2, 3] = 60;
		precentageArray[2, 4] = 80;
		precentageArray[3, 0] = 0;
		precentageArray[3, 1] = 0;
		precentageArray[3, 2] = 0;
		precentageArray[3, 3] = 0;
		precentageArray[3, 4] = 80;
		
		boxes = new GameObject[iRowsCount, iColsCount];
		int tempCol;
		for(int i = 1; i <= iRowsCount; i++) {
			for(int j = 1; j <= iColsCount; j++) {
				string goName = string.Format("box-{0:00}-{1:00}", i, j);
				
				GameObject go = GameObject.Find(goName);
				if(go != null) {
					boxes[i-1, j-1] = go;
					
					boxPrefabScript goScript = go.GetComponent<boxPrefabScript>();
					if(goScript != null) {
						goScript.rowNumber = i;
						goScript.colNumber = j;
						// Draws columns 0 to 4 until it hits an unused entry. Used entries are set
						// to -1, so a row's five percentages go to its five boxes in random order
						// with none repeated.
						do {
							tempCol = Random.Range(0, 5);
						} while(precentageArray[i-1, tempCol] == -1);
						goScript.iCurrentPersentage = precentageArray[i-1, tempCol];
						precentageArray[i-1, tempCol] = -1;
					}
				}
			}	
		}
		
		iCureentWinCount = iStartMoneyCount;
		
		
		Invoke("MoveRow", 1.0f);
	}
	
	private void MoveRow() {
		// Each row's percentages apply to the money held when the row starts.
		boxPrefabScript.iGlobalRate = iStartMoneyCount;
		
		for(int i = 1; i <= iColsCount; i++) {
			boxPrefabScript goBoxPrefabScript = boxes[iCurrentRound-1, i-1].GetComponent<boxPrefabScript>();
			if(goBoxPrefabScript != null) {
				goBoxPrefabScript.MoveBox();
				goBoxPrefabScript.bNeedProcessing = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void BoxOpened(int iRow, int iCol) {
		Debug.Log("BoxOpened - " + iRow + " " + iCol);
		
		int temp = 0;
		for(int i = 1; i <= iColsCount; i++) {
			boxPrefabScript goBoxPrefabScript = boxes[iRow-1, i-1].GetComponent<boxPrefabScript>();
			if(goBoxPrefabScript) {
				goBoxPrefabScript.bNeedProcessing = false;
				if(i != iCol) {
					// The other four boxes open at 2.0, 2.5, 3.0 and 3.5 seconds.
					goBoxPrefabScript.OpenBox((temp + 4) * 0.5f);
					++temp;
				} else {
					if(goBoxPrefabScript.iCurrentPersentage > 0) {
						iRoundRez = ROUND_WIN;
						Invoke("MoneyFallProcessing", 1.0f);
					} else {
						iRoundRez = ROUND_FAIL;
						Invoke("ExitWith", 3.5f);
						Invoke("count", 0.5f);
					}
					
					// Example: holding 100 and picking 40 percent gives 40, so the counter runs
					// from 100 to 140 in steps of 0.5 / 40 = 0.0125 seconds, about half a second
					// in all. A fail adds 0 and counts the whole total down at 0.5 / total per
					// step.
					iCureentWinCount = goBoxPrefabScript.winCount;
					iCounter = iStartMoneyCount;
					iStartMoneyCount += iCureentWinCount;
					
					Debug.Log("iCureentWinCount - " + iCureentWinCount);
					if(iRoundRez == ROUND_WIN)
						fDeltaCounterTime = 0.5f/iCureentWinCount;
					else
						fDeltaCounterTime = 0.5f/iStartMoneyCount;
					
				}
			}
		}
		++iCurrentRound;
		
		// After the fourth row the scene exits; a fail stops further rows, and its exit was
		// already scheduled above.
		if(iCurrentRound > iRowsCount) {
			Invoke("Exit", 3.5f);
		} else if(iRoundRez != ROUND_FAIL) {
			Invoke("MoveRow", 4.0f);
		}
	}
	
	private void MoneyFallProcessing() {
		goMoneyAnimation.SetActive(true);
		exSpriteAnimation goExSpriteAnimation = goMoneyAnimation.GetComponent<exSpriteAnimation>();
		if(goExSpriteAnimation != null) {
			goExSpriteAnimation.Play("moneyFallDownAnimation");
		}
		
		goMoneyContaiber.SetActive(true);
		exSprite goExSprite = goMoneyContaiber.GetComponent<exSprite>();
		if(goExSprite != null) {
			// iCurrentRound was already incremented in BoxOpened, so a win in the first row shows
			// GoldMountain_02.
			goExSprite.SetSprite(goExSprite.atlas, goExSprite.atlas.GetIndexByName(string.Format("BonusLevelCastle_GoldMountain_{0:00}", iCurrentRound)), false);
		}
		
		Invoke("count", fDeltaCounterTime);
	}
	
	private void count() {
		
		
		// Reschedules itself each step until the counter passes the new total, or drops below zero
		// on a fail, then pulses the text.
		if(iRoundRez == ROUND_WIN) {
			tmWinCoins.text = iCounter.ToString();
			++iCounter;
			if(iCounter <= iStartMoneyCount) {
				Invoke ("count", fDeltaCounterTime);
			} else {
				resizeOn();
			}
		} else if(iRoundRez == ROUND_FAIL) {
			tmWinCoins.text = iCounter.ToString();
			--iCounter;
			if(iCounter >= 0) {
				Invoke ("count", fDeltaCounterTime);
			} else {
				resizeOn();
			}
		}
	}
	
	
	
	private void resizeOn() {
		Vector3 scale = goWinCoins.transform.localScale;
		scale.Scale(new Vector3(fResizeScale, fResizeScale, fResizeScale));
		goWinCoins.transform.localScale = scale;
		// The pulse lasts 0.3 seconds before resizeOff scales the text back.
		Invoke("resizeOff", 0.3f);
	}
	
	private void resizeOff() {
		Vector3 scale = goWinCoins.transform.localScale;
		//remaned .7692308 (1/1.3)
		scale.Scale(new Vector3(0.7692308f, 0.7692308f, 0.7692308f));
		goWinCoins.transform.localScale = scale;
	}
	
	private void ExitWith() {
		Exit();
	}
	
	public void Exit() {
		if(blackPlane != null) {
			blackPlane.SetActive(true);
			blackPlane.animation.Play();
		}
		
		if(loading != null) {
			loading.SetActive(true);
		}
		
		// Loads the main menu after half a second, giving the black plane's animation time to
		// play.
		Invoke("gotoNextLevel", 0.5f);
	}
	
	private void gotoNextLevel() {
		Application.LoadLevel(Config.SCENE_MAIN_MENU);
	}
}
