/*
 * Moves one target unit along a Bezier trajectory, takes damage from outside, and reports its
 * death or its exit from the path to the winterBL05_main object found by name. Start resolves the
 * shared objects: the main controller, the gift sprite on "Second_plane", and the trajectory.
 * Start also registers the move and tap clips and mirrors the unit to face its direction of
 * travel. Each unpaused frame, Update steps a fractional point index along the path, tilts the
 * unit along its motion and, once per unit, nudges the gift when the unit's position enters the
 * gift's rectangle. _isNeedDestroy stops all further movement once it is set.
 */
using UnityEngine;
using System;

public class winterBL05_Objects : MonoBehaviour
{
	public exSpriteAnimClip _exDuckAnimationClip_move;   //Анимация движения
	public exSpriteAnimClip _exDuckAnimationClip_tap;    //Анимация нажатий
	public GameObject _prefab_KillGO;
	public GameObject _trajectoryMove;
	public GameObject _prefabLifeProgressBar;

	private GameObject lifeProgress;
	private GameObject _giftGO;

	/// <summary>
	/// Taken from _trajectoryMove in Start; while it is null, Update does nothing.
	/// </summary>
	private Bezier trajectoryScript;
	/// <summary>
	/// Fractional progress along the trajectory, rounded to a point index each frame; the unit is
	/// finished once it reaches pointCount.
	/// </summary>
	private float pointNum;	
	private int pointCount;
	private bool _isNeedDestroy;

	private float _score;

	//Скорость объекта
	private float _moveSpeed = 2;
	//Здоровье объекта
	private float _heathObject = 10;
	private winterBL05_main _winterBL05_main;
	/// <summary>
	/// True once the gift has been touched or when no gift exists, so the gift test in Update runs
	/// at most until the first hit.
	/// </summary>
	private bool isGiftTouch;
	private Rect rectGift;
	
	/// <summary>
	/// Set once the life bar has been mirrored back, so that the flip is not repeated every frame.
	/// </summary>
	private bool isProgresFlip;
	private string unitName;
	
	private bool isGamePause;
	
	
	public string UnitName
	{
		get { return unitName; }
		set { unitName = value; }
	}
	
	
	//====================================================================================================
	// Пауза на юните
	//----------------------------------------------------------------------------------------------------
	public void SetGamePause(bool flag)
	{
		// Update reads this flag and returns early, so the unit freezes in place while the sprite
		// animation is paused too.
		isGamePause = flag;
		if(flag)
		{
			gameObject.GetComponent<exSpriteAnimation>().Pause();
		}
		else
		{
			gameObject.GetComponent<exSpriteAnimation>().Resume();
		}
	}
	
	
	//====================================================================================================
	// Проверка, что объекты можно удалить
	//----------------------------------------------------------------------------------------------------
	public bool GetDestroyStatus()
	{
		return _isNeedDestroy;
	}
	
	//====================================================================================================
	// При завершении анимации тапа
	//----------------------------------------------------------------------------------------------------
	public void OnTapAnimationFinished()
	{
		// Returns the unit to the looping "move" clip after a hit's "tap" clip has played.
		PlayAnimationNormal();
	}
	
	//====================================================================================================
	// Запуск анимации для тапа
	//----------------------------------------------------------------------------------------------------
	private void PlayAnimationTap()
	{
		gameObject.GetComponent<exSpriteAnimation>().Play("tap");
	}
	//====================================================================================================
	// Запуск анимации обычной
	//----------------------------------------------------------------------------------------------------
	private void PlayAnimationNormal()
	{
		gameObject.GetComponent<exSpriteAnimation>().Play("move");
	}	
	
	//====================================================================================================
	// Установка скорости объекта
	//----------------------------------------------------------------------------------------------------
	public void SetSpeed(float val)
	{
		_moveSpeed = val;
	}
	
	public float GetHealth()
	{
		return _heathObject;
	}
	
	public void SetScore(float score)
	{
		_score = score;
	}
	public float GetScore()
	{
		return _score;
	}	
	
	//====================================================================================================
	// Здоровье объекта
	//----------------------------------------------------------------------------------------------------
	public void SetHealth(float val, float maxHealt = 0)
	{
		// The bar is created on demand here because SetHealth may run before Start;
		// CreateLifeProgress skips creation when the bar already exists.
		_heathObject = val;
		
		CreateLifeProgress();

		
		if(lifeProgress!=null)
		{
			lifeProgress.GetComponent<UnitLifeProgress>().SetPosition(_heathObject, maxHealt);
		}
	}
	
