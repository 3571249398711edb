/*
 * Runs a crate carried by balloons. Start places it, builds the bonus as its child and registers
 * it for tracking, and Update flies it sideways until it passes the world edge and is destroyed.
 * Hits lower life through its setter, which plays a tap on each drop and calls bang at zero or
 * below. bang stops the motion, pops the balloons and drops the bonus, then starts a fade that
 * Update runs until the box is removed.
 */
using UnityEngine;

public class BallonsBonus : MonoBehaviour 
{
	public static string WOOD = "wood";
	public static string METAL = "metal";
	public static string PAPER = "paper";
	
	private _boxTypes _boxType2 = _boxTypes.boxMetall;
	
	/// <summary>
	/// Setting the type also resets life and the tap animation names. Because life goes through its
	/// setter, switching metal to wood (4 to 0.5) counts as a drop and plays tap.
	/// </summary>
	public _boxTypes boxType2
	{
		get { return _boxType2; }
		set
		{
			_boxType2 = value;
			
			if(value == _boxTypes.boxMetall)
			{
				life = 4;
				tapFrontAnim = "MetalBoxFrontTap";
				tapBackAnim = "MetalBoxBackTap";
			}
			else if(value == _boxTypes.boxWood)
			{
				life = 0.5f;
				tapFrontAnim = "WoodBoxFrontTap";
				tapBackAnim = "WoodBoxBackTap";
			}
		}
	}
	
	public Transform trStartPoint, trEndPoint;
	public float hight = 0.0f;
	public float delta = 0.0f;
	public float timeout = 0;
	public Vector3 v3StartPoint;
	public bool moveL2R = true;
	public float fSpeed = 0;
	
	private bool isMoveDown = false;
	
	public AudioClip[]	woodenSounds,metallSounds;
	
	private float _life = 0.0f;
	
	public float life
	{
		get{
			return _life;
		}
		
		set{
			_life = CheckDied(value);
		}
	}
	
	[HideInInspector]
	public BonusProperties bonusContent;
	
	private bool isOpened = false;
	
	private GameObject 			ballonsPart;
	private GameObject 			frontPart;
	private GameObject 			backPart;
	
	private exSpriteAnimation	frontPartAnim;
	private exSpriteAnimation 	backPartAnim;
	
	private string				tapBallonsAnim;
	private string 				tapFrontAnim;
	private string 				tapBackAnim;
	
	private GameObject			bonusInstance;
	
	private Bonus				bonusScript;
	
	private _states				_state;
	
	/// <summary>
	/// Runs on every life assignment before the value is stored. A value at or below zero calls
	/// bang, and any value below the current one calls tap. Example: life 0.5 minus 0.5 gives 0, so
	/// bang runs and tap does not.
	/// </summary>
	private float CheckDied(float newValue)
	{
		if(newValue <= 0)
		{
			bang();
			return newValue;
		}
		
		if(newValue < _life)
		{
			tap();
		}
		
		return newValue;
	}
	
