/*
 * Drives the level map screen. Awake finds every object tagged "button" and sets each MapButton's
 * state from Config. Start places the back button, requests friend scores and centres the camera
 * on the last played level. Update turns mouse drags into horizontal scrolling with decaying
 * inertia and clamps the camera between two corner objects. A release with no movement counts as a
 * tap on the nearest open button, which opens a level description popup or, for buttons flagged
 * not to show popups, loads a bonus scene by its number.
 */
using UnityEngine;

public class MapCamera : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps its value across scene loads; Start clears both flags when this one is
	/// set.
	/// </summary>
	public static bool isGameOver = false;

	public static bool isTimeOut = false;

	public GameObject leftCorner;
	public GameObject rightCorner;

	[HideInInspector]
	public GameObject[] buttons;

	public GameObject levelDesctiptionPopupPrefab;
	public GameObject levelComplitePopupPrefab;

	public GameObject leftEdge;

	public buttons_prefab backButton;

	public GameObject _prefab_VideoPlayer;

	private float deacrisingSpeed = 10f;
	/// <summary>
	/// Multiplier from mouse pixels moved per frame to world units.
	/// </summary>
	private float moveSpeed = 200f;

	/// <summary>
	/// Set in Start to aspect times orthographicSize, which is half the visible width in world
	/// units; Update keeps the camera at least this far inside both corners.
	/// </summary>
	private float cameraWidth;

	private Vector3 startPos;

	private Transform cameraTransform;
	
	private bool touching;

	/// <summary>
	/// Goes through the buttonType setter, so the button's SetType runs immediately; a number with
	/// no button only logs a warning.
	/// </summary>
	public void setButtonType(int number, MapButton.MapButtonTypes type)
	{

		GameObject button = getButtonWithNumber(number);

		if (button)
		{
			button.GetComponent<MapButton>().buttonType = type;
		}
		else
		{
			Debug.LogWarning("button not found !!!");
		}
	}

	/// <summary>
	/// Opens the popup for the first button whose number equals the current level; if none matches,
	/// nothing happens.
	/// </summary>
	public void ShowPopUpDescriptionCurLevel()
	{
		int level = Config.getCurrenLevel();

		for (int i=0; i<buttons.Length; i++)
		{
			int num = buttons[i].GetComponent<MapButton>().number;

			if (level == num)
			{
				ShowLevelDescriptionPopup(i);
				break;
			}
		}
	}

	public bool testGameOver = false;

	/// <summary>
	/// Moves the camera sideways to the last played level's button, shifted so the whole view stays
	/// inside the corners. Example: with a view width of 1024, a button at x 300 and leftCorner at
	/// 0, 300 - 512 &lt; 0, so the camera goes to x 512.
	/// </summary>
	void CamCenter() {

		int level = Config.getLastLevelPlay();	

		float height = 2.0f * Camera.main.orthographicSize;
		float width  = height * Camera.main.aspect;

		for (int i=0; i<buttons.Length; i++)
		{

			int num = buttons[i].GetComponent<MapButton>().number;

			if (level == num)
			{
				Vector3 currentPos = buttons[i].transform.position;


				if (currentPos.x - width / 2.0f < leftCorner.transform.position.x) {

					Camera.main.transform.position = new Vector3( leftCorner.transform.position.x + width / 2.0f  ,Camera.main.transform.position.y,Camera.main.transform.position.z);


				} else if (currentPos.x + width / 2.0f > rightCorner.transform.position.x) {
					
					Camera.main.transform.position = new Vector3( rightCorner.transform.position.x - width / 2.0f  ,Camera.main.transform.position.y,Camera.main.transform.position.z);
					
				} else {
					Camera.main.transform.position = new Vector3(currentPos.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
				}

				break;
			}
		}
	}

	void Awake()
	{
		buttons = GameObject.FindGameObjectsWithTag("button");

		for (int i=0; i<buttons.Length; i++)
		{
			int num = buttons[i].GetComponent<MapButton>().number;
			
			// The current level keeps TYPE_CURRENT; the others are closed or show their stars.
			if (Config.getCurrenLevel() == num) {
				buttons[i].GetComponent<MapButton>().buttonType = MapButton.MapButtonTypes.TYPE_CURRENT;
			} else if(!Config.getLevelIsOpen(num))
			{
				buttons[i].GetComponent<MapButton>().buttonType = MapButton.MapButtonTypes.TYPE_CLOSED;
			} else {
                // Joins the converted statuses of sub-quests 3, 2 and 1 in that order; if they
                // convert to 1, 0 and 1, the hash is "101".
                buttons[i].GetComponent<MapButton>().starsHash = System.Convert.ToUInt32(Config.getLevelSubQuestStatus(3, num)).ToString() + 
                    System.Convert.ToUInt32(Config.getLevelSubQuestStatus(2, num)).ToString() +
                    System.Convert.ToUInt32(Config.getLevelSubQuestStatus(1, num)).ToString();

                buttons[i].GetComponent<MapButton>().buttonType = MapButton.MapButtonTypes.TYPE_SOME_STARTS;
			}
		}
		
		
		SpriteTexturesController.ChangeAllTexturesInScene();
	}

	// Use this for initialization
	void Start () {
	
		if (Config._DEBUG) {
			if (testGameOver) {
							ShowLevelComplitePopup ();
			}
		}

		if (isGameOver)
		{
			isGameOver = false;
			isTimeOut = false;
		}
	
		if (backButton != null) {
			backButton.gameObject.transform.parent = Camera.main.transform;
			// Parented to the camera so it scrolls along, 100 units in from the left and bottom
			// edges: orthographicSize 384 with a 4:3 aspect gives local position (-412, -284, 50).
			backButton.gameObject.transform.localPosition = new Vector3(-1*(Camera.main.orthographicSize * Camera.main.aspect - 100f), -1*(Camera.main.orthographicSize - 100f),50);
			backButton.Action = ButtonBackAction;
		} else {
			// A missing back button stops Start here with an exception.
			throw new System.NullReferenceException();
		}
	
		cameraWidth = (float)Screen.width / (float)Screen.height * Camera.main.orthographicSize;
		
		cameraTransform = Camera.main.transform;
		
		Camera.main.transform.position = new Vector3( leftEdge.transform.position.x + cameraWidth/2f  ,Camera.main.transform.position.y,Camera.main.transform.position.z);
	
		// Friend scores are requested only for signed-in players above the configured age; the
		// answer comes back through NetworkRoutineComplete.
		if (Config.FBauth) {
			
			if (Config.ageOfGamer > Config.edgeAgeOfGamer)
			{
				FacebookPlugin.DoNotyfication = NetworkRoutineComplete;
				
				FacebookPlugin.getScores(true);
			}
		}

		// Every existing friend placeholder starts hidden; NetworkRoutineComplete shows the ones
		// it fills.
		MapButton[] menuButtons = FindObjectsOfType( typeof(MapButton) ) as MapButton[];
		
		foreach( MapButton menuButton in menuButtons )
		{
			Transform child = menuButton.transform.FindChild( "fbPlaceHolder" );
			if( child != null )     
			{
				child.renderer.enabled = false;
			}    
		}

		// Debug builds not running on iPhone add a test friend with score 1 and call the callback
		// directly, so button 1 gets an avatar without a network call.
		if (Config._DEBUG)
			if (Application.platform != RuntimePlatform.IPhonePlayer) {				
				
				Texture2D testTexture1 = Resources.Load("test/two") as Texture2D;
				
				
				FacebookPlugin.friends.Add(new FbFriend("10","tets1",1, testTexture1));
				
				NetworkRoutineComplete(true);
			}

		CamCenter();	

		if (bgMusicController.instance != null) {
			bgMusicController.instance.PlaySound(bgMusicController.ThemeId_.mainMenu);
		}

		SpriteTexturesController.ChangeAllTexturesInScene();
	}
	
	/// <summary>
	/// Unregisters itself first so later notifications don't call it again, then stops on failure.
	/// For each button and each friend whose score equals that button's number, it adds a
	/// placeholder with a photo cube and a name label, so several friends on one level stack
	/// several placeholders.
	/// </summary>
	void NetworkRoutineComplete(bool isSucces)
	{
		FacebookPlugin.DoNotyfication = null;	
		
		if (!isSucces) {
			return;	
		}
		
		
		MapButton[] menuButtons = FindObjectsOfType( typeof(MapButton) ) as MapButton[];
		
		foreach( MapButton menuButton in menuButtons )
		{
			foreach (FbFriend friend in FacebookPlugin.friends) {
				
				if (friend.score == menuButton.number) {
					
					GameObject placeHolder = menuButton.SetFBAvatar();
					
					if (placeHolder != null)								
					{
						
						Transform ph = placeHolder.transform;
						
						ph.renderer.enabled = true;
						
						
						
						// The cube's x scale takes the sign of the placeholder's x scale, so the
						// photo is not mirrored inside a flipped placeholder.
						GameObject photo = GameObject.CreatePrimitive(PrimitiveType.Cube);
						
						// set parent child relationship
						photo.transform.parent = ph;
						
						// position it
						photo.transform.localPosition = new Vector3(0, 6, -1);
						
						// scale
						photo.transform.localScale = new Vector3(50* Mathf.Sign(photo.transform.parent.localScale.x), 50, 50);
						
						photo.transform.rotation = new Quaternion(0, 0, 180, 0);
						// assign image to the object material
						photo.renderer.material.shader = Shader.Find("ex2D/Alpha Blended");
						photo.renderer.material.mainTexture = friend.photo;
						
						//set friend name
						GameObject nameGameObject = placeHolder.transform.FindChild("Text").gameObject;

						if (nameGameObject!=null){

							string nameString = string.Empty;

							// Names longer than 15 characters are cut to 15 plus "...", so a
							// 20-character name shows as 18 characters.
							if (friend.name.Length > 15)
							{
								nameString = friend.name.Substring(0, 15)+"...";
							}
							else 
							{	
								nameString = friend.name;
							}
							
	
							// An empty name hides the label instead of showing blank text.
							if (nameString == string.Empty){
								nameGameObject.SetActive(false);
							} else {
								
								nameGameObject.GetComponent<exSpriteFont>().text = nameString;
								
							}

							// Cancels the placeholder's negative x scale on the label so the text
							// reads the right way round.
							if (placeHolder.transform.localScale.x<0)
							{
								nameGameObject.transform.localScale = new Vector3(-1*nameGameObject.transform.localScale.x, nameGameObject.transform.localScale.y, nameGameObject.transform.localScale.z); 
							}
							
						}
						
					}	
				}
			}
		}	
	}

	/// <summary>
	/// Does nothing while any popup is open. Otherwise it blocks further taps and drags in Update.
	/// If the main camera has no MenuAll_cameraScript, it loads the menu scene through SceneLoader.
	/// If it has one, it steps back there and removes the back button after half a second when that
	/// succeeds.
	/// </summary>
	private void ButtonBackAction(){

		if (PopUp_SuperClass.isPopUpDisplayedNow) return;

		if (PopUp.shown) return;

		// Not cleared anywhere in this class, so input stays blocked after the first back action.
		dontProcessClicks = true;

		MenuAll_cameraScript menuScriptCamera = GameObject.Find("Main Camera").GetComponent<MenuAll_cameraScript>(); 

		if (menuScriptCamera == null) {
			
			SceneLoader.isShowTutorial = false;
			Config.CURRENT_MENU_SCENE = _MenuScenes.mainMenu;
			
			SceneLoader.sceneNameToLoad = "MenusAll";
			Application.LoadLevel("SceneLoader");
			
		} else {

			if( menuScriptCamera.PrevMenuShow() == true)
			{
				Destroy( backButton.gameObject, 0.5f );
			}
		}
	}

	/// <summary>
	/// Linear search that returns the first match, or null when no button has that number.
	/// </summary>
	public GameObject getButtonWithNumber(int number)
	{
		for (int i=0; i<buttons.Length; i++)
		{
			if(buttons[i].GetComponent<MapButton>().number == number)
				return buttons[i];
		}

		return null;
	}
	
	
	/// <summary>
	/// Holds the open description popup; while it is set, OnShowLevelDescriptionPopup returns
	/// early, so only one popup exists at a time.
	/// </summary>
	GameObject popUpDescription;
	
	
	private void OnShowLevelDescriptionPopup()
	{
		if(popUpDescription != null)
			return;
		
		// Slides the back button 350 units to the left over half a second.
		iTween.MoveBy(backButton.gameObject, Vector3.left*350, 0.5f);
		popUpDescription = Instantiate(levelDesctiptionPopupPrefab) as GameObject;
		popUpDescription.transform.parent = Camera.main.transform;
		popUpDescription.transform.localPosition = new Vector3(0, 0 ,40);

		// The level number travels through static fields; ShowLevelDescriptionPopup sets
		// Stars.levelNumber before calling here.
		LevelDescription.levelNumber = Stars.levelNumber;

	}

	private float dx;
	
	/// <summary>
	/// Total drag distance since the press; a release counts as a tap only when it is exactly zero.
	/// </summary>
	private float movedDist;

    private bool dontProcessClicks = false;

	
	/// <summary>
	/// nearestPoint indexes buttons. For buttons flagged not to show popups, numbers 200, 100 and
	/// 300 load their own scenes, and any other number only sets the resource flag.
	/// </summary>
	private void ShowLevelDescriptionPopup(int nearestPoint){
		
		if (PopUp_SuperClass.isPopUpDisplayedNow) {
			return;
		}
		
		if (buttons[nearestPoint].GetComponent<MapButton>().isNeedToShowPopups)
		{
			
			int levelNumber = buttons[nearestPoint].GetComponent<MapButton>().number;
			Stars.levelNumber = levelNumber;
			
			OnShowLevelDescriptionPopup();
		} else {
			BundleStreemLoader.doNotUnloadResources = true;

			if (buttons[nearestPoint].GetComponent<MapButton>().number == 200)
			{
				SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_WINTER_BONUS;
				Application.LoadLevel("SceneLoader");
					
			} else if (buttons[nearestPoint].GetComponent<MapButton>().number == 100)
			{
				SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_BONUS;
				Application.LoadLevel("SceneLoader");
			} else if (buttons[nearestPoint].GetComponent<MapButton>().number == 300)
			{
				SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_SPACE_BONUS;
				Application.LoadLevel("SceneLoader");
			}

		}
	}
	
	private void ShowLevelComplitePopup()
	{
		GameObject levelDesctiptionPopup = Instantiate(levelComplitePopupPrefab) as GameObject;
		levelDesctiptionPopup.transform.parent = Camera.main.transform;
		levelDesctiptionPopup.transform.localPosition = new Vector3(0, 0 ,40);
	}

	void Update () {

		// Escape acts as the back button and skips the rest of the frame.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ButtonBackAction();
			return;
		}
	
		if (PopUp.shown) return;
        if (dontProcessClicks) return;
	
		if (Input.GetMouseButtonDown(0)) {
			touching = true;
			startPos = Input.mousePosition;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			touching = false;
			if (movedDist == 0)
			{
				// Starts larger than any map distance, so the first open button always becomes the
				// candidate.
				float dist = 1e8f;
				int nearestPoint = -1;
				
				Vector3 p0 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// Depth is zeroed on both points so only the x-y distance counts.
				p0.z = 0;
				
				for (int i=0; i<buttons.Length; i++)
				{
					Vector3 p = buttons[i].transform.position;
					
					// Hidden and closed buttons can never be tapped.
					if (!buttons[i].activeSelf || buttons[i].GetComponent<MapButton>().buttonType == MapButton.MapButtonTypes.TYPE_CLOSED) {
						continue;
					}
					
					p.z = 0;
					
					float d = Vector3.Distance(p0, p);
					
					if (dist > d)
					{
						dist = d;
						nearestPoint = i;
					}
					
				}
				
				// A tap more than 100 world units from every open button is ignored.
				if (nearestPoint > -1 && dist < 100 && !PopUp.shown)
				{
					ShowLevelDescriptionPopup(nearestPoint);
					
					// Cancels leftover inertia so the map does not drift behind the popup.
					dx = 0;
				}	
			}
			movedDist = 0;
		}
		
		
		
		if (touching) {
			// Example: a 10-pixel move at deltaTime 0.02 gives 10 × 200 × 0.02 = 40. The value is
			// clamped to ±100, and the camera moves against the finger so the map follows it.
			dx = (Input.mousePosition.x - startPos.x)*moveSpeed*Time.deltaTime;
			dx = Mathf.Min(Mathf.Max(dx, -100), 100);
			
			cameraTransform.position = new Vector3(cameraTransform.position.x - dx, cameraTransform.position.y, cameraTransform.position.z);
			// Resetting the start point makes the next frame measure only its own movement.
			startPos = Input.mousePosition;
			movedDist+=Mathf.Abs(dx);
			
		} else {
			
			// After release, dx shrinks toward zero by 10 per frame without changing sign: 35
			// becomes 25, 15, 5 and then 0.
			if (dx > 0)
			{
				dx-=deacrisingSpeed;
				dx = dx>0?dx:0;
			}
			else if (dx < 0)
			{
				dx+=deacrisingSpeed;
				dx = dx<0?dx:0;
			}
			
			cameraTransform.position = new Vector3(cameraTransform.position.x - dx, cameraTransform.position.y, cameraTransform.position.z);
		}	
		
		// Keeps the camera centre at least cameraWidth inside leftCorner and rightCorner.
		if (cameraTransform.position.x < leftCorner.transform.position.x + cameraWidth)
		{
			cameraTransform.position = new Vector3(leftCorner.transform.position.x + cameraWidth, cameraTransform.position.y, cameraTransform.position.z);
		}
		else if (cameraTransform.position.x > rightCorner.transform.position.x - cameraWidth)
		{
			cameraTransform.position = new Vector3(rightCorner.transform.position.x - cameraWidth, cameraTransform.position.y, cameraTransform.position.z);
		}
		
	}

	void OnDestroy()
	{
		

	}

}
