/*
 * Runs the bonus-level pause overlay. SetPause flips the pause state. Pausing slides the top and
 * bottom panels and every QuestInfo out of view, spawns a dark plane under the main camera and
 * sets Time.timeScale to 0. Unpausing reverses those moves, fades the plane out, deactivates this
 * object and restores a time scale of 1. The tweens pass ignoretimescale so they still play while
 * time is frozen. Update matches a left click against the three buttons, and for retry or main
 * menu it unpauses before handing off to bonusLevel_pauseComplete.
 */
using UnityEngine;

public class bonusLevel_pauseMenu : MonoBehaviour 
{
	private const float deltaX = 480f;
	public	GameObject	continueBtn;
	public	GameObject	mainMenuBtn;
	public GameObject	retryBtn;
	public	GameObject	pauseCompleteGO;
	public GameObject topPanel;
	public GameObject bottomPanel;
	public GameObject darkPlane;
	
	/// <summary>
	/// Static, so all instances share the dark plane; FadeOut acts on whichever plane FadeIn
	/// created last.
	/// </summary>
	private static GameObject plane;
	bool isPause = false;
	bool isStartFadeIn = false;
	
	public bool   GetPause()
	{
		return isPause;
	}

	void ShowHideQuestInfo(bool isShow = true, float time = 0.35f)
	{
		QuestInfo[] infos = FindObjectsOfType(typeof(QuestInfo)) as QuestInfo[];

		foreach(QuestInfo info in infos)
		{
			if(time==0)
			{
				// A time of zero moves each info at once, 150 units right when showing or left
				// when hiding, instead of tweening.
				info.transform.localPosition += (isShow ? 1 : -1) * 150f * Vector3.right;
			}
			else
			{
			iTween.MoveBy(info.gameObject, iTween.Hash("x", (isShow?1:-1) * 150f,
			                                           "time", time,
			                                           "islocal", true,
			                                           "easetype", iTween.EaseType.linear,
			                                           "ignoretimescale", true)
			              );}
		}
	}
	
	void HideCabineInterface()
	{
		float time = 0.35f;
		// The top panel goes to local y 120 and the bottom panel to -250, moving both out of view;
		// ShowCabineInterface returns both to 0.
		iTween.MoveTo(topPanel, iTween.Hash(
														"y", 120,
            											"time", time,
			                                            "islocal", true, 
														"easetype", iTween.EaseType.linear, 
														"ignoretimescale", true)
					  );
		iTween.MoveTo(bottomPanel, iTween.Hash(
															"y", -250,
            												"time", time,
					                                        "islocal", true, 
														    "easetype", iTween.EaseType.linear, 
														    "ignoretimescale", true)
					  );
		ShowHideQuestInfo(false, time);
	}
	
	void ShowCabineInterface()
	{ 
		float time = 0.35f;
		iTween.MoveTo(topPanel, iTween.Hash(
														"y", 0,
            											"time", time,
			                                            "islocal", true, 
														"easetype", iTween.EaseType.linear, 
														"ignoretimescale", true)
					  );
		iTween.MoveTo(bottomPanel, iTween.Hash(
														"y", 0,
            											"time", time,
			                                            "islocal", true, 
														"easetype", iTween.EaseType.linear, 
														"ignoretimescale", true)
					  );
		ShowHideQuestInfo(true, time);
	}
	void FadeIn()
	{
		isStartFadeIn = true;
		plane = Instantiate(darkPlane) as GameObject;
		plane.transform.parent = Camera.main.transform;
		plane.transform.localPosition = new Vector3(0, 0, 15);
		plane.GetComponent<DarkPlane>().FadeIn();
	}
	void FadeOut()
	{
		plane.GetComponent<DarkPlane>().FadeOut();
		isStartFadeIn = false;
	}
	
	public void SetPause()
	{
		// Each call toggles the state, so pause and resume calls must alternate.
		isPause = !isPause;

		if(isPause) 
		{
			HideCabineInterface();
			FadeIn();
			Time.timeScale = 0f;
		}
		else 
		{
			ShowCabineInterface();
			FadeOut();
			// Once the object is inactive, Unity stops calling its Update, so no clicks are read
			// until it is activated again.
			gameObject.SetActive(false);
			Time.timeScale = 1f; 
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!gameObject.activeSelf)						return;
		if(!Input.GetMouseButtonDown(0))		return;
		
		// The click is converted to world space through the main camera, and only the first button
		// matched in this order acts.
		Vector3		pos		=	Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(GlobalStatick.isTouched(continueBtn, pos))
		{
			SetPause();
		}
		else if(GlobalStatick.isTouched(retryBtn, pos))
		{
			// Unpausing first restores a time scale of 1, which Invoke needs because its delay
			// runs on scaled time.
			SetPause();
			pauseCompleteGO.GetComponent<bonusLevel_pauseComplete>().OnRestartLevel();
		}
		else if(GlobalStatick.isTouched(mainMenuBtn, pos))
		{
			SetPause();
			pauseCompleteGO.GetComponent<bonusLevel_pauseComplete>().OnMainMenu();
		}
	}
}
