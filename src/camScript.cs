/*
 * Handles clicks on the campaign map. Awake finds the nine play buttons by scene name and rescales
 * every exScreenPosition from a 960x640 layout to the current screen. On each mouse press, Update
 * tests the click against a 96x96 square centred on each button, in a fixed order. The first hit
 * plays the fade on blackPlane, shows the loading text, stores the target scene name and schedules
 * LoadScene 0.51 s later. LoadScene then reads that stored name.
 */
using UnityEngine;

public class camScript : MonoBehaviour {
	const int MENU_ITEMS_Z_DEPH = 99;
		
	public GameObject blackPlane;		//Plane for fades.
	public GameObject loading;			//Texte loading..
	public GameObject itemsPreafab;		//Items Prefab, etc. Highscore level, Lock level, Stars, Photos etc.

	//Button for arrows.
	GameObject goArrowLeftButton;
	
	GameObject[] goMenuItems;
	
	GameObject goPlayCompaignButton;
	Transform comPlayCompaignButtonTransform;
	Transform comPlayCompaignButtonTransform1;
	Transform comPlayCompaignButtonTransform2;
	Transform comPlayCompaignButtonTransform3;
	Transform comPlayCompaignButtonTransform4;
	Transform comPlayCompaignButtonTransform5;
	Transform comPlayCompaignButtonTransform6;
	Transform comPlayCompaignButtonTransform7;
	Transform comPlayCompaignButtonTransform8;
	
	/// <summary>
	/// Set by Update on a hit and read by LoadScene after the delay.
	/// </summary>
	string sNextLevelName;
		
	exSprite _exSprite;
	exAtlas _exMenuItems;

	
	void Awake ()
	{   
		// Runs first, so the buttons are found and the screen positions are scaled before the
		// fallbacks below.
		InitObjects();
		
		//Plane - фейд.
		if(blackPlane == null)
		{
			blackPlane = GameObject.Find("Plane");
		}
		
		//"Текст - Загрузка."
		if(loading == null)
		{
			loading = GameObject.Find("LoadingText");
			// Only a loading text found by name is hidden here. One assigned in the inspector
			// keeps its scene state.
			loading.SetActive(false);
		}		
		
	}

	private void InitObjects()
	{
		//Получаем доступ к Объектам (GameObject)
		goPlayCompaignButton = GameObject.Find("playCompaignButton");			
		//Если объект в нашу систему был загружен,то
		if(goPlayCompaignButton)
		{			
			//Получаем доступ к Transform.
			comPlayCompaignButtonTransform = goPlayCompaignButton.GetComponent<Transform>();	
		}
		//Получаем доступ к Объектам (GameObject)
		comPlayCompaignButtonTransform1 = GameObject.Find("playCompaignButton1").GetComponent<Transform>();
		comPlayCompaignButtonTransform2 = GameObject.Find("playCompaignButton2").GetComponent<Transform>();
		comPlayCompaignButtonTransform3 = GameObject.Find("playCompaignButton3").GetComponent<Transform>();
		comPlayCompaignButtonTransform4 = GameObject.Find("playCompaignButton4").GetComponent<Transform>();
		comPlayCompaignButtonTransform5 = GameObject.Find("playCompaignButton5").GetComponent<Transform>();
		comPlayCompaignButtonTransform6 = GameObject.Find("playCompaignButton6").GetComponent<Transform>();
		comPlayCompaignButtonTransform7 = GameObject.Find("playCompaignButton7").GetComponent<Transform>();
		comPlayCompaignButtonTransform8 = GameObject.Find("playCompaignButton8").GetComponent<Transform>();	
		
		//Get all objects.
		GameObject[] gets = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		
		
		foreach(GameObject obj in gets)
		{
			exScreenPosition exScrPos = obj.GetComponent<exScreenPosition>();

			if(exScrPos != null)
			{
				// Scales in place from the 960x640 reference. For example, x = 480 on a 1920-wide
				// screen becomes 480 * 1920 / 960 = 960. Running this pass a second time would
				// scale the values again.
				exScrPos.x = exScrPos.x * Screen.width / 960f;
				exScrPos.y = exScrPos.y * Screen.height / 640f;
			}
		}
	}

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// True only on the frame the left button goes down, so holding the button does not trigger
		// repeatedly.
		if(Input.GetMouseButtonDown(0))
		{
			Vector2 tempMousePos = Input.mousePosition;
			
			if(goPlayCompaignButton)
			{
				// Converts the click to world space at the button's depth, so it can be compared
				// with the button positions.
				Vector3 localMousePos = Camera.main.ScreenToWorldPoint(new Vector3(tempMousePos.x, tempMousePos.y, goPlayCompaignButton.GetComponent<Transform>().position.z));
				
				//Forest
				Rect forestLevelRect = new Rect(
	                 comPlayCompaignButtonTransform.position.x - 48f, 
	                 comPlayCompaignButtonTransform.position.y  - 48f, 96f, 96f);
				
				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_FERM;
					// The 0.51 s delay lets the fade play before the scene changes. The return
					// stops checking the other buttons, so one click queues at most one load, and
					// an earlier button wins where squares overlap.
					Invoke("LoadScene", 0.51f);
					return;
				}
				
				//Mini-Game_01
				forestLevelRect = new Rect(
	                comPlayCompaignButtonTransform1.position.x - 48f, 
	                comPlayCompaignButtonTransform1.position.y  - 48f, 96f, 96f);

				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_FERM_BONUS;
					Invoke("LoadScene", 0.51f);
					return;
				}
				
