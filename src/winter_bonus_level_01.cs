/*
 * Runs the winter bonus level, where the player picks a red or green box. Initialisation charges
 * the start coins, and Start fades the scene in and may hold taps until tutorials 250 and 251
 * finish. Update hit-tests clicks against both boxes. A pick starts the fox animation and blocks
 * further taps. OnFinishAllAnimations then calls Exit, which logs the outcome to Flurry, fades out
 * and loads the next scene through "SceneLoader" after 0.51 s.
 */
using UnityEngine;
using System.Collections.Generic;

public class winter_bonus_level_01 : MonoBehaviour
{
		
    public GameObject blackPlane; 		//Затемнение перехода между уровнями
    public GameObject loading; 			//Колёсико при создании Оранжа
    public int iStartCoinsCoint;		//Монеты, потраченные на запуск бонуса
	
	/// <summary>
	/// Each assignment adds the assigned value, not the difference, to the player's total coins:
	/// setting 10 and then 15 adds 25.
	/// </summary>
	public int resultCoinsCount
	{
		get { return _resultCoinsCount; }
		set
		{
			_resultCoinsCount = value;
            Config.increaseFullCoinsCount(_resultCoinsCount);
            ResourceMenu_Main.UpdateCoinsCount();
		}
	}
	private int _resultCoinsCount = 0;		//Результирующие монеты
	
	
    /// <summary>
    /// Static, so other scripts can read it without a reference. It is true from a box pick until
    /// the animations finish or this object is destroyed.
    /// </summary>
    static public bool notProcessButtons = false;
    private GameObject goRedBox;
    private GameObject goGreenBox;
    private GameObject goFox;
    /// <summary>
    /// Gates box taps: false until both tutorials 250 and 251 finish (when tutorial 250 has not
    /// been shown) and again after a box is chosen.
    /// </summary>
    private bool bCanPsocessing;
	/// <summary>
	/// Stays "----" until a box is picked; Exit logs it as selected_box.
	/// </summary>
	private string selectedBox = "----";
	
	//====================================================================================================
	// Первоначальная инициализация
	//----------------------------------------------------------------------------------------------------
    void Initialisation()
    {
        if (goRedBox == null)
        {
            goRedBox = GameObject.Find("rebBox");
        }
        if (goGreenBox == null)
        {
            goGreenBox = GameObject.Find("greenBox");
        }
        if (goFox == null)
        {
            goFox = GameObject.Find("fox");
        }

        bCanPsocessing = true;

        //Если на уровне buidel запущен по умолчанию, устанавливаем кол-во монет на 88
        if (LevelAwards.coinsCountOnLevel == 0)
        {
            // A level count of zero, as when the scene is started on its own, falls back to
            // charging 88 coins.
            iStartCoinsCoint = 88; //Это для отладки winter бонус уровня
        }
        else
        {
            iStartCoinsCoint = LevelAwards.coinsCountOnLevel;
        }

        //Удаляем монеты, требуемые для запуска
        Config.decreaseFullCoinsCount(iStartCoinsCoint);
        // Refreshes the coin display after the deduction so it shows the charged total.
        ResourceMenu_Main.UpdateCoinsCount();
    }
	//====================================================================================================
	// Загрузка текстур
	//----------------------------------------------------------------------------------------------------
	void Awake()
	{
		SpriteTexturesController.ChangeAllTexturesInScene();
	}
	
	//====================================================================================================
	// Первоначальная инициализация
	//----------------------------------------------------------------------------------------------------
	void Start ()
	{
        notProcessButtons = false;
		if(blackPlane!=null)
		{
			blackPlane.SetActive(true);
			blackPlane.transform.position = new Vector3(0,0,0);
			// Enlarges the fade plane by 100 so it covers the view before the fade animation
			// plays.
			blackPlane.transform.localScale *= 100;
			blackPlane.animation.Play("GUIFadeOut");
			Invoke("DisableBlackPlane", 0.51f);
		}
	
		// Runs before the tutorial check so the gate below can override the true that
		// Initialisation sets.
		Initialisation();
		GameObject.Find("winCoins").GetComponent<TextMesh>().text = string.Format("{0}", iStartCoinsCoint);
		FlurryAgent.Instance.LogEvent("Level_bonus_winter_duration", true);

        if (bgMusicController.instance != null)
            bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.winterBonus);

