/*
 * Runs the level loop, keeping at most one live object at a time. After a random wait Update
 * spawns either a professor or a machine part the player has not yet collected, at a random
 * portal. Gun shots go through GunFireEvent and touches through MachinePartTouch. Every path that
 * ends the current object (a timeout, a kill or a collection) goes through SetEmerganceTime, which
 * resets the timer and lets Update spawn again. Pause and resume are passed down to the portals
 * and to the current object.
 */
using UnityEngine;

public class spaceBL10_main : MonoBehaviour 
{
	public GameObject [] _portalsGO;
	public GameObject _prefab_MachinesPart;
	public GameObject _prefab_Profesor;
	public GameObject _bangPrefab;
	public GameObject [] _questPartGO;
	public GameObject _scoreGO;
	/// <summary>
	/// One flag per entry of _questPartGO, indexed by machine part number, so it needs at least
	/// GetPartCount entries.
	/// </summary>
	private bool [] questComplete;
	private int SCORE_PROFESOR = 90;
	private int SCORE_PART = 70;
	private float AIM_SIZE = 300f;

	private GameObject _gameplayObjectGO;
	private int currentPartNumber = -1;
	
	private float timer;
	private float EMERGANCE_TIME;
	/// <summary>
	/// While true, Update does not run the spawn timer; it is true while an object is live.
	/// </summary>
	private bool isEmergance = true;
	
	private bool isWeaponBizi = false;
	
	/// <summary>
	/// Chance in percent (0 to 100) that a spawn is a professor rather than a part.
	/// </summary>
	public int iProfessorProbability = 70;
	
	public void SetGameOver()
	{
		isGameOver = true;
	}
	
	private bool isInit = false;
	
	private bool isGameOver = false;
	
	private bool isGamePause = false;
	
	public void SetGamePause(bool flag)
	{
		isGamePause = flag;
		if(isGamePause)
		{
			iTween.Pause(gameObject);
		}
		else
		{
			iTween.Resume(gameObject);
		}
		for(int i = 0; i < _portalsGO.Length; i++)
		{
			_portalsGO[i].GetComponent<spaceBL10_teleport>().SetGamePause(flag);
		}
		
		if(_gameplayObjectGO != null)
		{
			_gameplayObjectGO.GetComponent<spaceBL10_object>().SetGamePause(flag);
		}
	}
	
	private void SetEmerganceTime()
	{
	    timer = 0;
	    // Integer Random.Range gives 20 to 29, so the wait is 2.0 to 2.9 seconds. Clearing
	    // isWeaponBizi lets the next object be hit again.
	    EMERGANCE_TIME = Random.Range(20, 30)/10f;
	    isEmergance = false;
	    isWeaponBizi = false;
	}
	
	private void Awake()
	{
		SpriteTexturesController.ChangeAllTexturesInScene();
		Config.currentLevel = Config.SCENE_LEVEL_SPACE_MINI_02;
	}
	
	private void SetScore(int val)
	{
		TopPanel.addScore (val);
	}
	
