/*
 * Base behaviour for pop-up windows. Start slides the window from local y 720 down to 0 and may
 * create a darkening plane. Update turns a mouse release on one of four button sprites, or Escape
 * on Android, into a virtual handler. Closing slides the window to y -720 and destroys it after
 * 0.6 s, counted in real time when ignoreTimescale is set. OnDestroy fades the plane and clears
 * shown. The plane and both flags are static, so every pop-up shares the most recently created
 * plane, and dontTouchPlane stops a pop-up from creating or fading it.
 */
using UnityEngine;
using System.Collections;

public class PopUp : MonoBehaviour
{
	private const int textureSize = 4;
	
	private const float timeToFullBlack = 0.5f;
	
	public GameObject closeButton;
	public GameObject nextButton;
	public GameObject leftCenter;
	public GameObject rightCenter;
	public GameObject blackPlane;
	public bool ignoreTimescale = false;
	public GameObject _prefab_Shop;
	
	/// <summary>
	/// Static, so another pop-up's OnDestroy or NextButtonClicked may act on a plane this one
	/// created.
	/// </summary>
	static GameObject plane;
	
	private float startTime;
	
	public static bool dontTouchPlane = false;
	
	/// <summary>
	/// Set in Awake and Start and cleared in OnDestroy of any pop-up, so with two open, the first
	/// one destroyed clears it.
	/// </summary>
	public static bool shown = false;
	
	protected virtual void Awake ()
	{
		shown = true;
		transform.position = new Vector3(0, -72, 1);
	}