		//Если туториал ещё не везде показали, то не обрабатываем ничего
        if (TutorialHelper.instance != null)
        {
			TutorialHelper.instance.TutorialCompletedAction = TuturialCompleteHandller;
			// Taps stay blocked only when tutorial 250 has not been shown before; otherwise they
			// remain enabled right away.
			if (!Config.IsTotorialWasShown(250)) bCanPsocessing = false;
            TutorialHelper.instance.ShowTutorial(250);
        }

	}
	
	void TuturialCompleteHandller(int num)
	{
		if(num==250)
		{
			// Sets the handler again before showing 251, so that the completion of 251 is also
			// routed here.
			TutorialHelper.instance.TutorialCompletedAction = TuturialCompleteHandller;
			TutorialHelper.instance.ShowTutorial(251);
		}
		else if(num==251)
		{
			// Completion of the second tutorial is what reopens box taps.
			bCanPsocessing = true;
		}
	}
	
	void DisableBlackPlane()
	{
		blackPlane.SetActive(false);
	}
	
	//=== Обработка выбора коробки ====
	void Update()
	{
		Rect rcg1, rcg2;
		if(Input.GetMouseButtonDown(0) && bCanPsocessing)
		{
			Vector2 mousePos;
			Vector3 testPos;
			mousePos = Input.mousePosition;
			if(goRedBox)
			{
				// Projects the click to the box's depth before testing it against the box
				// rectangle.
				testPos = Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, goRedBox.GetComponent<Transform>().position.z));		
				// Builds the rectangle from the collider's centre and size. The red box is tested
				// first, so a click inside both rectangles picks red.
				rcg1 = new Rect(goRedBox.GetComponent<BoxCollider>().center.x - goRedBox.GetComponent<BoxCollider>().size.x/2, goRedBox.GetComponent<BoxCollider>().center.y - goRedBox.GetComponent<BoxCollider>().size.y/2, goRedBox.GetComponent<BoxCollider>().size.x, goRedBox.GetComponent<BoxCollider>().size.y);
				if(rcg1.Contains(testPos)) 
				{
					bCanPsocessing = false;
					OnMouseProcessingRedBox();
					return;
				}
			}
			if(goGreenBox)
			{
				testPos = Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, goGreenBox.GetComponent<Transform>().position.z));		
				// Unlike the red box, this rectangle is shifted 250 units right of the collider's
				// centre.
				rcg2 = new Rect(goGreenBox.GetComponent<BoxCollider>().center.x + 250 - goGreenBox.GetComponent<BoxCollider>().size.x/2, goGreenBox.GetComponent<BoxCollider>().center.y - goGreenBox.GetComponent<BoxCollider>().size.y/2, goGreenBox.GetComponent<BoxCollider>().size.x, goGreenBox.GetComponent<BoxCollider>().size.y);
				if(rcg2.Contains(testPos)) 
				{
					// Either pick blocks further taps.
					bCanPsocessing = false;
					OnMouseProcessingGreenBox();
					return;
				}
			}
			
		}
	}
	//====================================================================================================
	// Обработка красного ящика
	//----------------------------------------------------------------------------------------------------
	void OnMouseProcessingRedBox()
	{
        // Marks a pick as in progress; it stays set until OnFinishAllAnimations or OnDestroy
        // clears it.
        notProcessButtons = true;
	
		//Загрузка текстур. начало
		if (goFox != null)
		{
			goFox.GetComponent<exSpriteAnimation>().Play("FoxFirstBoxMoveAnimation"); //Воинственно бросаем лису в касяк

			// Runs after Play on the fox's exSpriteAnimation.
			SpriteTexturesController.ChangeTextures(goFox);
		}
		//Загрузка текстур. конец
		selectedBox = "red";
	}
	
	
	//====================================================================================================
	// Обработка зелёного ящика
	//----------------------------------------------------------------------------------------------------
	void OnMouseProcessingGreenBox()
	{
        notProcessButtons = true;
		//Загрузка текстур. начало
		if (goFox != null)
		{
			goFox.GetComponent<exSpriteAnimation>().Play("FoxSecondBoxMoveAnimation"); //Воинственно бросаем лису в касяк

			SpriteTexturesController.ChangeTextures(goFox);
		}
		//Загрузка текстур. конец
		selectedBox = "green";
	}
	
	//====================================================================================================
	// Обработка нажатия кнопки выхода из уровня
	//----------------------------------------------------------------------------------------------------
    public void Exit(int rez = 0)
    {
		//Переходный эффект взад
		if(blackPlane!=null)
		{
			blackPlane.SetActive(true);
			blackPlane.transform.position = new Vector3(0,0,0);
			blackPlane.transform.localScale *= 100;
			blackPlane.animation.Play("GUIFadeIn");
		}
		// The scene change is delayed 0.51 s, the same delay Start uses before hiding the fade
		// plane.
		Invoke("gotoNextLevel", 0.51f);
		
		FlurryAgent.Instance.EndTimedEvent("Level_bonus_winter_duration");
		Dictionary<string, string> logValues = new Dictionary<string, string>();
		logValues.Add("start_coins", iStartCoinsCoint.ToString());
		// With rez 0 only the start coins are logged; 1 adds the win fields with result "win", and
		// any other nonzero value logs "fail".
		if (rez != 0)
		{
			logValues.Add("win_coins", resultCoinsCount.ToString());
			logValues.Add("selected_box", selectedBox);
			logValues.Add("result", (rez == 1) ? "win" : "fail");
		}
		FlurryAgent.Instance.LogEvent("Level_bonus_winter_end", logValues, false);
    }
	
	
	//===============================================
	// Для перехода на следующий уровень
	//===============================================
	void gotoNextLevel()
	{
		SceneLoader.isShowTutorial = false;
		// Both branches go through the "SceneLoader" scene: to the maps menu inside "MenusAll"
		// when isMapInPrefab is set, otherwise to "Map".
		if(MenuAll_cameraScript.isMapInPrefab)
		{
			Config.CURRENT_MENU_SCENE = _MenuScenes.mapsMenu;
			SceneLoader.sceneNameToLoad = "MenusAll";
			Application.LoadLevel("SceneLoader");
		}
		else
		{
			SceneLoader.sceneNameToLoad = "Map";
			Application.LoadLevel("SceneLoader");
		}
	}
    //===============================================
    // Завершения всех анимаций
    //===============================================
    public void OnFinishAllAnimations(bool bResult)
    {
        notProcessButtons = false;
		// Maps true to 1 and false to -1 so that Exit logs a full result.
		Exit((bResult) ? 1 : -1);
    }
	
    //===============================================
    // При разрушении объекта
    //===============================================
    void OnDestroy()
    {
		// Clears the static flag so it does not stay set after this object is gone.
		notProcessButtons = false;
    }
}
