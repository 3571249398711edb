/*
 * Drives one flying target, either an asteroid or a duck, for a bonus level. The spawner places it
 * with SetTrajectory, which follows a named iTween path, or with SetPosition, which places it at a
 * screen edge; Start then sets up its sprite clips. SetDamage counts down health, shows the hit
 * clip, and on the killing hit spawns an explosion and reports the score. KillObject, reached
 * through SetDamage or when the path tween completes, raises the flag read by GetDestroyFlag and
 * asks the scene's spaceBL05_Main to clean up. Init must run before either placement call, since
 * it finds the scene objects both depend on.
 */
using UnityEngine;
using System;

public class spaceBL05_object : MonoBehaviour
{
    public GameObject _prefab_Bang;
    public exSpriteAnimClip _exDuckAnimationClip_move;
    public exSpriteAnimClip _exDuckAnimationClip_tap;
    /// <summary>
    /// Used as the duration of the looping 360-degree spin in SetTrajectory, so a larger value
    /// spins more slowly; zero skips the spin.
    /// </summary>
    public float _rotationSpeed = 2f;
    /// <summary>
    /// Passed to iTween as the path's "time", so this is a duration in seconds, not a speed:
    /// doubling it halves how fast the object travels.
    /// </summary>
    public float _moveSpeed = 15f;
    
    private GameObject goPointTL;
    private GameObject goPointBR;
    
    public OBJECT_TYPE _objectType;
    public OBJECT_DIRECTION _moveDirection;
    public GameObject _energyFieldGO;
    public GameObject bangPoint;
    
    private string _trajectoryPathName;
    private int _highwayID;
    /// <summary>
    /// Taken from the z of the first path point in SetTrajectory, or passed to SetPosition, where
    /// it sets depth and divides the scale.
    /// </summary>
    private int _highwayMove = 1;
    
    private enum OBJECT_HEALTH
    {
        asteroid = 100,
        duck = 10
    }
    
    public enum OBJECT_TYPE
    {
        asteroid=0,
        duck=1
    }
    
    public enum OBJECT_DIRECTION
    {
        toLeft=0,
        toRight=1,
        none = 2
    }
    
    private float _heathObject;
    private float _score;
    
    private bool _isRotate;
    private string _objectName;
    
    private bool _isNeedDestroy;
    
    private bool isGamePause;
    
    public void GamePause(bool flag)
    {
        if(flag)
        {
            // Tweens and the sprite clip are paused together, so the object stops moving, spinning
            // and animating all at once.
            iTween.Pause(gameObject);
            gameObject.GetComponent<exSpriteAnimation>().Pause();
        }
        else 
        {
            iTween.Resume(gameObject);
            gameObject.GetComponent<exSpriteAnimation>().Resume();
        }
        
    }
    
    public void ShowEnergyField()
    {
        _energyFieldGO.GetComponent<spaceBL05_energyField>().Show();
    }
    
    private GameObject mainGameObject;

	/// <summary>
	/// Only the name "SpaceShipSmallBlue" turns on the heading-following rotation done in Update.
	/// </summary>
	public void SetName(string name)
	{
	    _objectName = name;
	    if(name == "SpaceShipSmallBlue")
	    {
	        _isRotate = true;
	    }
	}
	
	public string GetName()
	{
	    return _objectName;
	}
    
    /// <summary>
    /// Returns to the move clip once the tap clip played by SetDamage is done.
    /// </summary>
    public void OnTapAnimationFinished()
    {
        PlayAnimationNormal();
    }
    
    private void PlayAnimationTap()
    {
        gameObject.GetComponent<exSpriteAnimation>().Play("tap");
    }
    
    private void PlayAnimationNormal()
    {
        gameObject.GetComponent<exSpriteAnimation>().Play("move");
    }
    
    /// <summary>
    /// Asteroids return at once, so only ducks lose health. Example: health 10 and damage 4 leaves
    /// 6 and plays "tap"; another hit of 6 reaches 0 and destroys the duck.
    /// </summary>
    public void SetDamage(int damage)
    {
        if(_objectType == OBJECT_TYPE.asteroid)
        {
            return;
        }
        _heathObject -= damage;
	    if(_heathObject > 0)
	    {
	        PlayAnimationTap();
	    }
	    else
	    {
	        // Zeroing the duration has no effect on a tween that is already running; KillObject
	        // below is what stops it.
	        _moveSpeed = 0;
	        GameObject go = Instantiate(_prefab_Bang) as GameObject;
	        if(bangPoint == null)
	        {
	            go.transform.position = gameObject.transform.position;
	            go.transform.localScale = gameObject.transform.localScale;
	        }
	        else
	        {
	            go.transform.position = bangPoint.transform.position;
	            // All three axes are multiplied by the object's x scale, so a mirrored object
	            // (negative x) gives a mirrored explosion. Example: bangPoint scale (2,2,1) on an
	            // object scaled 0.5 gives (1,1,0.5).
	            go.transform.localScale = new Vector3(bangPoint.transform.localScale.x * gameObject.transform.localScale.x, bangPoint.transform.localScale.y * gameObject.transform.localScale.x, bangPoint.transform.localScale.z * gameObject.transform.localScale.x);
	            bgMusicController.instance.PlayEffect(AudioEffect_.effect_explodeSmall);
	        }
	        
	        // Parenting the explosion to the object's parent keeps it in place after this object
	        // is deactivated on the next lines.
	        go.transform.parent = gameObject.transform.parent;
	        mainGameObject.GetComponent<spaceBL05_Main>().IncreaseGameScore((int)(_score));
	        gameObject.SetActive(false);
	        KillObject();
	    }
	}
	