	public void SetTrajectory(GameObject tr)
	{
		_trajectoryMove = tr;
	}
	
	public void SetTAnimationMove(exSpriteAnimClip anim)
	{
		_exDuckAnimationClip_move = anim;
	}
	public void SetTAnimationTap(exSpriteAnimClip anim)
	{
		_exDuckAnimationClip_tap = anim;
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
		// Health may go below zero. Any value at or below zero counts as a kill, so a 10-health
		// unit hit for 12 dies at -2.
		_heathObject -= damage;
		
		if(_heathObject>0)
			PlayAnimationTap();
		else
		{
			//анимация взрыва
			_moveSpeed = 0;
			// Spawns the explosion at the unit's own position, scale and rotation, so it appears
			// where the unit was and mirrored the same way.
			GameObject go = Instantiate(_prefab_KillGO) as GameObject;
				
			//ставим
			go.transform.position = gameObject.transform.position;
			go.transform.localScale = gameObject.transform.localScale;
			go.transform.localRotation = gameObject.transform.localRotation;
			
			KillObject();
			// The reward is the stored score cast to int, so a score of 7.9 adds 7.
			_winterBL05_main.IncreaseScore((int)_score);
		}
	}
	
	private void KillObject()
	{
		// Setting this first makes Update return immediately from now on, even before the main
		// controller removes the object.
		_isNeedDestroy = true; 
		_winterBL05_main.KillObject(gameObject);
	}	
	
	//====================================================================================================
	// Проверка на пересечение прямоугольников
	//----------------------------------------------------------------------------------------------------
	public static bool IsRectContainsRect(Rect rect1, Rect rect2)
	{
		// Builds the four corners of each rectangle by treating x and y as its centre, and reports
		// a hit when any corner of one lies inside the other.
		if(rect1.Contains(new Vector2(rect2.x - rect2.width/2, rect2.y - rect2.height/2))) return true;
		if(rect1.Contains(new Vector2(rect2.x + rect2.width/2, rect2.y - rect2.height/2))) return true;
		if(rect1.Contains(new Vector2(rect2.x - rect2.width/2, rect2.y + rect2.height/2))) return true;
		if(rect1.Contains(new Vector2(rect2.x + rect2.width/2, rect2.y + rect2.height/2))) return true;
		
		if(rect2.Contains(new Vector2(rect1.x - rect1.width/2, rect1.y - rect1.height/2))) return true;
		if(rect2.Contains(new Vector2(rect1.x + rect1.width/2, rect1.y - rect1.height/2))) return true;
		if(rect2.Contains(new Vector2(rect1.x - rect1.width/2, rect1.y + rect1.height/2))) return true;
		if(rect2.Contains(new Vector2(rect1.x + rect1.width/2, rect1.y + rect1.height/2))) return true;
		
		return false;
	}

	
	//====================================================================================================
	// Создание индикатора жизни
	//----------------------------------------------------------------------------------------------------
	void CreateLifeProgress()
	{
		if(_prefabLifeProgressBar==null) return;
		// Ensures at most one bar per unit, since this is called from both Start and SetHealth.
		if(lifeProgress!=null) return;
		
		lifeProgress = Instantiate(_prefabLifeProgressBar) as GameObject;
		lifeProgress.transform.parent = transform;
		// Parents the bar to the unit and places it half the sprite's height above the unit's
		// local origin, so the bar follows the unit.
		lifeProgress.transform.localPosition = new Vector3(0, gameObject.GetComponent<exSprite>().height/2, 0);
	}
	
	void Start()
	{
		CreateLifeProgress();
		_winterBL05_main = GameObject.Find("Main").transform.GetComponent<winterBL05_main>();
		
		//Определяем, есть ли на противоположной траектории подарок
		if(_giftGO==null)
		{
			GameObject fp = GameObject.Find("Second_plane");
			if(fp!=null)
			{
				// Looks for a gift only under "Second_plane"; a gift assigned earlier is kept.
				_giftGO = fp.transform.FindChild("SpriteGift").gameObject;
			}
		}
		if(_giftGO==null)
		{
			// Without a gift there is nothing to touch, so marking it touched turns off the gift
			// test in Update.
			isGiftTouch = true;
		}
		if(_trajectoryMove!=null)
		{
			trajectoryScript = _trajectoryMove.GetComponent<Bezier>();
			
			if(trajectoryScript!=null)
			{
				pointCount = trajectoryScript.GetPointCount();
				//отображаем чувака лицом направления движения
				if(trajectoryScript.GetPoint(0).x < trajectoryScript.GetPoint(pointCount-1).x)	
				{
					// A path that runs left to right mirrors the unit by negating its x scale;
					// later code reads a negative x scale as "moving right".
					gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x*-1 ,gameObject.transform.localScale.y ,gameObject.transform.localScale.z);
				}
			}
		}
		