	//Интерфейс PopUp'а, методы:
	// * OnStartComplete - порапличиевое окно стало активно
	protected virtual void OnStartComplete ()
	{
	}
	
	
	// Use this for initialization
	protected virtual void Start ()
	{
		shown = true;
		// Overrides the position set in Awake so the tween slides in from above.
		gameObject.transform.localPosition = new Vector3(0, 720, 40);
		iTween.MoveTo(gameObject, iTween.Hash("y",0, "easetype",iTween.EaseType.easeOutBack, "time", .5f, "islocal",true, "ignoretimescale", ignoreTimescale, "oncomplete","OnStartComplete"));
		
		if (dontTouchPlane == false && blackPlane != null)
		{
			plane = (GameObject)Instantiate (blackPlane);
			// Centred on the camera in x and y, 4.5 units behind the pop-up on z.
			plane.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, gameObject.transform.position.z + 4.5f);
			plane.GetComponent<DarkPlane>().FadeIn();
		}
	}
	
	/// <summary>
	/// Runs after the close tween and slides the first startJumper found 350 units right, only if
	/// its object is named backButton.
	/// </summary>
	private void CloseButtonClickedComplete ()
	{
		startJumper ip = FindObjectOfType(typeof(startJumper)) as startJumper;
		if (ip != null && ip.name == "backButton") 
		{
			iTween.MoveBy (ip.gameObject, Vector3.right * 350, 0.5f);
		}
	}
	
	//Клик на кнопке закрытия окна (x)
	protected virtual void CloseButtonClicked ()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y",-720, "easetype",iTween.EaseType.easeInBack, "time", .5f, "islocal",true, "ignoretimescale", ignoreTimescale, "oncomplete", "CloseButtonClickedComplete"));
		// Invoke follows scaled time, so with a time scale of 0 it would never fire; the coroutine
		// counts real seconds instead. 0.6 s outlasts the 0.5 s slide.
		if (ignoreTimescale)
		{
			StartCoroutine(killMeRealtime(0.6f));
		}
		else
		{
			Invoke("killMe", 0.6f);
		}
	}
	
	private IEnumerator killMeRealtime(float delay)
	{
		// Polls once per frame until the real-time deadline passes, then destroys the window.
		float end = Time.realtimeSinceStartup + delay;
		while (Time.realtimeSinceStartup < end)
		{
			yield return null;
		}
		killMe();
	}
	
	//Кнопка на нижней панельке PopUp'а - слева от "Duck Defence"
	protected virtual void LeftCenterButtonClicked () 
	{
		Debug.Log("LeftCenterButtonClicked");
		CloseButtonClicked();
		SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_BONUS;
		Application.LoadLevel("SceneLoader");
	}
	
	//Кнопка на нижней панельке PopUp'а - справа от "Duck Defence"
	protected virtual void RightCenterButtonClicked () 
	{
		// Same slide-out as closing, but always on scaled time and without the backButton
		// callback. The shop opens at 0.51 s, just after the 0.5 s slide, and the window is
		// destroyed at 0.6 s.
		iTween.MoveTo(gameObject, iTween.Hash("y",-720, "easetype",iTween.EaseType.easeInBack, "time", .5f, "islocal",true, "ignoretimescale", ignoreTimescale));
		Invoke("killMe",0.6f);
		Debug.Log("RightCenterButtonClicked");
		Invoke("OnGotoShop", 0.51f);
	}
	
	private void OnGotoShop ()
	{
		Camera.main.GetComponent<MenuAll_cameraScript>().MenuShow(_MenuScenes.shopMenu);
	}
	
	public void HideAllGameObjects ()
	{
		GameFerma.HideAllGameObjects();
	}
	
	//Клик на кнопке "NEXT >>>" 
	protected virtual void NextButtonClicked () 
	{
		// The two video levels, and any case where level 2 is not open, go straight to
		// Config.LoadLevel for the current level number.
		if (LevelDescription.levelNumber == VideoController.LEVEL_VIDEO_MOVIE_WINTER_SNOWGUN || LevelDescription.levelNumber == VideoController.LEVEL_VIDEO_MOVIE_SPACE_COSMOGUN || !Config.getLevelIsOpen(2))  {
			Config.LoadLevel(LevelDescription.levelNumber);
			return;
		}
		
		if (LevelDescription.levelNumber == 8 || LevelDescription.levelNumber == 16)  {
			Config.LoadLevel(LevelDescription.levelNumber);
			return;
		}
		// When the menu camera script exists, it resets the camera, clears the menu scene and
		// history, destroys the plane and this window, then shows the shop menu. Otherwise it
		// hides game objects and spawns the shop prefab at the origin.
		MenuAll_cameraScript cameraScript = Camera.main.GetComponent<MenuAll_cameraScript>();
		if (cameraScript != null) 
		{
			Camera.main.gameObject.transform.position = new Vector3(0, 0, Camera.main.gameObject.transform.position.z);
			cameraScript.DestroyCurrentScene();
			cameraScript.arrayMenuHistory.Clear();
			if (plane != null) 
			{
				// The DarkPlane's own plane object is destroyed before its holder.
				Destroy(plane.GetComponent<DarkPlane>().plane);
				Destroy(plane);
			}
			Destroy(gameObject);
			cameraScript.MenuShow(_MenuScenes.shopMenu);
		} 
		else 
		{
			if (_prefab_Shop == null) 
			{
				return ;	
			}
			HideAllGameObjects();
			GameObject itemShop = Instantiate(_prefab_Shop) as GameObject;
			Camera.main.transform.position = new Vector3(0, 0, Camera.main.transform.position.z);
			itemShop.transform.position = Vector3.zero;
		}
	}
	
	void killMe()
	{
		Destroy(gameObject);
	}
	
	protected virtual void Update ()
	{	
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) { // ANDROID do... close this popup
			CloseButtonClicked();
			return;
		}
		if (Input.GetMouseButtonUp(0))
		{			
			// Input.mousePosition has z 0; only x and y matter for the rectangle tests.
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (isTouched(closeButton, mousePosition)) 
			{
				CloseButtonClicked();
			}
			
			if (isTouched(nextButton, mousePosition)) 
			{	
				NextButtonClicked();
			}
			
			if (isTouched(leftCenter, mousePosition)) 
			{	
				LeftCenterButtonClicked();
			}
			
			if (isTouched(rightCenter, mousePosition)) 
			{	
				RightCenterButtonClicked();
			}
		}	
		
	}
	
	private bool isTouched( GameObject obj, Vector3 touch)
	{
		// Inactive buttons never count as touched.
		if( !obj.activeSelf ) 
		{
			return false;
		}
		Rect tmp = getRectForSprite(obj);
		return tmp.Contains(touch);
	}
	
	private  Rect getRectForSprite(GameObject item)
	{
		// Absolute scale keeps width and height positive for mirrored sprites.
		return  new Rect(	item.transform.position.x - item.GetComponent<exSprite>().width/2,
						 	item.transform.position.y - item.GetComponent<exSprite>().height/2, 
						 	item.GetComponent<exSprite>().width * Mathf.Abs(item.transform.localScale.x), 
						 	item.GetComponent<exSprite>().height * Mathf.Abs(item.transform.localScale.y));
	}
	
	protected virtual void OnDestroy () 
	{
		// Respects dontTouchPlane here too, so a pop-up that did not create the plane does not
		// fade it.
		if(plane != null && dontTouchPlane == false) 
		{
			plane.GetComponent<DarkPlane>().FadeOut();
		}
		shown = false;
	}
}