	public bool GetDestroyFlag()
	{
	    return _isNeedDestroy;
	}
	
	public int GetHighwayMove()
	{
	    return _highwayMove;
	}

	public float GetScore()
	{
	    return _score;
	}
	
	public void SetScore(float val)
	{
	    _score = val;
	}
	
	public float GetHealth()
	{
	    return _heathObject;
	}
	
	public void SetHealth(float val)
	{
	    _heathObject = val;
	}
	
	public int GetHighwayID()
	{
	    return _highwayID;
	}
	
	public OBJECT_DIRECTION GetDirection()
	{
	    return _moveDirection;
	}

	
	public void SetAnimationMove(exSpriteAnimClip anim)
	{
	    _exDuckAnimationClip_move = anim;
	}
	
	public void SetAnimationTap(exSpriteAnimClip anim)
	{
	    _exDuckAnimationClip_tap = anim;
	}
	
	public void SetAnimationBang(GameObject obj)
	{
	    _prefab_Bang = obj;
	}
	
	/// <summary>
	/// Init runs first because KillObject, which is the tween's oncomplete callback, needs
	/// mainGameObject. The toRight case mirrors the sprite and follows the path forward; every
	/// other direction follows it reversed.
	/// </summary>
	public void SetTrajectory(string tr, OBJECT_DIRECTION direction, int highwayID)
	{
	    Init();
	    _trajectoryPathName = tr;
	    _highwayID = highwayID;
	    _moveDirection = direction;
	    Vector3[] trajectoryPath;
	    
	    if(direction == OBJECT_DIRECTION.toRight)
	    {
	        gameObject.transform.localScale = new Vector3(-gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
	        trajectoryPath = iTweenPath.GetPath(_trajectoryPathName);
	    }
	    else
	    {
	        trajectoryPath = iTweenPath.GetPathReversed(_trajectoryPathName);
	    }
	    // The first point's z selects the lane. Example: at -10 the object shrinks to half size
	    // and its travel time triples; -12 and any unlisted value leave scale and time unchanged.
	    _highwayMove = Convert.ToInt32(trajectoryPath[0].z);
	    if(_highwayMove == -15)
	    {
	        gameObject.transform.localScale =  new Vector3(gameObject.transform.localScale.x*0.7f, gameObject.transform.localScale.y*0.7f, gameObject.transform.localScale.z);
	    }
	    else if(_highwayMove == -10)
	    {
	        gameObject.transform.localScale =  new Vector3(gameObject.transform.localScale.x*0.5f, gameObject.transform.localScale.y*0.5f, gameObject.transform.localScale.z);
	        _moveSpeed *=3;
	    }
	    else if(_highwayMove == -5)
	    {
	        gameObject.transform.localScale =  new Vector3(gameObject.transform.localScale.x*0.4f, gameObject.transform.localScale.y*0.4f, gameObject.transform.localScale.z);
	        _moveSpeed *=2;
	    }
	    else if(_highwayMove == -12)
	    {
	    }
	    else if(_highwayMove == -7)
	    {
	        gameObject.transform.localScale =  new Vector3(gameObject.transform.localScale.x*0.75f, gameObject.transform.localScale.y*0.75f, gameObject.transform.localScale.z);
	        _moveSpeed *=2;
	        _rotationSpeed *=2;
	    }
	    
	    // Snapping to the first point keeps the object from sliding in from its spawn spot before
	    // the path starts.
	    gameObject.transform.position =  trajectoryPath[0];
	    iTween.MoveTo (gameObject, iTween.Hash ("path",trajectoryPath, "time", _moveSpeed, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "KillObject", "oncompletetarget", gameObject));
	    if(_rotationSpeed!=0)
	    {
	       iTween.RotateBy (gameObject, iTween.Hash ("time", _rotationSpeed, "z", 360, "looptype", iTween.LoopType.loop, "islocal", true, "easetype", iTween.EaseType.linear)); 
	    }
	}
	
	/// <summary>
	/// Starts the object just off screen. toLeft puts its centre half a sprite width right of the
	/// right-bottom marker, toRight half a width left of the left-top marker. With none, the
	/// position stays at (0,0) and posY is ignored.
	/// </summary>
	public void SetPosition(float posY, OBJECT_DIRECTION direction, int highwayMove, int highwayID)
	{
	    Init();
	    Vector2 position = new Vector2(0, 0);
	    if(direction == OBJECT_DIRECTION.toLeft)
	    {
	        position = new Vector2(goPointBR.transform.position.x + gameObject.GetComponent<exSprite>().width/2, posY);
	    }
	    else if(direction == OBJECT_DIRECTION.toRight)
	    {
	        position = new Vector2(goPointTL.transform.position.x - gameObject.GetComponent<exSprite>().width/2, posY);
	    }
	    SetPosition(position, direction, highwayMove, highwayID);
	}
	
	public void SetPosition(Vector2 pos, OBJECT_DIRECTION direction, int highwayMove, int highwayID)
	{
	    _highwayID = highwayID;
	    _highwayMove = highwayMove;
	    _moveDirection = direction;
	    float z = 0;
	    if(_objectType == OBJECT_TYPE.asteroid)
	    {
	        z = 0.5f;
	    }
	    
        // Depth is -6 plus the lane, and asteroids sit 0.5 further. Example: lane 2 gives z -4 for
        // a duck and -3.5 for an asteroid.
        gameObject.transform.position = new Vector3(pos.x,pos.y, -6 + _highwayMove + z);
        // The scale is divided by the lane value, so lane 2 halves the object. Each call divides
        // the current scale again.
        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x/highwayMove, gameObject.transform.localScale.y/highwayMove, gameObject.transform.localScale.z/highwayMove);
        if(direction == OBJECT_DIRECTION.toRight)
	    {
	        // This mirrors through exSprite, whereas SetTrajectory negates the transform's x
	        // scale.
	        gameObject.GetComponent<exSprite>().HFlip();
	    }
	}
	