				//Mini-Game_02
				forestLevelRect = new Rect(
	                comPlayCompaignButtonTransform2.position.x - 48f, 
	                comPlayCompaignButtonTransform2.position.y  - 48f, 96f, 96f);

				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_WINTER_BONUS;
					Invoke("LoadScene", 0.51f);
					return;
				}				
				
				//Mini-Game_03
				forestLevelRect = new Rect(
	                comPlayCompaignButtonTransform3.position.x - 48f, 
	                comPlayCompaignButtonTransform3.position.y  - 48f, 96f, 96f);

				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_SPACE_BONUS;
					Invoke("LoadScene", 0.51f);
					return;
				}	
				
				//Mini-Game_04
				if(comPlayCompaignButtonTransform4 == null)
				{
					return;
				}
				forestLevelRect = new Rect(
	                comPlayCompaignButtonTransform4.position.x - 48f, 
	                comPlayCompaignButtonTransform4.position.y  - 48f, 96f, 96f);

				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_WESTERN_BONUS;
					Invoke("LoadScene", 0.51f);
					return;
				}
				
				//Mini-Game_05
				if(comPlayCompaignButtonTransform5 == null)
				{
					return;
				}
				forestLevelRect = new Rect(
	                comPlayCompaignButtonTransform5.position.x - 48f, 
	                comPlayCompaignButtonTransform5.position.y  - 48f, 96f, 96f);

				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_CASTLE_BONUS;
					Invoke("LoadScene", 0.51f);
					return;
				}
				
				//Mini-Game_06				
	            if(comPlayCompaignButtonTransform6 == null)
				{
					return;
				}
				forestLevelRect = new Rect(
	                comPlayCompaignButtonTransform6.position.x - 48f, 
	                comPlayCompaignButtonTransform6.position.y  - 48f, 96f, 96f);

				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_FERM_MINI_02;
					Invoke("LoadScene", 0.51f);
					return;
				}
				
				//Mini-Game_07
				if(comPlayCompaignButtonTransform7 == null)
				{
					return;
				}
				forestLevelRect = new Rect(
	                comPlayCompaignButtonTransform7.position.x - 48f, 
	                comPlayCompaignButtonTransform7.position.y  - 48f, 96f, 96f);

				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_FERM_MINI_01;
					Invoke("LoadScene", 0.51f);
					return;
				}
				
				//Mini-Game_08
				if(comPlayCompaignButtonTransform8 == null)
				{
					return;
				}
				forestLevelRect = new Rect(
	                comPlayCompaignButtonTransform8.position.x - 48f, 
	                comPlayCompaignButtonTransform8.position.y  - 48f, 96f, 96f);

				if(forestLevelRect.Contains(localMousePos))
				{
					blackPlane.animation.Play();
					loading.SetActive(true);
					sNextLevelName = Config.SCENE_LEVEL_FERM_MINI_03;
					Invoke("LoadScene", 0.51f);
					return;
				}																
			}				
		}
	}
	
	void LoadScene()
	{
		// Loads the scene whose name was stored when the click was handled.
		Application.LoadLevel(sNextLevelName);
	}
	
	void OnDestroy()
	{

	}
}
