/*
 * Runs the boot scene: it picks the UI language, starts loading the menu scene with activation
 * held back, and shows one full-screen splash per timeouts entry. Update advances the splashes
 * only after an age is set. Until then it opens the terms dialog, whose callbacks set the age,
 * start the network services and restart the timer. Passing the last splash, or a missing image,
 * lets the menu scene activate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadController : MonoBehaviour
{
	public float [] timeouts;
	
	private int currentSplashIndex;
	
	private GameObject cube;
    private Texture2D [] texture;
	
	private AsyncOperation async;

	float deltaTimme = 0;

	bool dontOpenAgain;

	void Start ()
	{
		// In the editor with no age set (-1), an adult age is set and services start directly, so
		// Update never waits for the terms dialog.
		if(Config.ageOfGamer == -1 && Application.isEditor)
		{
			Config.ageOfGamer = 99;
			InitNetworkBasedServises();
		}

		bool firstStart = FirstStartSettings();
		
		//init lang
		string currentLang = "en";

		// Only these five system languages change the code; every other language keeps "en".
		switch(Application.systemLanguage)
		{
			case SystemLanguage.Russian: currentLang = "ru"; break;
			case SystemLanguage.Ukrainian: currentLang = "ua"; break;
			case SystemLanguage.French: currentLang = "fr"; break;
			case SystemLanguage.Spanish: currentLang = "sp"; break;
			case SystemLanguage.German: currentLang = "de"; break;
		}


		Config.setCurrentLang(currentLang);

		// A coroutine runs synchronously up to its first yield, so async is assigned and its
		// activation disabled before the lines below read it.
		StartCoroutine("AsyncLoader");

		//если спланшей нет - сразу запускаем сцену
		if(timeouts == null || timeouts.Length == 0)
		{
			async.allowSceneActivation = true;
			return;
		}
		
		texture = new Texture2D[timeouts.Length];
		
		string imagePath = string.Empty;
		string imageName = string.Empty;
		
		for(int i = 0; i < timeouts.Length; i++)
		{
			// For i = 0 the name is splash-00-1136x640; LoadTexture prefixes the folder and may
			// try an @2x variant first.
			imageName = "splash-" + string.Format("{0:00}-", i) + "1136x640";
			imagePath = "splashImages/splash-" + string.Format("{0:00}-", i) + "1136x640";
			
			Screen.fullScreen = true;
			
			texture[i] = SpriteTexturesController.LoadTexture(imageName, "splashImages");

			
			//если нет одной из текстур - чтобы не заполнять коллекцию ненужными значениями
			//выходим
			if(texture[i] == null)
			{
				async.allowSceneActivation = true;
				return;
			}
		}
		
		//исправляет искажения
		Camera.main.isOrthoGraphic = true;
		// Orthographic size is half the view height in world units, so at height 640 the view
		// spans 640 units and the cube scaled to the screen size fills it pixel for pixel.
		Camera.main.orthographicSize = (int)(Screen.height / 2);
		
		currentSplashIndex = 0;
		SetSplash(currentSplashIndex);


		deltaTimme = Time.time;

		//регистрация колбэков
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.AGE_VERIFICATION_CRITERIA_MET_IDENTIFIER, gameObject.name, "OnAgeVerificationCriteriaMet");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.AGE_VERIFICATION_CRITERIA_NOT_MET_IDENTIFIER, gameObject.name, "OnAgeVerificationCriteriaNotMet");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.AGE_VERIFICATION_PENDING_DIALOG_DISPLAY_IDENTIFER, gameObject.name, "OnAgeVerificationPendingDialogDisplay");

		CrystalPlugin.InitTerms();
	}
	
	void Update ()
	{
		if(async == null)
		{
			return;
		}

		//проверка спланшей на отображение
		if(currentSplashIndex >= timeouts.Length)
		{
			async.allowSceneActivation = true;
		}
		else
		{
			// Without a positive age the splash does not advance. The terms dialog opens once
			// after the current timeout, and dontOpenAgain blocks repeats until the pending-dialog
			// callback clears it.
			if(Config.ageOfGamer > 0)
			{
				if(Time.time - deltaTimme > timeouts[currentSplashIndex])
				{
					deltaTimme = Time.time;
					
					currentSplashIndex++;
					SetSplash(currentSplashIndex);
				}
			}
			else
			{
				if(Time.time - deltaTimme > timeouts[currentSplashIndex] && dontOpenAgain == false)
				{
					CrystalPlugin.ShowTerms();

					dontOpenAgain = true;
				}
			}
		}
		
	}
	
	private void SetSplash(int index)
	{
		if(index >= timeouts.Length)
		{
			return;
		}
		
		if(cube == null)
		{
			cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
			
			cube.transform.localScale = new Vector3(Screen.width, Screen.height, 1);
			cube.transform.rotation = new Quaternion(0, 0, 180, 0);
			cube.renderer.material.shader = Shader.Find("ex2D/Alpha Blended");
		}
		
		cube.renderer.material.mainTexture = texture[index];
	}
	
	/// <summary>
	/// Returns false once runCount is above 1. Otherwise it selects gyro controls with sensitivity
	/// 0, puts ITEM_WEAPON_ROGATKA in slot 0, then returns true.
	/// </summary>
	public static bool FirstStartSettings()
	{
		//если не первый запуск
		if(Config.runCount > 1)
		{
			return false;
		}
		
		//для первого запуска самый быстрый элемент управления - гироскоп
		Config.SetGameControls(Config.CONTROLS_GYRO);
		Config.SetGameControlsSensitivity(Config.CONTROLS_GYRO, 0);
		
		Config.SetWeaponInSlot(0, Config.ITEM_WEAPON_ROGATKA);
		
		return true;
	}

	IEnumerator AsyncLoader()
	{
		async = Application.LoadLevelAsync(Config.SCENE_MENU_ALL);
		async.allowSceneActivation = false;
		
		yield return async;
    }

	void OnAgeVerificationCriteriaMet(string message)
	{
		// Setting an age and restarting the timer gives the current splash its full timeout before
		// Update advances.
		Config.ageOfGamer = 99;

		InitNetworkBasedServises();

		deltaTimme = Time.time;
	}

	void OnAgeVerificationCriteriaNotMet(string message)
	{
		Config.ageOfGamer = 1;

		InitNetworkBasedServises();

		deltaTimme = Time.time;
	}

	public void OnAgeVerificationPendingDialogDisplay( string message )
	{
		dontOpenAgain = false;

		deltaTimme = Time.time;
	}

	void OnDestroy()
	{
		SpriteTexturesController.removeAllTextures();

		PurchasePlugin.initCompleteNotification -= initPurchaseCompleteSucsses;
	}

	private void initPurchaseCompleteSucsses()
	{
		// Unsubscribes itself so the restore runs once per PurchasePlugin.Init; OnDestroy removes
		// it too in case init never completed.
		PurchasePlugin.initCompleteNotification -= initPurchaseCompleteSucsses;

		//RestoreItem
		if(PurchasePlugin.alreadyPurchasedProducts != null)
		{
			foreach (string productIdentifier in PurchasePlugin.alreadyPurchasedProducts)
			{
				PurchaseController.RestoreItem(productIdentifier);
			}
		}
	}

	void InitNetworkBasedServises()
	{
		//flurry
		FlurryAgent.Instance.StartSession(Config.FLURRY_KEY);

		Dictionary<string, string> flurryParam = new Dictionary<string, string>();
		flurryParam.Add("SKU", "ROWGPLAY");
		FlurryAgent.Instance.LogEvent("Channel", flurryParam, false);
		
		//twitter
		TwitterBinding.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
		
		//facebook
		FacebookPlugin.Init();
		
		//purchase
		PurchasePlugin.initCompleteNotification += initPurchaseCompleteSucsses;
		PurchasePlugin.Init();

		//fuse
		FuseMainController.Init();
		
		//SuperSonic
		SuperSonicManager.Init();
	}
}