	public void SetObjectType(OBJECT_TYPE type)
	{
	    _objectType = type;
	}
	
    public void SetRotationSpeed(float speed)
    {
        _rotationSpeed = speed;
    }
    
    public void SetMoveSpeed(float speed)
    {
        _moveSpeed = speed;
    }
    
	/// <summary>
	/// Both SetDamage and the path tween's "oncomplete" land here. Stopping the tweens first means
	/// the loop spin cannot keep running on an object already marked for removal.
	/// </summary>
	private void KillObject()
	{
	    _isNeedDestroy = true;
	    iTween.Stop(gameObject);
	    mainGameObject.GetComponent<spaceBL05_Main>().DeleteUnusedItems();
	}
	
	/// <summary>
	/// Finds the scene objects lazily, by name, and only once each; the edge markers are children
	/// of "Points" under the level root.
	/// </summary>
	private void Init()
	{
	    if(mainGameObject == null)
	    {
	        mainGameObject = GameObject.Find("space-bonus-level-5").gameObject;
	    }
	    if(goPointTL == null)
	    {
	        goPointTL = mainGameObject.transform.FindChild("Points").transform.FindChild("LeftTopPoint").gameObject;
	    }
	    if(goPointBR == null)
		{
	        goPointBR = mainGameObject.transform.FindChild("Points").transform.FindChild("RightBottomPoint").gameObject;
	    }
	}
	
	
	void Start () 
	{
	    Init();
	    // The move clip is always added. The tap clip is added only for ducks, and only asteroids
	    // get health here, from the enum value 100.
	    gameObject.GetComponent<exSpriteAnimation>().AddAnimation(_exDuckAnimationClip_move);
	    switch (_objectType)
	    {
	        case OBJECT_TYPE.asteroid:
	             _heathObject = Convert.ToInt32(OBJECT_HEALTH.asteroid);
	             break;
	        case OBJECT_TYPE.duck:
	           gameObject.GetComponent<exSpriteAnimation>().AddAnimation(_exDuckAnimationClip_tap);
	        break;
	    }

	    PlayAnimationNormal();
	}

    private Vector3 prevPos;
    void Update () 
    {
		if(_isRotate)
		{
		    // The vector runs from the current position back to the previous one. Example: moving
		    // from x 10 to x 0 gives (10,0), an angle of 0°, and a mirrored sprite (x scale below
		    // 0) turns a further -180°.
		    Vector2 velocity = new Vector2(prevPos.x-gameObject.transform.localPosition.x, prevPos.y - gameObject.transform.localPosition.y);
		    float len = Mathf.Sqrt(velocity.x*velocity.x + velocity.y*velocity.y);
		    float ang = Mathf.Atan2(velocity.y, velocity.x)* 180 / Mathf.PI;
		    
		    if (gameObject.transform.localScale.x <0)
			{
			    ang-=180;
			}
		    
		    gameObject.transform.rotation = Quaternion.AngleAxis (ang,  Vector3.forward); 
		    prevPos = gameObject.transform.localPosition;
		}
	}
	
	

}
