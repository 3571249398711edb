/*
 * Runs a three-reel well bonus game in which a stake is taken from the player's overall coin
 * total, spun at a chosen rate, and returned with any winnings on exit. Initialisation precomputes
 * a queue of outcomes. HandlePressed charges the rate, advances the queue and starts the reels,
 * and Update stops the reels one by one. checkHit then pays out from the outcome at the head of
 * the queue. Payouts are counted up by chained Invoke calls and banked in CoinsAnimationEnded, and
 * the handle, exit and info buttons stay off while a spin or payout runs.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ferma_bonus_level_01 : MonoBehaviour
{
	/// <summary>
	/// Size of the outcome queue; the 64 winning combinations take a third of it and the rest is
	/// filler that matches none of them.
	/// </summary>
	private const UInt32 uElemetsCount = 192;
	private const UInt32 uDeltaShiftLen = 7;

	private const Single fDeltaShiftTime = 0.1f;
	/// <summary>
	/// Total seconds over which a payout is counted up, split evenly across the coins won.
	/// </summary>
	private const Single fDelay = 0.5f;
	/// <summary>
	/// Pulse factor for winning reels and counters; the shrink steps use its reciprocal, 1/1.3 ≈
	/// 0.7692308.
	/// </summary>
	private const Single fResizeScale = 1.3f;

	/// <summary>
	/// Winning combinations; a spin wins when the head outcome matches any entry under
	/// wellOneItem.Compare.
	/// </summary>
	private List<wellOneItem> WellItems;

	public GameObject blackPlane;

	/// <summary>
	/// These counts are overwritten in Initialisation, so values set in the inspector have no
	/// effect.
	/// </summary>
	public UInt32 uStartFeatherCount;
	public UInt32 uStartFishCount;
	public UInt32 uStartShoeCount;
	public UInt32 uStartAxCount;
	public UInt32 uStartHoheyPotCount;
	public UInt32 uStartOneCoinCount;
	public UInt32 uStartTwoCoinCount;
	public UInt32 uStartThreeCoinCount;

	/// <summary>
	/// Outcome queue; index 0 is the outcome of the current or last finished spin.
	/// </summary>
	private ArrayList pseodoRandomArray;

	private Boolean isRotating;

	private Boolean isExiting;

	/// <summary>
	/// Seconds since the current spin began; reset to 0 when the last reel stops.
	/// </summary>
	private Single timeout;
	private Boolean[] isRotatingOnePart;

	/// <summary>
	/// Stop times of reels 1 to 3, in seconds after the spin starts.
	/// </summary>
	public Single[] rotatorsTime;

	/// <summary>
	/// Coins charged per spin and multiplier on the payout factor; HandlePressed steps it down
	/// through 10, 5, 2 and 1 when the stake runs short.
	/// </summary>
	[HideInInspector]
	public int iRate;

	public coinsMoverProcessing coins;

	public MapString txtCoinsCount;
	public MapString txtWinCoinsCount;
	public MapString txtFinalCoinsCountText;

	public UInt32 uStartCoinsCount;

	/// <summary>
	/// Stake left for spinning; winnings are kept apart in uFinalWinCoinsCount and only re-added on
	/// exit.
	/// </summary>
	private UInt32 uCurrentCoins;
	private UInt32 uWinCoinsCount;
	private UInt32 uFinalWinCoinsCount;

	/// <summary>
	/// Running total shown while a payout is counted up.
	/// </summary>
	private Int32 iCount;

	private Single fDeltaTime;

	/// <summary>
	/// Spin and per-rate counts, used only for the analytics event at exit.
	/// </summary>
	private Int32 spinCount;
	private Int32 iRate1xCount;
	private Int32 iRate2xCount;
	private Int32 iRate5xCount;
	private Int32 iRate10xCount;

	/// <summary>
	/// Starts a session: takes the stake from the overall coin total, resets counters and fills the
	/// outcome queue. With isFirstWin, the first winning item, a fish, goes to slot 0 so the first
	/// spin wins.
	/// </summary>
	private void Initialisation(Boolean isFirstWin = false)
	{
		isRotatingOnePart = new Boolean[3];
		isRotatingOnePart[0] = false;
		isRotatingOnePart[1] = false;
		isRotatingOnePart[2] = false;

		WellItems = new List<wellOneItem>();

		// A zero level award falls back to a stake of 77 coins.
		if (LevelAwards.coinsCountOnLevel == 0)
		{
			uStartCoinsCount = (UInt32)77;
		}
		else
		{
			uStartCoinsCount = Convert.ToUInt32(LevelAwards.coinsCountOnLevel);
		}
		// A failure here is only logged; the session continues with the stake already set.
		try
		{
			Config.decreaseFullCoinsCount(Convert.ToInt32(uStartCoinsCount));
			ResourceMenu_Main.UpdateCoinsCount();
		}
		catch(Exception e)
		{
			Debug.LogError(e.Message);
		}
		rotatorsTime = new Single[3];
		rotatorsTime[0] = 1.0f;
		rotatorsTime[1] = 2.0f;
		rotatorsTime[2] = 3.0f;

		uCurrentCoins = (UInt32)uStartCoinsCount;
		uWinCoinsCount = 0;
		uFinalWinCoinsCount = 0;

		txtCoinsCount.text = String.Format("{0}", uCurrentCoins);
		txtWinCoinsCount.text = String.Format("{0}", uWinCoinsCount);
		txtFinalCoinsCountText.text = String.Format("{0}", uFinalWinCoinsCount);

		// 10+8+6+4+2+26+6+2 = 64 winning entries, added below with the fish first.
		uStartFeatherCount = 10;
		uStartFishCount = 8;
		uStartShoeCount = 6;
		uStartAxCount = 4;
		uStartHoheyPotCount = 2;
		uStartOneCoinCount = 26;
		uStartTwoCoinCount = 6;
		uStartThreeCoinCount = 2;

		for (Int32 i = 0; i < uStartFishCount; i++)
		{
			wellOneItem item = new wellOneItem(itemTypes.typeFish, itemTypes.typeFish, itemTypes.typeFish, 3);

			WellItems.Add(item);
		}

		for (Int32 i = 0; i < uStartFeatherCount; i++)
		{
			wellOneItem item = new wellOneItem(itemTypes.typeFeather, itemTypes.typeFeather, itemTypes.typeFeather, 1);

			WellItems.Add(item);
		}

		for (Int32 i = 0; i < uStartShoeCount; i++)
		{
			wellOneItem item = new wellOneItem(itemTypes.typeShoe, itemTypes.typeShoe, itemTypes.typeShoe, 5);

			WellItems.Add(item);
		}

		for (Int32 i = 0; i < uStartAxCount; i++)
		{
			wellOneItem item = new wellOneItem(itemTypes.typeAx, itemTypes.typeAx, itemTypes.typeAx, 7);

			WellItems.Add(item);
		}

		for (Int32 i = 0; i < uStartHoheyPotCount; i++)
		{
			wellOneItem item = new wellOneItem(itemTypes.typeHoheyPot, itemTypes.typeHoheyPot, itemTypes.typeHoheyPot, 9);

			WellItems.Add(item);
		}

		// Wildcard slots are drawn as random pictures, so a one-coin outcome shows a coin and then
		// two random symbols; the payout uses this item's own factor.
		for (Int32 i = 0; i < uStartOneCoinCount; i++)
		{
			wellOneItem item = new wellOneItem(itemTypes.typeCoin, itemTypes.typeAny, itemTypes.typeAny, 1);

			WellItems.Add(item);
		}

		for (Int32 i = 0; i < uStartTwoCoinCount; i++)
		{
			wellOneItem item = new wellOneItem(itemTypes.typeCoin, itemTypes.typeCoin, itemTypes.typeAny, 5);

			WellItems.Add(item);
		}

		for (Int32 i = 0; i < uStartThreeCoinCount; i++)
		{
			wellOneItem item = new wellOneItem(itemTypes.typeCoin, itemTypes.typeCoin, itemTypes.typeCoin, 25);

			WellItems.Add(item);
		}

		// Null-filled so slots can be assigned by index and empty ones detected.
		pseodoRandomArray = new ArrayList((Int32)uElemetsCount);

		for (Int32 i = 0; i < uElemetsCount; i++)
		{
			pseodoRandomArray.Add(null);
		}

		Int32 uIndex = 0;

		// Each winning item goes to a random free slot, retrying until one is empty; 64 items in
		// 192 slots always leave one free.
		foreach (wellOneItem item in WellItems)
		{
			// Only the first item is forced to slot 0; the flag is then cleared so later items are
			// placed randomly.
			if (isFirstWin)
			{
				uIndex = 0;
				isFirstWin = false;
			}
			else
			{
				uIndex = UnityEngine.Random.Range(0, (Int32)uElemetsCount);
			}

			while (pseodoRandomArray[uIndex] != null)
			{
				uIndex = UnityEngine.Random.Range(0, (Int32)uElemetsCount);
			}

			pseodoRandomArray[uIndex] = item;
		}

		// Empty slots get losing filler: start from an all-coin candidate and redraw random types
		// until a whole pass over WellItems finds no match.
		for (Int32 i = 0; i < uElemetsCount; i++)
		{
			if (pseodoRandomArray[i] == null)
			{
				int iNUm = Enum.GetValues(typeof(itemTypes)).Length;

				// Factor 0, so a filler outcome pays nothing.
				wellOneItem item = new wellOneItem(itemTypes.typeCoin, itemTypes.typeCoin, itemTypes.typeCoin, 00);
				Int32 iLoopCount = 0;

				do
				{
					foreach (wellOneItem itemOne in WellItems)
					{
						if (wellOneItem.Compare(itemOne, item))
						{
							item = new wellOneItem((itemTypes)UnityEngine.Random.Range(1, iNUm),
												(itemTypes)UnityEngine.Random.Range(1, iNUm),
												(itemTypes)UnityEngine.Random.Range(1, iNUm), 00);
							// A match restarts the scan with the new candidate; the loop ends only
							// after WellItems.Count comparisons fail in a row.
							iLoopCount = 0;
							break;
						}
						iLoopCount++;
					}
				} while (iLoopCount != WellItems.Count);

				pseodoRandomArray[i] = item;
			}
		}

		// The first HandlePressed drops this null without requeuing it, so the first spin lands on
		// slot 0's item and the queue keeps 192 outcomes.
		pseodoRandomArray.Insert(0, null);
	}

	/// <summary>
	/// Plays the spin animation of reel 1–3, for example rotator02, and hides its result frame and
	/// picture; other numbers return null.
	/// </summary>
	private GameObject startRotating(UInt32 uNumber)
	{
		if (uNumber < 1 || uNumber > 3)
		{
			return null;
		}
		GameObject iniGO;
		exSpriteAnimation anim;
		String sName = String.Format("rotator{0:00}", uNumber);
		iniGO = GameObject.Find(sName);

		if (iniGO != null)
		{
			GameObject trRect = GameObject.Find(sName + "rect");
			Transform rectTr = trRect.GetComponent<Transform>();
			trRect.renderer.enabled = false;

			GameObject trRectCont = GameObject.Find(sName + "rectContent");
			Transform rectTrCont = trRectCont.GetComponent<Transform>();
			trRectCont.renderer.enabled = false;

			anim = iniGO.GetComponent<exSpriteAnimation>();
			if (anim == null)
			{
				iniGO.AddComponent<exSpriteAnimation>();
				anim = iniGO.GetComponent<exSpriteAnimation>();
			}

			anim.Play(sName);
		}

		return iniGO;
	}

	/// <summary>
	/// Stops a reel by playing its stopping animation, showing its frame and setting the picture to
	/// the head outcome's type for that reel.
	/// </summary>
	private GameObject stopRotating(UInt32 uNumber)
	{
		if (uNumber < 1 || uNumber > 3)
		{
			return null;
		}
		GameObject iniGO;
		exSpriteAnimation anim;
		String sName = String.Format("rotator{0:00}", uNumber);
		iniGO = GameObject.Find(sName);

		if (iniGO != null)
		{
			anim = iniGO.GetComponent<exSpriteAnimation>();
			if (anim == null)
			{
				iniGO.AddComponent<exSpriteAnimation>();
				anim = iniGO.GetComponent<exSpriteAnimation>();
			}

			if (anim.IsPlaying(""))
				anim.Stop();

			anim.Play(sName + "_twist");

			GameObject trRect = GameObject.Find(sName + "rect");
			trRect.renderer.enabled = true;

			GameObject trRectCont = GameObject.Find(sName + "rectContent");
			trRectCont.renderer.enabled = true;

			// Reel n shows the outcome's n-th type; a wildcard gets a new random picture on every
			// call.
			exSprite sprite = trRectCont.GetComponent<exSprite>();
			sprite.SetSprite(sprite.atlas,
				sprite.atlas.GetIndexByName(((wellOneItem)pseodoRandomArray[0]).getAtlasIndexName(uNumber)),
				false);

			if (uNumber == 1)
			{
				Invoke("timer01Tick", fDeltaShiftTime);
			}
			else
				if (uNumber == 2)
				{
					Invoke("timer02Tick", fDeltaShiftTime);
				}
				else
					if (uNumber == 3)
					{
						Invoke("timer03Tick", fDeltaShiftTime);
					}
		}

		// Runs even if the reel object is missing, so the rate control is unlocked at the end of
		// every spin.
		if (uNumber == 3)
		{
			rateProcessing.canProcess = true;
		}
		return iniGO;
	}

	private void timer01Tick()
	{
	}

	private void timer02Tick()
	{
	}

	private void timer03Tick()
	{
	}

	private void timerTick(UInt32 uNumber)
	{
		String sName = String.Format("rotator{0:00}rect", uNumber);

		GameObject obj = GameObject.Find(sName);
		Transform trans = obj.GetComponent<Transform>();

		obj.GetComponent<Transform>().position = new Vector3(trans.position.x, trans.position.y + uDeltaShiftLen, trans.position.z);
	}

	/// <summary>
	/// Decides and starts the payout after the last reel stops. When runCount is 0 it returns true
	/// at once, with no payout and no controls switched back on.
	/// </summary>
	private Boolean checkHit()
	{
		if (pseodoRandomArray == null)
		{
			return false;
		}

		Boolean isHit = false;

		if (Config.runCount == 0)
		{
			return true;
		}

		// Wildcards count in the match, but the payout below uses the head outcome's own factor,
		// not the matched entry's.
		foreach (wellOneItem item in WellItems)
		{
			if (wellOneItem.Compare(item, (wellOneItem)pseodoRandomArray[0]))
			{
				isHit = true;

				break;
			}
		}

		if (isHit)
		{
			// Two pulses: the reels grow at 0.3 s and 0.9 s and shrink at 0.6 s and 1.2 s.
			Invoke("setScaleAbove", 0.3f);
			Invoke("setScaleNormal", 0.6f);
			Invoke("setScaleAbove", 0.9f);
			Invoke("setScaleNormal", 1.2f);
			iCount = (Int32)uFinalWinCoinsCount;

			// For example, rate 5 on three coins (factor 25) wins 125, so fDeltaTime = 0.5 / 125 =
			// 0.004 s per counted coin.
			uWinCoinsCount = (UInt32)(iRate * ((wellOneItem)pseodoRandomArray[0]).factor);

			fDeltaTime = fDelay / uWinCoinsCount;

			txtWinCoinsCount.text = String.Format("{0}", uWinCoinsCount);

			// The coin flight and count-up start after the pulses; controls stay off until
			// CoinsAnimationEnded.
			Invoke("coinsFlowRoutine", 1.5f);

			if (TutorialHelper.instance != null)
			{
				TutorialHelper.instance.ShowTutorial(152, GameObject.Find("rate"), 0.0f);
			}
		}
		else
		{
			GameObject.Find("handle").GetComponent<handleProcessing>().bNeedProcessing = true;
			GameObject.Find("exitButton").GetComponent<exitButtonProcessing>().bNeedProcessing = true;
			infoButtonClickProcessing.bNeedProcessing = true;

			if (TutorialHelper.instance != null)
			{
				TutorialHelper.instance.ShowTutorial(153, GameObject.Find("paperHelper"), 0.0f);
			}
		}

		// With no stake left, the session ends after 2.5 s; winnings held in uFinalWinCoinsCount
		// are still returned by Exit.
		if (uCurrentCoins == 0)
		{
			GameObject.Find("handle").GetComponent<handleProcessing>().bNeedProcessing = false;

			Invoke("Exit", 2.5f);
		}

		return isHit;
	}

	private void coinsFlowRoutine()
	{
		coins.startCoinsMOvement();

		Invoke("count", fDeltaTime);
	}

	private void setScaleAbove()
	{
		setScale(fResizeScale);
	}
	private void setScaleNormal()
	{
		setScale(1.0f);
	}

	/// <summary>
	/// Raises the shown total by one per tick while the win label shows what is left. For example,
	/// with a total of 10 and a win of 5, the total reads 11 to 15 and the win reads 4 to 0, then
	/// the total pulses.
	/// </summary>
	private void count()
	{
		if (iCount < uFinalWinCoinsCount + uWinCoinsCount)
		{
			iCount++;
			txtFinalCoinsCountText.text = String.Format("{0}", iCount);
			txtWinCoinsCount.text = String.Format("{0}", uWinCoinsCount - (iCount - uFinalWinCoinsCount));

			Invoke("count", fDeltaTime);
		}
		else
		{
			Invoke("resizeOn", 0.3f);
		}
	}
	/// <summary>
	/// Grows the total label by 1.3 and shrinks it 0.3 s later; the two factors multiply back to
	/// the original size.
	/// </summary>
	private void resizeOn()
	{
		Vector3 scale;

		scale = txtFinalCoinsCountText.gameObject.transform.localScale;

		scale.Scale(new Vector3(fResizeScale, fResizeScale, fResizeScale));

		txtFinalCoinsCountText.gameObject.transform.localScale = scale;

		Invoke("resizeOff", 0.3f);
	}

	private void resizeOff()
	{
		Vector3 scale = txtFinalCoinsCountText.gameObject.transform.localScale;
		scale.Scale(new Vector3(0.7692308f, 0.7692308f, 0.7692308f));
		txtFinalCoinsCountText.gameObject.transform.localScale = scale;
	}

	/// <summary>
	/// Tweens the pictures of non-wildcard reels, so a one-coin win pulses only reel 1, and
	/// rescales the win label at once. Grow and shrink calls must alternate, because the label
	/// scale is multiplied rather than set.
	/// </summary>
	private void setScale(Single fScale)
	{
		for (Int32 i = 1; i <= 3; i++)
		{
			if (((wellOneItem)pseodoRandomArray[0]).getTypeAtIndex(i) != itemTypes.typeAny)
			{
				String name = String.Format("rotator{0:00}rectContent", i);
				GameObject go = GameObject.Find(name);
				if (go != null)
				{
					iTween.ScaleTo(go, iTween.Hash("x", fScale, "y", fScale,
													"z", 1, "time", 0.3f, "islocal", true));
				}
			}
		}

		if (fScale > 1)
		{
			Vector3 scale;

			scale = txtWinCoinsCount.gameObject.transform.localScale;

			scale.Scale(new Vector3(fResizeScale, fResizeScale, fResizeScale));

			txtWinCoinsCount.gameObject.transform.localScale = scale;
		}
		else
		{
			Vector3 scale = txtWinCoinsCount.gameObject.transform.localScale;
			scale.Scale(new Vector3(0.7692308f, 0.7692308f, 0.7692308f));
			txtWinCoinsCount.gameObject.transform.localScale = scale;
		}
	}

	/// <summary>
	/// Chains the opening tutorials: after 150 it shows 151 on the handle, and after 151 it
	/// re-enables the controls that Start switched off.
	/// </summary>
	private void TutorialCompleteHandler(int num)
	{
		if (num == 150)
		{
			// Cleared first and set again only when 151 is shown, so a missing handle ends the
			// chain.
			TutorialHelper.instance.TutorialCompletedAction = null;

			GameObject handle = GameObject.Find("handle");
			if (handle != null && TutorialHelper.instance != null)
			{
				TutorialHelper.instance.TutorialCompletedAction = TutorialCompleteHandler;
				TutorialHelper.instance.ShowTutorial(151, handle, 0f);
			}
		}
		else if (num == 151)
		{
			GameObject.Find("handle").GetComponent<handleProcessing>().bNeedProcessing = true;
			GameObject.Find("exitButton").GetComponent<exitButtonProcessing>().bNeedProcessing = true;
			infoButtonClickProcessing.bNeedProcessing = true;
		}
	}

	private void Awake()
	{
		SpriteTexturesController.ChangeAllTexturesInScene();
	}

	private void Start()
	{
		// At 960x640, an orthographic size of half the height gives one world unit per pixel.
		if(Screen.width == 960 && Screen.height == 640)
		{
			Camera.main.orthographicSize = 320;
		}

		if (!Config.IsTotorialWasShown(150))
		{
			GameObject.Find("handle").GetComponent<handleProcessing>().bNeedProcessing = false;

			GameObject.Find("exitButton").GetComponent<exitButtonProcessing>().bNeedProcessing = false;
			infoButtonClickProcessing.bNeedProcessing = false;
		}

		TutorialHelper.instance.TutorialCompletedAction = TutorialCompleteHandler;
		TutorialHelper.instance.ShowTutorial(150);

		// The first run seeds a guaranteed first win.
		Initialisation(Config.runCount == 1 ? true : false);

		FlurryAgent.Instance.LogEvent("Level_bonus_weel_duration", true);

		if (bgMusicController.instance != null)
		{
			bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.farmBonus);
		}
	}

	/// <summary>
	/// While spinning, stops reel i once timeout passes rotatorsTime[i] (1, 2 and 3 s), each reel
	/// only once thanks to its flag. After reel 3 stops, it resets the timer and checks the result.
	/// </summary>
	private void Update()
	{
		if (isRotating)
		{
			for (Int32 i = 0; i < isRotatingOnePart.Length; i++)
			{
				if (timeout > rotatorsTime[i] && isRotatingOnePart[i] == true)
				{
					stopRotating((UInt32)(i + 1));

					isRotatingOnePart[i] = false;

					if (i == isRotatingOnePart.Length - 1)
					{
						isRotating = false;

						timeout = 0;

						checkHit();
					}
				}
			}

			timeout += Time.deltaTime;
		}
	}

	/// <summary>
	/// Called when the handle animation ends. It locks the rate, ignores presses during a spin and
	/// exits on an empty stake; otherwise it charges the rate, advances the queue and starts all
	/// reels.
	/// </summary>
	public void HandlePressed()
	{
		rateProcessing.canProcess = false;

		if (isRotating)
		{
			return;
		}

		if (uCurrentCoins == 0)
		{
			Exit();
			return;
		}

		spinCount++;

		// Counted before any lowering below, so the statistics record the chosen rate rather than
		// the charged one.
		if (iRate == 1)
			iRate1xCount++;
		else if (iRate == 2)
			iRate2xCount++;
		else if (iRate == 5)
			iRate5xCount++;
		else if (iRate == 10)
			iRate10xCount++;

		// Steps the rate down until it is affordable. For example, with 3 coins at rate 10 it goes
		// 10 → 5 → 2, and 2 coins are charged.
		while (uCurrentCoins < (UInt32)iRate)
		{
			if (iRate == 10)
				iRate = 5;
			else if (iRate == 5)
				iRate = 2;
			else if (iRate == 2)
				iRate = 1;

			rateProcessing rate = GameObject.Find("rate").GetComponent<rateProcessing>();
			if (rate != null)
			{
				rate.setRate(iRate);
			}
		}

		if (uCurrentCoins >= iRate)
		{
			uCurrentCoins -= (UInt32)iRate;
			txtCoinsCount.text = String.Format("{0}", uCurrentCoins);

			// Advances to the next precomputed outcome. Used outcomes go to the end of the list,
			// so it cycles after 192 spins.
			if (pseodoRandomArray[0] != null)
				pseodoRandomArray.Add(pseodoRandomArray[0]);
			pseodoRandomArray.RemoveAt(0);

			for (Int32 i = 0; i < isRotatingOnePart.Length; i++)
			{
				startRotating((UInt32)(i + 1));
				isRotatingOnePart[i] = true;
			}

			isRotating = true;
		}

		// The exit button stays off during the spin; checkHit or CoinsAnimationEnded turn it back
		// on.
		GameObject.Find("exitButton").GetComponent<exitButtonProcessing>().bNeedProcessing = false;
	}

	/// <summary>
	/// Banks the latest payout, saves stake plus winnings through Config and re-enables the
	/// controls.
	/// </summary>
	public void CoinsAnimationEnded()
	{
		uFinalWinCoinsCount += uWinCoinsCount;
		Config.SetCurrentCoinsPlay(Convert.ToInt32(uCurrentCoins + uFinalWinCoinsCount));
		uWinCoinsCount = 0;
		txtWinCoinsCount.text = String.Format("{0}", uWinCoinsCount);
		
		GameObject.Find("handle").GetComponent<handleProcessing>().bNeedProcessing = true;
		GameObject.Find("exitButton").GetComponent<exitButtonProcessing>().bNeedProcessing = true;
		infoButtonClickProcessing.bNeedProcessing = true;
	}

	/// <summary>
	/// Ends the session once: it returns stake plus winnings to the overall total, fades out, loads
	/// the next scene after 0.51 s and logs analytics. The isExiting flag stops a second caller
	/// from paying out twice.
	/// </summary>
	public void Exit()
	{
		if (isExiting)
		{
			return;
		}
		isExiting = true;

		Config.SetTutorialWasShown(154, true);

		Config.increaseFullCoinsCount(Convert.ToInt32(uCurrentCoins + uFinalWinCoinsCount));

		ResourceMenu_Main.UpdateCoinsCount();

		if (blackPlane != null)
		{
			blackPlane.SetActive(true);
			blackPlane.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
			blackPlane.transform.localScale *= 100.0f;
			blackPlane.animation.Play("GUIFadeIn");
		}

		Invoke("gotoNextLevel", 0.51f);

		FlurryAgent.Instance.EndTimedEvent("Level_bonus_weel_duration");

		Dictionary<String, String> qDict = new Dictionary<String, String>();
		qDict.Add("start_coins", uStartCoinsCount.ToString());
		qDict.Add("win_coins", uFinalWinCoinsCount.ToString());
		qDict.Add("spin_count", spinCount.ToString());
		qDict.Add("rate_1x_count", iRate1xCount.ToString());
		qDict.Add("rate_2x_count", iRate2xCount.ToString());
		qDict.Add("rate_5x_count", iRate5xCount.ToString());
		qDict.Add("rate_10x_count", iRate10xCount.ToString());

		FlurryAgent.Instance.LogEvent("Level_bonus_well_end", qDict, false);
	}

	/// <summary>
	/// Always loads the SceneLoader scene, naming the menus scene on the maps menu or else the Map
	/// scene as the one to load next.
	/// </summary>
	private void gotoNextLevel()
	{
		if (MenuAll_cameraScript.isMapInPrefab)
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

	private static void OnTimedEvent(System.Object source, System.Timers.ElapsedEventArgs e)
	{
		Debug.Log("OnTimedEvent");
	}
}
