using UnityEngine;

/// <summary>
/// A space worm of the worm level: crawls along a Bezier trajectory, loses health when a shot hits
/// any of its parts, bursts with its bang prefab, adds its score and tells the main script.
/// </summary>
public class spqceBL15_worm : MonoBehaviour
{
	public GameObject[] wormPartGO;		//части червя, по ним проверяется попадание
	public float _health = 10;
	public float _score = 0;
	public GameObject _trajectoryMove;

	private GameObject _prefab_KillGO;
	private Bezier trajectoryScript;
	/// <summary>
	/// Fractional index along the trajectory; rounded to the nearest point every frame.
	/// </summary>
	private float pointNum;
	private int pointCount;
	private float _moveSpeed = 2;
	private bool _isNeedDestroy;
	private winterBL05_main _winterBL05_main;

	public bool GetDestroyStatus()
	{
		return _isNeedDestroy;
	}

	public void SetSpeed(float val)
	{
		_moveSpeed = val;
	}

	public void SetTrajectory(GameObject tr)
	{
		_trajectoryMove = tr;
	}

	public void SetTAnimationBang(GameObject _bangGO)
	{
		_prefab_KillGO = _bangGO;
	}

	//====================================================================================================
	// Обработка нанесения урона
	//----------------------------------------------------------------------------------------------------
	public void SetDamage(float damage)
	{
		if(_isNeedDestroy) return;
		_health -= damage;
		if(_health > 0) return;

		//анимация взрыва на каждой части
		if(_prefab_KillGO != null)
		{
			for(int i = 0; i < wormPartGO.Length; i++)
			{
				GameObject go = Instantiate(_prefab_KillGO) as GameObject;
				go.transform.position = wormPartGO[i].transform.position;
				go.transform.localScale = gameObject.transform.localScale;
			}
		}
		GameCompleteController.DuckKilled(_winterBL05_main._prefab_FlyObject);
		_winterBL05_main.IncreaseScore((int)_score);
		KillObject();
	}

	private void KillObject()
	{
		// Flag is set before notifying the main script so Update stops moving the worm right away.
		_isNeedDestroy = true;
		_winterBL05_main.KillObject(gameObject);
	}

	void Awake()
	{
		GameObject mainGO = GameObject.Find("Main");
		if(mainGO != null)
		{
			_winterBL05_main = mainGO.GetComponent<winterBL05_main>();
		}
	}

	void Start()
	{
		if(_trajectoryMove != null)
		{
			trajectoryScript = _trajectoryMove.GetComponent<Bezier>();
			if(trajectoryScript != null)
			{
				pointCount = trajectoryScript.GetPointCount();
				//червь смотрит по направлению движения
				if(trajectoryScript.GetPoint(0).x < trajectoryScript.GetPoint(pointCount-1).x)
				{
					gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x*-1, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
				}
			}
		}
	}

	void Update()
	{
		if(_isNeedDestroy) return;
		if(trajectoryScript == null) return;

		Vector3 _localPosition = gameObject.transform.localPosition;
		Vector3 _localPositionNew = trajectoryScript.GetPoint(Mathf.Min(Mathf.RoundToInt(pointNum), pointCount-1));
		gameObject.transform.localPosition = new Vector3(_localPositionNew.x, _localPositionNew.y, _localPosition.z);
		pointNum += 100*_moveSpeed*Time.deltaTime;

		// Turns along the step; a mirrored worm subtracts 180 so it is not drawn upside down.
		Vector2 dif = new Vector2(_localPosition.x - _localPositionNew.x, _localPosition.y - _localPositionNew.y);
		if(dif.x != 0 || dif.y != 0)
		{
			float angle = Mathf.Atan2(dif.y, dif.x) * 180 / Mathf.PI;
			if(gameObject.transform.localScale.x < 0)
			{
				angle -= 180;
			}
			gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}

		//конец траектории: червь уполз
		if(pointNum >= pointCount)
		{
			KillObject();
		}
	}
}