	/// <summary>
	/// Each iTween move names this method as its oncomplete, so every step schedules the next. The
	/// box rises to trEndPoint, shifts delta left or right at random, then swings 2*delta the other
	/// way over 2*timeout; with delta 10 and a first shift of +10, x then alternates between +10
	/// and -10 around the risen position.
	/// </summary>
	private void changeState()
	{
		if(_state == _states.start)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", trEndPoint.position.x,
												  "y", trEndPoint.position.y,
												  "time", timeout,
												  "islocal", true,
												  "delay", 0.1f,
												  "easytype", iTween.EaseType.linear,
												  "oncomplete", "changeState"));
			_state = _states.moveUp;
		}
		else if(_state == _states.moveUp)
		{
			if(Random.value > 0.5f)
			{
				iTween.MoveBy(gameObject, iTween.Hash("x", -1f*delta, "easytype", "linear", "islocal", true, "time", timeout, "oncomplete", "changeState", "delay", 0.1f));
				_state = _states.moveLeft;
			}
			else
			{
				iTween.MoveBy(gameObject, iTween.Hash("x", delta, "easytype", "linear", "islocal", true, "time", timeout, "oncomplete", "changeState", "delay", 0.1f));
				_state = _states.moveRight;
			}
		}
		else if(_state == _states.moveLeft)
		{
			iTween.MoveBy(gameObject, iTween.Hash("x", delta*2f, "easytype", "linear", "islocal", true, "time", timeout*2f, "oncomplete", "changeState", "delay", 0.1f));
			_state = _states.moveRight;
		}
		else if(_state == _states.moveRight)
		{
			iTween.MoveBy(gameObject, iTween.Hash("x", -1f*delta*2f, "easytype", "linear", "islocal", true, "time", timeout*2f, "oncomplete", "changeState", "delay", 0.1f));
			_state = _states.moveLeft;
		}
	}
	
	// Use this for initialization
	void Start()
	{	
		tapBallonsAnim = "BallonsTap2Anim";
		
		// A zero start point means none was set, so the box starts at the right edge at z 300 and
		// a random height from 30% to 100% of the world height, and flies right to left.
		if(v3StartPoint == Vector3.zero)
		{
			v3StartPoint = new Vector3( GameFerma.WORLD_WIDTH_3D,
										Random.Range(GameFerma.WORLD_HEIGHT_3D * 0.3f, GameFerma.WORLD_HEIGHT_3D),
										300);
			
			moveL2R = false;
		}
		
		// Zero speed and zero timeout fall back to 30 and 5.
		if(fSpeed == 0) fSpeed = 30f;
		
		initParts();
		
		if(timeout == 0) timeout = 5f;
		
		if(boxType2 == _boxTypes.boxWood)
		{
			frontPartAnim.Play("WoodBoxFrontIdle");
		}
		else{
			frontPartAnim.Play("MetalBoxFrontIdle");
		}
		
		transform.position = v3StartPoint;
		
		// The bonus is instanced as a half-scale child so it rides inside the box, and its script
		// gets a back reference to this crate.
		bonusInstance = Instantiate(bonusContent.bonus) as GameObject;	
		
		bonusScript = bonusInstance.GetComponent(typeof(Bonus)) as Bonus;
		
		bonusScript.ballonsScript = this;
		
		bonusInstance.transform.parent = gameObject.transform;
		bonusInstance.transform.localPosition = new Vector3(0, 0, 0);
		bonusInstance.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		
		TopPanel.addObjectForTracking(gameObject, frontPart.GetComponent(typeof(exSprite)) as exSprite);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The fade runs before the isStoped check because bang stops the box. Alpha goes from 1 to
		// 0 over timeToFullOpacity seconds from openStateStartTime, so 0.15 s into a 0.3 s fade it
		// is 0.5; Lerp clamps, so alpha reaches exactly 0 and the box is removed.
		if(isOpened && !isAlphaEnded)
		{
			exSprite frontSprite = frontPart.GetComponent(typeof(exSprite)) as exSprite;
			exSprite backSprite = backPart.GetComponent(typeof(exSprite)) as exSprite;
			
			if(frontSprite != null && backSprite != null)
			{
				float alpha = Mathf.Lerp(1f, 0f, (Time.time - openStateStartTime)/timeToFullOpacity);
				
				frontSprite.color = new Color(frontSprite.color.r, frontSprite.color.g, frontSprite.color.b, alpha);
				backSprite.color = new Color(backSprite.color.r, backSprite.color.g, backSprite.color.b, alpha);
				
				if(alpha == 0)
				{
					isAlphaEnded = true;
					removeBox();
				}
			}
			else
			{
				isAlphaEnded = true;
				removeBox();
			}
		}
		
		if(isStoped) return;
		
		// Each branch moves fSpeed units per second (twice that when falling) and destroys the box
		// past the edge; flying left from WORLD_WIDTH_3D, it is removed below -WORLD_WIDTH_3D/2.
		if(isMoveDown)
		{
			transform.position -= new Vector3(0.0f, 2*fSpeed*Time.deltaTime, 0.0f);
			
			if(transform.position.y < -1*GameFerma.WORLD_HEIGHT_3D)
			{
				removeBox();
			}
		}
		else if(moveL2R)
		{
			transform.position += new Vector3(fSpeed*Time.deltaTime, 0.0f, 0.0f);
			
			if(transform.position.x > GameFerma.WORLD_WIDTH_3D/2.0f)
			{
				removeBox();
			}
		}
		else
		{
			transform.position += new Vector3(-1f*fSpeed*Time.deltaTime, 0.0f, 0.0f);
			
			if(transform.position.x < -1*GameFerma.WORLD_WIDTH_3D/2.0f)
			{
				removeBox();
			}
		}

	}
	
	
	/// <summary>
	/// Set by Stop and cleared by ReStart; while it is set, Update skips movement but still runs
	/// the fade.
	/// </summary>
	bool isStoped = false;
	
	public void Stop()
	{
		isStoped = true;
		
		transform.animation.Stop();
	}
	
	public void ReStart()
	{
		isStoped = false;
		
		transform.animation.Play();
	}
	
	
	/// <summary>
	/// With sounds on, the hit sound is clip 0 of the array for the box type.
	/// </summary>
	public void tap()
	{			
		ballonsPart.animation.Play(tapBallonsAnim);		
		frontPartAnim.Play(tapFrontAnim);
		backPartAnim.Play(tapBackAnim);
		
		
		if(Config.soundsIsOn){
			audio.loop = false;
			if(boxType2 == _boxTypes.boxWood) {
				audio.clip = woodenSounds[0];
			}
			if(boxType2 == _boxTypes.boxMetall) {
				audio.clip = metallSounds[0];
			}
			audio.Play();
		}
	}
	
	bool isAlphaEnded = false;
	bool isBallonsExist = true;
	
	private void HideBallons()
	{
		isBallonsExist = false;
		
		animation.Stop();
		ballonsPart.animation.Play("BallonsBangAnim");
	}
	
	private void setOnFlour()
	{
	}
	
	/// <summary>
	/// Only hides: it deactivates the bonus and fades out the three parts, but does not destroy the
	/// box.
	/// </summary>
	public void HideAll()
	{
		if(bonusInstance != null)
		{
			bonusInstance.SetActive(false);
		}
		
		ballonsPart.GetComponent(typeof(SpriteFadeInOut)).GetComponent<SpriteFadeInOut>().StartFadeOut();
		frontPart.GetComponent(typeof(SpriteFadeInOut)).GetComponent<SpriteFadeInOut>().StartFadeOut();
		backPart.GetComponent(typeof(SpriteFadeInOut)).GetComponent<SpriteFadeInOut>().StartFadeOut();
	}
	
	private void hideBox()
	{
		backPart.SetActive(false);
		frontPart.SetActive(false);
	}
	
	public static float timeToFullOpacity = 0.3f;
	
	float openStateStartTime = 0;
	
	/// <summary>
	/// Guarded by isOpened, so calls from later hits return at once.
	/// </summary>
	public void bang()
	{
		if(isOpened) return;
		
		TopPanel.removeObjectForTracking(gameObject);
		
		GameCompleteController.BoxOpened();
		
		if(isBallonsExist)
		{
			HideBallons();
		}
		
		Stop();
		
		isOpened = true;

		openStateStartTime = Time.time;
		
		// The bonus moves up to the box's parent so that destroying the box in removeBox does not
		// destroy the dropped bonus with it.
		bonusInstance.transform.parent = gameObject.transform.parent;
		
		bonusScript.initPropsAndAddToList(bonusContent);
		
		Bonus droppedBonus = bonusInstance.GetComponent(typeof(Bonus)) as Bonus;
		
		if(droppedBonus != null)
		{
			droppedBonus.DropItem();
		}
		
		// The open sound is clip 1, so each sound array needs at least two clips.
		if(Config.soundsIsOn){
			audio.loop = false;
			if(boxType2 == _boxTypes.boxWood) {
				audio.clip = woodenSounds[1];
			}
			if(boxType2 == _boxTypes.boxMetall) {
				audio.clip = metallSounds[1];
			}
			audio.Play();
		}
	}
	
	void OnDrawGizmos()
	{
		Rect ballonsRect = GeomertyController.CalculateSpriteRect(ballonsPart.GetComponent(typeof(exSprite)) as exSprite);
		Rect frontRect = GeomertyController.CalculateSpriteRect(frontPart.GetComponent(typeof(exSprite)) as exSprite);
		Rect backRect = GeomertyController.CalculateSpriteRect(backPart.GetComponent(typeof(exSprite)) as exSprite);
		
		
		Gizmos.color = new Color(Color.yellow.r, Color.yellow.g, Color.yellow.b, 0.5f);
		
		Gizmos.DrawWireCube(new Vector3(ballonsRect.center.x, ballonsRect.center.y, 0), 
												new Vector3(ballonsRect.width, ballonsRect.height, 10));
		
		Gizmos.DrawWireCube(new Vector3(frontRect.center.x, frontRect.center.y, 0), 
												new Vector3(frontRect.width, frontRect.height, 10)); 
		
		Gizmos.DrawWireCube(new Vector3(backRect.center.x, backRect.center.y, 0), 
												new Vector3(backRect.width, backRect.height, 10));
	}
	
	/// <summary>
	/// Tests the balloons, front and back in that order and returns true on the first part within
	/// radius of center.
	/// </summary>
	public bool CheckFire(Vector2 center, float radius)
	{
		if(GeomertyController.CheckBirdTap(ballonsPart, center, radius))
		{	
			return true;
		}
		else if(GeomertyController.CheckBirdTap(frontPart, center, radius))
		{
			return true;
		}
		else if(GeomertyController.CheckBirdTap(backPart, center, radius))
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Unregisters the crate from BonusDuplicator's list before destroying it, so the list does not
	/// keep a destroyed object.
	/// </summary>
	public void removeBox()
	{
		BonusDuplicator._flyingBonusesInGame.Remove(gameObject);
		
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Looks up the three children by name and caches the front and back sprite animations that
	/// Start, tap and bang use.
	/// </summary>
	private bool initParts()
	{
		ballonsPart = transform.FindChild("Ballons").gameObject;
		
		if(ballonsPart == null) return false;
		
		frontPart = transform.FindChild("BoxFront").gameObject;
		
		if(frontPart == null) return false;
		
		frontPartAnim = frontPart.GetComponent(typeof(exSpriteAnimation)) as exSpriteAnimation;
		
			
		backPart = transform.FindChild("BoxBack").gameObject;
		
		if(backPart == null) return false;
		
		backPartAnim = backPart.GetComponent(typeof(exSpriteAnimation)) as exSpriteAnimation;
		
		return true;
	}
	
	/// <summary>
	/// start and stop share the value 0, so a new object's default state counts as start.
	/// </summary>
	private enum _states
	{
		start = 0,
		stop = 0,
		moveUp = 1,
		moveLeft = 2,
		moveRight = 3,
		bang = 4,
		standOnGround = 5
	}
}
