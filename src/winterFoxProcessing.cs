/*
 * Drives the fox in the winter level. The end-of-move handlers open the red cover (box 1) or the
 * green cover (box 2). OnEndFoxOpenBox then draws dog (result 0) or pig (double the stake), writes
 * the result into winter_bonus_level_01 and counts the winCoins label one coin per step over the
 * current clip's playing time. The dog and pig end handlers close the opened cover and report the
 * outcome to the main script one second later.
 */
using System;
using UnityEngine;

public class winterFoxProcessing : MonoBehaviour 
{
	public GameObject goRebBoxCover;
	public GameObject goGreenBoxCover;
	/// <summary>
	/// Coins counted so far; starts at 1 and is not reset.
	/// </summary>
	private int counter = 1;
	public winter_bonus_level_01			mainScript;
	
	uint   uSelectedBox;
	uint   uResult;
	float  fDeltaTime;
	int    iStartCoins;

    TextMesh  tm;
	
	private void OnPlayStepAudio()
	{
		if(Config.soundsIsOn && audio != null)
			audio.Play();
	}
	
	void Initialaze()
	{
		if(!goRebBoxCover)
		    goRebBoxCover = GameObject.Find("rebBoxCover");
		if(!goGreenBoxCover)
		    goGreenBoxCover = GameObject.Find("greenBoxCover");
		uSelectedBox = 0;
		uResult      = 0;
		if(!mainScript)
			mainScript = Camera.main.GetComponent("winter_bonus_level_01") as winter_bonus_level_01; 
	}
	
	
	// Use this for initialization
	void Start () 
	{
		Initialaze();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Without withStop, the clip is only kept from looping and ends on its own; withStop halts it
	/// at once.
	/// </summary>
	void StopAudio(bool withStop = false)
	{
		audio.loop = false;
		if(withStop)
		    audio.Stop();
	}
	void OnEndFoxBeginMove()
	{
		StopAudio();
	}
	
	void OnSoundOPenBox()
	{
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_winterOpenBox);
	}
	
	void OnEndFoxFirstBoxMove()
	{
		gameObject.GetComponent<exSpriteAnimation>().Play("FoxOpenBoxAnimation");
		SpriteTexturesController.ChangeTextures(gameObject);
		if(goRebBoxCover != null)
			goRebBoxCover.GetComponent<exSpriteAnimation>().Play("CoverRedOpening");
		uSelectedBox = 1;
		StopAudio(true);
	}
	
	void OnEndFoxSecondMove()
	{
		// Moves the fox 250 units right before the green box opens.
		gameObject.transform.position = new Vector3(gameObject.transform.position.x + 250, gameObject.transform.position.y, gameObject.transform.position.z);
		gameObject.GetComponent<exSpriteAnimation>().Play("FoxOpenBoxAnimation");
		SpriteTexturesController.ChangeTextures(gameObject);
		if(goGreenBoxCover != null)
			goGreenBoxCover.GetComponent<exSpriteAnimation>().Play("CoverGreenOpening");
		uSelectedBox = 2;
		StopAudio(true);
	}
	
	void OnEndFoxOpenBox()
	{
		// Int bounds exclude 3, so the result is 1 (dog, result 0) or 2 (pig, double the stake),
		// equally likely.
		uResult = (uint)UnityEngine.Random.Range(1,3);
		iStartCoins = mainScript.iStartCoinsCoint;
		if(uResult == 1)
        {
			bgMusicController.instance.PlayEffect(AudioEffect_.effect_winterLose);
			gameObject.GetComponent<exSpriteAnimation>().Play("FoxGetDogAnimation");
			SpriteTexturesController.ChangeTextures(gameObject);
			mainScript.resultCoinsCount = 0;
		}
		else
		{
			bgMusicController.instance.PlayEffect(AudioEffect_.effect_winterWin);
			gameObject.GetComponent<exSpriteAnimation>().Play("FoxGetPigAnimation");
			SpriteTexturesController.ChangeTextures(gameObject);
			mainScript.resultCoinsCount = iStartCoins * 2;
		}
		float fAnimationTimeout = gameObject.GetComponent<exSpriteAnimation>().GetCurrentAnimation().length
			/ gameObject.GetComponent<exSpriteAnimation>().GetCurrentAnimation().speed;
		// Spreads the count over the clip's playing time: a 2 s clip and a stake of 40 give 0.05 s
		// per coin.
		fDeltaTime = fAnimationTimeout / (iStartCoins);
		Invoke("recCoins", fDeltaTime);
        tm = GameObject.Find("winCoins").GetComponent<TextMesh>();
	}
	
	/// <summary>
	/// Each step shows the stake minus or plus counter: a stake of 40 counts from 39 down to 0, or
	/// from 41 up to 80. The label is then pulsed to 1.5 times and back.
	/// </summary>
	void recCoins()
	{
		if(uResult == 1)
        {
            tm.text = string.Format("{0}", iStartCoins - counter);
		}
		else if(uResult == 2)
			tm.text = string.Format("{0}", iStartCoins + counter);

		if(counter != iStartCoins) 
		{
			Invoke("recCoins", fDeltaTime);
		}
		else {
			iTween.ScaleBy(GameObject.Find("winCoins"), iTween.Hash("amount", Vector3.one * 1.5f,
													  "time", 0.3f,
			                                          "easetype", iTween.EaseType.linear));
			iTween.ScaleBy(GameObject.Find("winCoins"), iTween.Hash("amount", Vector3.one / 1.5f,
			                                                        "time", 0.3f,
			                                                        "easetype", iTween.EaseType.linear,
				                                                    "delay", 0.3f));
		}
        counter++;
	}
	
	void resizeOff()
	{
		Vector3 v3 = GameObject.Find("winCoins").transform.localScale;
		v3.Scale(new Vector3(1f/1.5f, 1f/1.5f, 1f/1.5f));
		GameObject.Find("winCoins").transform.localScale = v3;
	}
	
	void OnEndFoxGetDog()
	{
		OnFoxEndAnimation();
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_winterCoinsDownFlow);
	}
	
	void OnEndFoxGetPig()
	{
		OnFoxEndAnimation();
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_winterFoxHappy);
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_winterCoinsUpFlow);
	}
	
	/// <summary>
	/// Closes whichever cover was opened. With no box chosen (0), no cover closes, but the report
	/// is still sent one second later.
	/// </summary>
	void OnFoxEndAnimation()
	{
		if(uSelectedBox == 1)
		{
			if(goRebBoxCover != null)
				goRebBoxCover.GetComponent<exSpriteAnimation>().Play("CoverRedCloging");
		}
		else if(uSelectedBox == 2)
		{
			if(goGreenBoxCover != null)
			    goGreenBoxCover.GetComponent<exSpriteAnimation>().Play("CoverGreenClosing");
		}
		Invoke("OnFinishAllAnimations", 1);
	}
	
	void OnFinishAllAnimations()
	{
		// Reports whether the outcome was a win.
		mainScript.OnFinishAllAnimations(uResult == 2 ? true : false);
	}
}
