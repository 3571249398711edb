/*
 * Publishes a static active flag and a static point for other code, and can start a speedline
 * sprite animation after a delay, with the clip chosen by bonus type. The statics are shared by
 * all instances, so the latest Start sets the point and any destroyed instance clears both.
 */
using UnityEngine;

public class Pilesos : MonoBehaviour {

	public static bool isActive = false;
	public static Transform monetPoint = null;
	public Transform _monetPoint;
	public Transform _nackedPoint;
	public GameObject animationSpeedline = null;

	private string animName;

	protected void init()
	{
		monetPoint = _monetPoint;
	}

	// Use this for initialization
	void Start () 
	{
		monetPoint = _monetPoint;
	}

	void OnAnimationActivate()
	{
		if(animationSpeedline == null) return;

		// An already active speedline keeps its current clip and the new request is dropped.
		if(animationSpeedline.activeSelf == true) return;
		animationSpeedline.SetActive(true);
		animationSpeedline.GetComponent<exSpriteAnimation>().Play(animName);
	}

	public void StartNackedAnimation(float invokeTime, BonusType type)
	{
		animName = string.Empty;

		switch(type)
		{
		case BonusType.bonus_nackedBald: animName = "Pilesos_speedline_bald"; break;
		case BonusType.bonus_nackedHalfBald: animName = "Pilesos_speedline_bald"; break;
		case BonusType.bonus_nackedWhite: animName = "Pilesos_speedline_white"; break;
		case BonusType.bonus_nackedBlack: animName = "Pilesos_speedline_black"; break;
		}

		// Bonus types without a case leave animName empty, so nothing is scheduled.
		if(animName == string.Empty) return;

		Invoke("OnAnimationActivate", invokeTime);
	}

	void _Activate()
	{
		isActive = true;
	}

	void _Deactivate()
	{
		isActive = false;
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void OnDestroy()
	{
		isActive = false;
		monetPoint = null;
	}
}