	public void MachinePartTouch()
	{
		// isWeaponBizi makes a part count once, however many touches or shots reach it.
		if(isWeaponBizi || _gameplayObjectGO.GetComponent<spaceBL10_object>().GetDestroy())
		{
			return;
		}
		isWeaponBizi = true;
		questComplete[currentPartNumber] = true;
		
		// The part is moved under the coins counter so that local (0,0,0.1) below is the counter's
		// position. The pending DestroyItem timeout is cancelled first so it cannot fire on a
		// collected part.
		_gameplayObjectGO.transform.parent = TopPanel.instance.coinsTf.gameObject.transform;
		iTween.StopByName(gameObject, "DestroyItem");
		iTween.ScaleTo (_gameplayObjectGO, iTween.Hash ("time", 0.45f, "islocal", true, "x", 0.2f, "y", 0.2f, "z", 0.2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (_gameplayObjectGO, iTween.Hash ("time", 0.5f,
												  "islocal", true,
												  "x", 0,
												  "y", 0,
												  "z", 0.1,
												  "easetype", iTween.EaseType.linear,
												  "oncomplete", "DestroyItemBonus",
												  "oncompletetarget", gameObject));
		
		SetScore(SCORE_PART);
		
    	GameCompleteController.DuckKilled(_prefab_MachinesPart);
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_shopBonusShow);
	}
	
	
	/// <summary>
	/// Always returns null. It only hits a professor while Pilesos.monetPoint is null, and only a
	/// part while it is set.
	/// </summary>
	public GunTargetProps GunFireEvent(Vector3 pos, GunProperties prop)
	{
	    if(_gameplayObjectGO == null)
	    {
	    	return null;
	    }
	
		if(isWeaponBizi || _gameplayObjectGO.GetComponent<spaceBL10_object>().GetDestroy())
		{
			return null;
		}
		
		
		bool isProfesor = _gameplayObjectGO.GetComponent<spaceBL10_object>().ProfesorFlag;
		bool isPilesos = Pilesos.monetPoint != null;
		if(isProfesor && isPilesos)
		{
			return null;
		}
		
		if(!isProfesor && !isPilesos)
		{
			return null;
		}
		
		// The hit test is a square of AIM_SIZE times targetSizeScale centred on the shot. Example:
		// scale 1 at (100,100) covers x and y from -50 to 250.
		Rect shootArea = new Rect(pos.x - (AIM_SIZE/2f)*prop.targetSizeScale, pos.y - (AIM_SIZE/2f)*prop.targetSizeScale, AIM_SIZE*prop.targetSizeScale, AIM_SIZE*prop.targetSizeScale);
		if(shootArea.Contains(_gameplayObjectGO.transform.position))
		{
			if(isProfesor)
			{
				_gameplayObjectGO.GetComponent<spaceBL10_profesor>().Life -= prop.power;
				if(_gameplayObjectGO.GetComponent<spaceBL10_profesor>().Life <= 0)
				{
					GameObject bomba = Instantiate(_bangPrefab) as GameObject;
					bomba.transform.position = _gameplayObjectGO.transform.FindChild("BangPoint").transform.position;
					bomba.transform.localScale = _gameplayObjectGO.transform.FindChild("BangPoint").transform.localScale;
					Destroy(_gameplayObjectGO);
					SetScore(SCORE_PROFESOR);
					GameCompleteController.DuckKilled(_prefab_Profesor);
					// The kill path returns before isWeaponBizi is set; SetEmerganceTime already
					// restarts the cycle.
					SetEmerganceTime();
					return null;
				}
				exSpriteAnimation anim =  _gameplayObjectGO.GetComponent<exSpriteAnimation>();
				anim.Play("profesor_hide");
			}
			else
			{
				MachinePartTouch();
			}
			// A professor that survives the shot also blocks further shots until SetEmerganceTime
			// clears this flag.
			isWeaponBizi = true;
		}
		return null;
	}
	
	private void Init()
	{
	    isInit = true;
	}
	
	void Start () 
	{ 
	    questComplete = new bool[_questPartGO.Length];
		for (int i = 0; i < questComplete.Length; i++) {
			questComplete [i] = false;
		}
	    SetEmerganceTime();
	}
	
	/// <summary>
	/// Called by the fly-to-counter tween when it completes; the part is removed at once, with no
	/// fade.
	/// </summary>
	public void DestroyItemBonus()
	{
		Destroy(_gameplayObjectGO);
	    SetEmerganceTime();
	}
	
	/// <summary>
	/// Reached through the part's timeout tween or through spaceBL10_profesor.OnDestroyProfesor. A
	/// professor's material is taken out of its portal's clip list before the object starts fading.
	/// </summary>
	public void DestroyItem()
	{
		
	    if(_gameplayObjectGO.GetComponent<spaceBL10_object>().ProfesorFlag)
	    {
	        _portalsGO[_gameplayObjectGO.GetComponent<spaceBL10_object>().PortalID].GetComponent<spaceBL10_teleport>().RemoveClipGameObject(_gameplayObjectGO);
	    }
	    _gameplayObjectGO.GetComponent<spaceBL10_object>().DestroyObject();
	    SetEmerganceTime();
	}
	
	void Update () 
	{
		// Game over, pause and a live object all stop the timer; the time spent paused is not
		// counted.
		if(isGameOver)
		{
			return;
		}
		
		if(isGamePause)
		{
			return;
		}

	    if(isEmergance)
	    {
	        return;
	    }
	    if(!isInit)
	    {
	        Init();
	    }
	    
	    timer+=Time.deltaTime;

	    if(timer >= EMERGANCE_TIME)
	    {
	        isEmergance = true;
			bool isProfesor = (Random.Range(0,100) < iProfessorProbability);
	        int portalNumber = Random.Range(0, _portalsGO.Length);
			if(!isProfesor)
			{
				// Set when at least one part is still missing; if none is, the spawn becomes a
				// professor.
				bool isAllTrue = false;
				for(int i = 0; i < questComplete.Length; i++)
				{
					if(!questComplete[i])
					{
						isAllTrue = true;
						break;
					}
				}
				if(!isAllTrue)
				{
					isProfesor = true;
				}
			}
			if(isProfesor)
			{
				// A professor appears 20 left of and 50 below the portal's emergence point and is
				// clipped by that portal. PortalID records which portal must later release the
				// clip.
				_gameplayObjectGO = Instantiate(_prefab_Profesor) as GameObject;
	    		_gameplayObjectGO.transform.position = _portalsGO[portalNumber].GetComponent<spaceBL10_teleport>()._emergancePointGO.transform.position;
				_gameplayObjectGO.transform.position = new Vector3(_gameplayObjectGO.transform.position.x - 20, _gameplayObjectGO.transform.position.y -50, _gameplayObjectGO.transform.position.z);
				_portalsGO[portalNumber].GetComponent<spaceBL10_teleport>().ClipGameObject(_gameplayObjectGO);
	    		_gameplayObjectGO.GetComponent<spaceBL10_object>().ProfesorFlag = true;
	    		_gameplayObjectGO.GetComponent<spaceBL10_object>().PortalID = portalNumber;
			}
			else
			{
				_gameplayObjectGO = Instantiate(_prefab_MachinesPart) as GameObject;
				spaceBL10_machine machine = _gameplayObjectGO.GetComponent<spaceBL10_machine>();

				int madePartNumber = -1;
				// The loop only ends on a part whose flag is unset; the check above ensures at
				// least one such part exists.
				do {
					madePartNumber = Random.Range(0, machine.GetPartCount());
				}while(questComplete[madePartNumber]);
				machine.SetPartNumber (madePartNumber);
				currentPartNumber = madePartNumber;
				

				// A zero-length MoveBy on this object is used as a timer: after 5.0 to 6.9 s it
				// calls DestroyItem. Its name lets MachinePartTouch cancel it.
				iTween.MoveBy (gameObject, iTween.Hash ("name", "DestroyItem", "time", 0,	"islocal", true, "delay", Random.Range(50, 70)/10f, "oncomplete", "DestroyItem"));

				_gameplayObjectGO.transform.position = _portalsGO[portalNumber].GetComponent<spaceBL10_teleport>()._emergancePointGO.transform.position;
			machine.actionItemTouch = new spaceBL10_object.ItemTouch(MachinePartTouch);
			}
			SpriteTexturesController.ChangeTexturesAllChild(_gameplayObjectGO);
	    	_gameplayObjectGO.transform.parent = _portalsGO[portalNumber].GetComponent<spaceBL10_teleport>()._emergancePointGO.transform.parent;

		}
	}
}