		if(_exDuckAnimationClip_move != null)
		{
			gameObject.GetComponent<exSpriteAnimation>().AddAnimation(_exDuckAnimationClip_move);
		}
		
		if(_exDuckAnimationClip_tap != null)
		{
			gameObject.GetComponent<exSpriteAnimation>().AddAnimation(_exDuckAnimationClip_tap);
		}
		
		//Запускаем анимацию ходьбы
		PlayAnimationNormal();
	}
	
	void Update()
	{
		if(_isNeedDestroy) return;
		if(trajectoryScript==null) return;
		if(isGamePause) return;			//не обрабатываем во время паузы
		
		Vector3 _localPosition = gameObject.transform.localPosition;
		
		// The point is read before pointNum advances, so the first frame places the unit at point
		// 0.
		Vector3 _localPositionNew = trajectoryScript.GetPoint(Convert.ToInt32(pointNum));
		gameObject.transform.localPosition = new Vector3(_localPositionNew.x, _localPositionNew.y, gameObject.transform.localPosition.z);
		// Progress grows by 100 points per speed unit per second: at speed 2 and 0.02 s per frame,
		// pointNum rises by 4 each frame.
		pointNum += 100*_moveSpeed*Time.deltaTime;



		//со старой позиции на новую
		Vector2 difPosition = new Vector2(_localPosition.x - gameObject.transform.localPosition.x, _localPosition.y - gameObject.transform.localPosition.y);
		
		float dis = Mathf.Sqrt(difPosition.x*difPosition.x + difPosition.y*difPosition.y);
		// For a rightward step of (1,0) the difference is (-1,0) and the angle is 180; the
		// mirrored unit subtracts 180, which gives 0 and no tilt.
		float angle = Mathf.Atan2(difPosition.y,difPosition.x) * 180 / Mathf.PI;

		if(gameObject.transform.localScale.x < 0)
		{
			angle -= 180;
			if(lifeProgress!=null && !isProgresFlip)
			{
				if(gameObject.transform.localScale.x<0)
				{
					// The bar is a child of the mirrored unit, so negating its own x scale once
					// cancels the parent's flip.
					lifeProgress.transform.localScale = new Vector3(lifeProgress.transform.localScale.x*-1, lifeProgress.transform.localScale.y , lifeProgress.transform.localScale.z);
				}
				isProgresFlip = true;
			}
		}
		// Rotation is skipped on the level named here and on frames with no movement, where atan2
		// of a zero vector would reset the tilt to 0.
		if(Application.loadedLevelName!="winter_bonus-level-10" && dis!=0)
		{
			gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}

		//ПРоверка на конец траектории
		if(pointNum >= pointCount) 
		{
			// Reaching the last point removes the unit without an explosion or a score.
			KillObject(); //Если дошни до конца, удалить тару
		}

		if(isGiftTouch) return;
		
		exSprite spr = _giftGO.transform.GetComponent<exSprite>();
		if(spr.anchor == exPlane.Anchor.BotRight)
		{
			// With a bottom-right anchor the gift's position is its right edge, so the rectangle
			// starts one scaled width to the left.
			rectGift = new Rect(_giftGO.transform.position.x - spr.width*_giftGO.transform.localScale.x, _giftGO.transform.position.y, spr.width*_giftGO.transform.localScale.x, spr.height*_giftGO.transform.localScale.y);
		}
		else
		{
			rectGift = new Rect(_giftGO.transform.position.x, _giftGO.transform.position.y, spr.width*_giftGO.transform.localScale.x, spr.height*_giftGO.transform.localScale.y);
		}

		if(rectGift.Contains(gameObject.transform.position))
		{
			isGiftTouch = true;
			// Reports whether the unit is mirrored, which the gift uses to choose its tilt
			// direction.
			_giftGO.GetComponent<winterBL05_gift>().OnTouch(gameObject.transform.localScale.x<0);
		}		
	}
}
