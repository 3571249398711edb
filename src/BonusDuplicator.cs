/*
 * Spawns bonus boxes that fall by parachute or fly across on balloons, drops rewards from killed
 * ducks, and tracks every box, slot and ground point the game shares through static fields. The
 * scene calls init once: it builds the bonus lookup, reads ground points and top slots from
 * container children, and fills the slot roller with the player's equipped items; only after that
 * does Update start spawning boxes on a timer. Static helpers called from elsewhere (gun hits,
 * kills, touches) read the same static lists, so they do nothing useful before init or after
 * OnDestroy has cleared them. StopAll and StartAll pause and resume both spawning and boxes
 * already in flight.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class BonusDuplicator : MonoBehaviour {
	
	/// <summary>
	/// Seconds between box spawns; Update adds frame time to lastTime and spawns once the total
	/// reaches this value.
	/// </summary>
	public float interval = 30.0f;
	public bool useWoodenBoxes = true;
	public bool useMetallBoxes = true;
	
	/// <summary>
	/// Height a parachute box starts at before it falls onto its chosen ground point.
	/// </summary>
	public float skyPosY = 600.0f;
	/// <summary>
	/// Largest horizontal distance from a killed duck to the ground point where its drop lands.
	/// </summary>
	private const int maxCoinDeltaX = 500;
	
	public GameObject pointsConteiner;
	public GameObject groundPointsConteiner;
	public GameObject activatedBonusesPointsConteiner;
	public GameObject[] flyingBonuses;
	public GameObject nackedDuckPrefab;
	
	public BonusRoller slots;
	
	/// <summary>
	/// Bonuses that boxes may carry; entries with isEnabled false are never picked by Update.
	/// </summary>
	public BonusProperties[] bonusesProps;
	public BonusProperties[] bonusesForKillsProps;
	/// <summary>
	/// Set by init when any entry in bonusesProps is enabled; Update spawns nothing while it is
	/// false, and this also keeps Update's random pick loop from running forever.
	/// </summary>
	private bool hasActiveBonuses = false;
	
    /// <summary>
    /// Static copies let the static helpers reach this scene's objects without holding a reference
    /// to the component.
    /// </summary>
    public static BonusRoller _slotsRoller;
    public static List<GameObject> _flyingBonusesInGame;
    public static List<GameObject> _bonusesInGame;
    public static List<Bonus> _bonusesOnTop;
    private static BonusProperties[] _bonusesForKillsProps;
	private static PointForBonuses[] groundPoints;
	private static PointForBonuses[] groundPointsForBoxes;
	
	private static bool[] groundEnabledPoints;
	private Transform[] pointsTrOfActivatedBonuses;
	private static ActivetedBonusSlots[] activatedBonusSlotsScripts;
	
	/// <summary>
	/// Counts spawned boxes; its parity picks wood or metal when both box kinds are allowed.
	/// </summary>
	private int addCount = 0;
	private float lastTime = 0.0f;
	
    private bool isInitialised = false;
	
	/// <summary>
	/// While true, coins dropped from kills are collected at once instead of falling.
	/// </summary>
	public static bool isMagnitActive = false;
	
    /// <summary>
    /// Bonus properties keyed by name; the names equipped items need in AddStartBonuses must be
    /// present.
    /// </summary>
    private Dictionary<string, BonusProperties> bonusHash;
    private static BonusDuplicator instance;
	/// <summary>
	/// Coins dropped in the current level, compared with the level's maxCoins cap in MakeBonus and
	/// reset to zero by init.
	/// </summary>
	private static int coinsInLevel;
	
	public DuckGroundPathes[] duckGroundPathes;
	public static BonusProperties defaultBonus = null;
	
    /// <summary>
    /// Order matters here: bonusHash must exist before AddStartBonuses reads it, and the slot
    /// scripts must be gathered before anything asks for a free top slot. Dictionary.Add throws on
    /// two bonusesProps entries with the same name.
    /// </summary>
    public void init()
    {
		instance = this;
		
        bonusHash = new Dictionary<string, BonusProperties>();
        foreach (BonusProperties props in bonusesProps)
        {
			bonusHash.Add(props.name, props);
			if(props.isEnabled)
			{
				hasActiveBonuses = true;
			}
        }
		_bonusesOnTop = new List<Bonus>();
		_slotsRoller = slots;
		_flyingBonusesInGame = new List<GameObject>();
		_bonusesInGame = new List<GameObject>();
		_bonusesForKillsProps = bonusesForKillsProps;
		
		// Drops from kills land on groundPoints; spawned boxes use groundPointsForBoxes. Both
		// arrays start with every point enabled.
		groundPoints = FillMyPoints(GetTransforms(groundPointsConteiner));
		groundPointsForBoxes = FillMyPoints(GetTransforms(pointsConteiner));
		pointsTrOfActivatedBonuses = GetTransforms(activatedBonusesPointsConteiner);
		
		// Shuffles after the lookup is built, so Update's random pick reads the entries in a new
		// order while lookup by name is unaffected.
		RandomizeArray(bonusesProps);
		
		activatedBonusSlotsScripts = new ActivetedBonusSlots[pointsTrOfActivatedBonuses.Length];
		for (int i = 0; i<pointsTrOfActivatedBonuses.Length; i++) {
			activatedBonusSlotsScripts[i] = pointsTrOfActivatedBonuses[i].gameObject.GetComponent<ActivetedBonusSlots>();
		}
	
		AddStartBonuses();
		
		// From here on Update may start spawning boxes.
		isInitialised = true;
		
		coinsInLevel = 0;
    }
	
	/// <summary>
	/// Pauses spawning by clearing isInitialised, then tells each box already in flight to stop.
	/// Box kind is told apart by a substring of the object name, which still matches after
	/// Instantiate adds its clone suffix.
	/// </summary>
	public void StopAll()
	{
		isInitialised = false;
		if(_flyingBonusesInGame != null && _flyingBonusesInGame.Count > 0)
		{
			foreach(GameObject go in _flyingBonusesInGame)
			{
				if(go.name.Contains("ParachudeBonus"))
				{
					ParachudeBonus parBonScript = go.GetComponent<ParachudeBonus>();
					parBonScript.Stop();
				}
				else if(go.name.Contains("BallonBonus"))
				{
					BallonsBonus ballonBonus = go.GetComponent<BallonsBonus>();
					ballonBonus.Stop();
				}
			}
		}
	}
	
	/// <summary>
	/// Undoes StopAll: spawning resumes and each flying box restarts, chosen by the same name
	/// check.
	/// </summary>
	public void StartAll()
	{
		isInitialised = true;
		if(_flyingBonusesInGame != null && _flyingBonusesInGame.Count > 0)
		{
			foreach(GameObject go in _flyingBonusesInGame)
			{
				if(go.name.Contains("ParachudeBonus"))
				{
					ParachudeBonus parBonScript = go.GetComponent<ParachudeBonus>();
					parBonScript.ReStart();
				}
				else if(go.name.Contains("BallonBonus"))
				{
					BallonsBonus ballonBonus = go.GetComponent<BallonsBonus>();
					ballonBonus.ReStart();
				}
			}
		}
	}
	
    /// <summary>
    /// Puts the player's equipped items into the roller at the start of a level. Each slot's item
    /// id is mapped to a bonus name; a name missing from bonusHash throws inside the try, so only
    /// that slot is skipped and the error is logged when debug messages are on. The free-slot check
    /// runs once, before the loop.
    /// </summary>
    void AddStartBonuses()
    {
		int count = Config.GetItemSlotCount();
		if (_slotsRoller == null || !_slotsRoller.isHaveFreeSlot()) 
		{
			return;
		}
		for (int i = 0; i < count; i++) {
			try {
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_DINAMITE) this.AddBonusToSlot(bonusHash["Dynamite"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_DINAMITE_TIMER_RED) this.AddBonusToSlot(bonusHash["Dynamite_pack"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_MAGNET) this.AddBonusToSlot(bonusHash["Magnit"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_SLOW_GREEN) this.AddBonusToSlot(bonusHash["SlowDownG"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_SLOW_RED) this.AddBonusToSlot(bonusHash["SlowDownR"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_SLOW_BLUE) this.AddBonusToSlot(bonusHash["SlowDownB"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_HEALTH1) this.AddBonusToSlot(bonusHash["Health_small"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_HEALTH2) this.AddBonusToSlot(bonusHash["Health_middle"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_HEALTH3) this.AddBonusToSlot(bonusHash["Health_big"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_GRENADE) this.AddBonusToSlot(bonusHash["Limonka"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_ROBOT_METAL) this.AddBonusToSlot(bonusHash["Robot_1"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_ROBOT_WOOD) this.AddBonusToSlot(bonusHash["Robot_2"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_ROBOT_GUN) this.AddBonusToSlot(bonusHash["Robot_3"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_ROBOT_ELECTRO) this.AddBonusToSlot(bonusHash["Robot_4"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_ROBOT_METEOR) this.AddBonusToSlot(bonusHash["Robot_5"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_ROBOT_FREEZ) this.AddBonusToSlot(bonusHash["Robot_6"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_ROBOT_PURPUR) this.AddBonusToSlot(bonusHash["Robot_7"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_CLOCK_BLUE) this.AddBonusToSlot(bonusHash["Clock10"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_CLOCK_GREEN) this.AddBonusToSlot(bonusHash["Clock15"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_CLOCK_RED) this.AddBonusToSlot(bonusHash["Clock20"]);
				if (Config.GetItemInSlot(i) == Config.ITEM_BONUS_SHIELD) this.AddBonusToSlot(bonusHash["Shield"]);
			}
			catch (Exception e) {
				if (Config.isShowDebugMessages) Debug.LogError("!!!!! " + e.Message);
			}
		}
    }
	
	/// <summary>
	/// Creates the bonus object, gives it its properties, pushes it into the roller and then
	/// pre-activates it, so it sits in its slot ready to use.
	/// </summary>
	private void AddBonusToSlot(BonusProperties bonusProps)
	{
		GameObject go = Instantiate(bonusProps.bonus) as GameObject;
		Bonus bonus = go.GetComponent<Bonus>();
		bonus.initPropsAndAddToList(bonusProps);

		_slotsRoller.PushBonus(bonus);

		bonus.preActivateBonus(true, false, false);
	}
	
    /// <summary>
    /// Runs every frame but acts only when initialised, when some bonus is enabled and when
    /// interval has passed. For example, with interval 30 at 60 frames per second a box is tried
    /// about every 1800 frames. The timer resets whether or not a free point was found, so a full
    /// field waits a whole interval before the next try.
    /// </summary>
    void Update() {
		
		if(isInitialised == false)
		{
			return;
		}
		if(hasActiveBonuses == false)
		{
			return;
		}
		lastTime += Time.deltaTime;
		if(lastTime < interval)
		{
			return;
		}
		BonusProperties props;
		do
		{
			// Redraws until an enabled entry comes up; hasActiveBonuses guarantees at least one
			// exists.
			props = bonusesProps[UnityEngine.Random.Range(0, bonusesProps.Length)];
		}while(!props.isEnabled);
		
		PointForBonuses p = getFreePoint();
		if(p == null)
		{
		     lastTime = 0.0f;
		     return;
		}
		p.isEnable = false;
		AddBonus(props, p);
		lastTime = 0.0f;
	}
	
	/// <summary>
	/// Returns the first free top slot in container child order, or null when all are taken.
	/// </summary>
	public static ActivetedBonusSlots getFreePointForActiveBonus()
	{
		foreach (ActivetedBonusSlots sc in activatedBonusSlotsScripts) {
			if (sc.isFree)
				return sc;
		}
		return null;
	}
	
	/// <summary>
	/// Shuffles the box points in place and takes the first enabled one, which gives a random free
	/// point; null when every point is taken.
	/// </summary>
	PointForBonuses getFreePoint()
	{
		RandomizeArray(groundPointsForBoxes);
		foreach(PointForBonuses point in groundPointsForBoxes)
		{
			if(point.isEnable)
			{
				return point;
			}
		}
		return null;
	}
	
    /// <summary>
    /// Swaps each element with one at a random index. The index is floor(value × (Length − 1));
    /// with 5 elements and value 0.9 that is floor(3.6) = 3.
    /// </summary>
    private void RandomizeArray(System.Object[] arr)
    {
        for (int i = 0; i < arr.Length; i++)
        {
            System.Object swap = arr[i];
            int rnd = (int)Mathf.Floor(UnityEngine.Random.value * (arr.Length - 1));
            System.Object old = arr[rnd];
            arr[i] = old;
            arr[rnd] = swap;
        }
    }
	
	
	/// <summary>
	/// Spawns one box of a random flying kind carrying the given bonus and adds it to the list that
	/// hit tests and pausing read. The point is marked taken first; a parachute box keeps it as its
	/// landing point. Throws when no flying prefabs are set.
	/// </summary>
	void AddBonus(BonusProperties bonusesProps, PointForBonuses point)
	{
		point.isEnable = false;
		if(flyingBonuses == null || flyingBonuses.Length == 0)
		{
			throw new System.Exception("No FlygthBonuses specified");
		}
		int type = UnityEngine.Random.Range(0, flyingBonuses.Length);
		
		
		{
			GameObject parachudeBonus = Instantiate(flyingBonuses[type]) as GameObject;
			// Counted before the parity check, so the first box (count 1) is metal and the second
			// wood when both kinds are allowed.
			addCount++;
			
			if(parachudeBonus.name.Contains("ParachudeBonus"))
			{
				// Starts high above the point at skyPosY and is parented to it, so it falls onto
				// that point.
				parachudeBonus.transform.position = new Vector3(point.tr.position.x, skyPosY, point.tr.position.z);
				parachudeBonus.transform.parent = point.tr;
				ParachudeBonus parBonScript = parachudeBonus.GetComponent(typeof(ParachudeBonus)) as ParachudeBonus;
				parBonScript.bonusContent = bonusesProps;
				// With neither box kind allowed this falls through to metal.
				if(useWoodenBoxes && useMetallBoxes)
				{
					{
						parBonScript.boxType = (((addCount % 2 == 0) ? ParachudeBonus.WOOD : ParachudeBonus.METAL));
					}
				}
				else if(useWoodenBoxes)
				{
					parBonScript.boxType = ParachudeBonus.WOOD;
				}
				else
				{
					parBonScript.boxType = ParachudeBonus.METAL;
				}
				parBonScript.endPoint = point;
			}
			else if(parachudeBonus.name.Contains("BallonBonus"))
			{
				// A balloon box flies across and does not keep its point, so the point is free for the next box.
				point.isEnable = true;
				BallonsBonus ballonBonus = parachudeBonus.GetComponent<BallonsBonus>();
				
				if (ballonBonus != null) {
					
					if(useWoodenBoxes && useMetallBoxes)
					{
						{
							ballonBonus.boxType2 = ((UnityEngine.Random.value > 0.5f)?_boxTypes.boxWood:_boxTypes.boxMetall);							
						}
					}
					else if(useWoodenBoxes)
					{
						ballonBonus.boxType2 = _boxTypes.boxWood;
					}
					else
					{
						ballonBonus.boxType2 = _boxTypes.boxMetall;
					}
					// A coin flip picks the side: the box starts at the left or right world edge
					// (±half the width), at 23–33% of the world height and z 300, and moves toward
					// the other side at 160–240 units per second.
					if(UnityEngine.Random.value > 0.5f)
					{
						ballonBonus.v3StartPoint = new Vector3(-1.0f * GameFerma.WORLD_WIDTH_3D * 0.5f,
			                                      	GameFerma.WORLD_HEIGHT_3D * UnityEngine.Random.Range(0.23f, 0.33f), 300f);
						ballonBonus.moveL2R = true;
						ballonBonus.fSpeed = 200.0f * UnityEngine.Random.Range(0.8f, 1.2f);
					}
					else
					{
						
						ballonBonus.v3StartPoint = new Vector3(GameFerma.WORLD_WIDTH_3D * 0.5f,
			                                      	GameFerma.WORLD_HEIGHT_3D * UnityEngine.Random.Range(0.23f, 0.33f), 300f);
						ballonBonus.moveL2R = false;
						ballonBonus.fSpeed = 200.0f * UnityEngine.Random.Range(0.8f, 1.2f);
					}
					ballonBonus.bonusContent = bonusesProps;
				}
			}
			_flyingBonusesInGame.Add(parachudeBonus);
		}
	}
	
	/// <summary>
	/// Returns all descendant transforms of the container without the container itself, which
	/// GetComponentsInChildren also returns; nested children are included. A null container gives
	/// null.
	/// </summary>
	private Transform[] GetTransforms(GameObject _pointsConteiner)
	{
		if(_pointsConteiner != null)
		{
			List<Component> list = new List<Component>(_pointsConteiner.GetComponentsInChildren(typeof(Transform)));
		 	List<Transform> l_tr = list.ConvertAll<Transform>(delegate(Component c) { return (Transform)c; });
		    l_tr.Remove(_pointsConteiner.transform);
			groundEnabledPoints = new bool[l_tr.Count];
			for(int i = 0; i < groundEnabledPoints.GetLength(0); i++)
			{
				groundEnabledPoints[i] = true;
			}
	        return l_tr.ToArray();
		}
		return null;
	}
	
	private ArrayList FillGroundPositions(Transform[] tr)
	{
		ArrayList list = new ArrayList(tr.GetLength(0));
		if(list != null)
		{
			foreach(Transform t in tr)
			{
				list.Add(t.position);
			}
		}
		return list;
	}
	
	public enum BonusCategory
	{
		BonusCategory_none			= 0,
		BonusCategory_coin			= 1,
		BonusCategory_artefact		= 2,
		BonusCategory_bonus			= 3,
		BonusCategory_carcass		= 4
	}
	
	/// <summary>
	/// Groups a bonus type for callers: coins, artefacts, carcasses and usable bonuses. Any type
	/// not listed, such as bonus_nacked, maps to none.
	/// </summary>
	public static BonusCategory bonusType2bonusCategory(BonusType _bonus)
	{
		if(_bonus == BonusType.bonus_coin)
		{
			return BonusCategory.BonusCategory_coin;
		}
		else if(_bonus == BonusType.bonus_fish || _bonus == BonusType.bonus_postmanBag ||
				_bonus == BonusType.bonus_honeyPot || _bonus == BonusType.bonus_tomato ||
				_bonus == BonusType.bonus_cap || _bonus == BonusType.bonus_propeller ||
				_bonus == BonusType.bonus_sledge || _bonus == BonusType.bonus_crystall ||
				_bonus == BonusType.bonus_drill || _bonus == BonusType.bonus_turbine)
		{
			return BonusCategory.BonusCategory_artefact;
		}
		else if(_bonus == BonusType.bonus_nackedWhite || _bonus == BonusType.bonus_nackedHalfBald ||
				_bonus == BonusType.bonus_nackedBald || _bonus == BonusType.bonus_nackedBlack)
		{
			return BonusCategory.BonusCategory_carcass;
		}
		else if(_bonus == BonusType.bonus_magnet || 
				_bonus == BonusType.bonus_slowDownG || 
				_bonus == BonusType.bonus_slowDownB || 
				_bonus == BonusType.bonus_slowDownR || 
				_bonus == BonusType.bonus_dynamite || 
				_bonus == BonusType.bonus_dynamitePackGreen || 
				_bonus == BonusType.bonus_dynamitePackRed || 
				_bonus == BonusType.bonus_healthSmall || 
				_bonus == BonusType.bonus_healthMiddle || 
				_bonus == BonusType.bonus_healthBig || 
				_bonus == BonusType.bonus_shield
				)
		{
			return BonusCategory.BonusCategory_bonus;
		}
		else
		{
			return BonusCategory.BonusCategory_none;
		}
	}
	
	/// <summary>
	/// Drops a carcass whose sprite is taken from a given atlas, copying offset and scale from a
	/// template sprite. Does nothing when either name is empty, the atlas is null or no kill bonus
	/// is named "NackedDuck". The drop gets its own enabled point at the given transform rather
	/// than a ground point.
	/// </summary>
	public static void giveBonusNackedDuckMy(Transform pos, Vector3 scale, BonusType type, exSprite templateSprite, string BonusAtlasName, string BonusBundleName, exAtlas bonusAtlas)
	{
		if (BonusAtlasName == string.Empty ||
			BonusBundleName == string.Empty ||
			bonusAtlas == null) {
			return;
		}
		
		BonusProperties props = null;
		foreach(BonusProperties p in _bonusesForKillsProps)
		{
			if(p.name == "NackedDuck")
			{
				props = p;
				break;
			}
		}
		
		if(props == null)
		{
			return;
		}
		GameObject go = Instantiate(props.bonus) as GameObject;
		exSprite sp = go.GetComponent<exSprite>();
	    Bonus bonus = go.GetComponent<Bonus>();
		
		
		sp.SetSprite(bonusAtlas, bonusAtlas.GetIndexByName(BonusAtlasName), false);
		sp.offset = templateSprite.offset;
		sp.useTextureOffset = false;
		sp.scale = templateSprite.scale;
		bonus.initPropsAndAddToList(props);
	    go.transform.position = pos.position;
	    go.transform.localScale = scale;
		(bonus.props).bonusType = BonusType.bonus_nacked;
		
		bonus.point2 = new PointForBonuses( pos, true);
		bonus.DropItemFromDuck();
	}
	
	/// <summary>
	/// Spawns the duck's kill bonus at a position and pops it in: the final start scale is (scale,
	/// |scale|, scale), then it tweens over 0.3 s to unit size, keeping the sign of scale so a
	/// mirrored duck gives a mirrored drop.
	/// </summary>
	public static void giveBonusNackedDuck(Vector3 pos, float scale, GameObject nackedDuck)
	{
		BonusProperties pr = BonusDuplicator.GetBonusForKill(nackedDuck);
		
		GameObject go = Instantiate(pr.bonus) as GameObject;
	    Bonus bonus = go.GetComponent<Bonus>();
		go.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		bonus.initPropsAndAddToList(pr);
	    go.transform.position = pos;
	    go.transform.localScale = new Vector3(scale, Mathf.Abs(scale), scale);
	    iTween.ScaleTo(go, new Vector3(scale<0?-1:1, 1,1), 0.3f);
	}
	
	/// <summary>
	/// Drops the duck's kill bonus; a "Duck-Post" duck also drops the default bonus first, so it
	/// can yield two items.
	/// </summary>
	public static void giveBonusForKill(GameObject duck)
	{
		BonusProperties pr = BonusDuplicator.GetBonusForKill(duck);
				
		if(duck.name.Contains("Duck-Post"))
		{
			MakeBonus(getDefaultBonus(), duck);
		}
		
		MakeBonus(pr, duck);
	}
	
	/// <summary>
	/// Finds the first enabled default kill bonus and caches it in the static field until OnDestroy
	/// clears it. Reads the live instance, so it needs init to have run; returns null when none
	/// qualifies.
	/// </summary>
	private static BonusProperties getDefaultBonus()
	{
		if(defaultBonus != null)
		{
			return defaultBonus;
		}
		foreach(BonusProperties props in instance.bonusesForKillsProps)
		{
			if(props.isDefault && props.isEnabled)
			{
				defaultBonus = props;
				return defaultBonus;
			}
		}
		return null;
	}
	
	public static void MakeBonus(BonusProperties bonusProps, GameObject goDuck)
	{
		// Angry ducks never drop bonuses, nor a kill with no bonus.
		if(goDuck.GetComponent<AngryDuck>() != null || bonusProps == null)
		{
			return;
		}
		        
		// Searches toward the duck's back: a duck with negative xStep looks right (direction 1),
		// any other duck looks left, within maxCoinDeltaX. No enabled point there means no drop.
		PointForBonuses point = FindNearestGroundPoint3(goDuck.transform.position, true, maxCoinDeltaX, ((goDuck.GetComponent<Bird>().xStep<0)?1:-1), false, bonusProps.bonusType);
		if(point == null)
		    return;
		
		// Coins stop once the level's maxCoins is reached; the count rises only for coins that
		// will actually spawn.
		if(bonusProps.bonusType == BonusType.bonus_coin && LevelsConfig.instance != null )
		{
			if(coinsInLevel >= LevelsConfig.instance.GetLevelProps().maxCoins)
			{
				return;
			}
			else
			{
				coinsInLevel++;
			}
		}
		GameObject go = Instantiate(bonusProps.bonus) as GameObject;
		// Subtracting Vector3.down moves up, so the drop starts 10 units above the duck.
		go.transform.position = goDuck.transform.position - (Vector3.down) * 10.0f;
		// Half the duck's size, with x made positive so a drop never comes out mirrored.
		go.transform.localScale = goDuck.transform.localScale*0.5f;
		if(go.transform.localScale.x < 0.0f)
		{
			go.transform.localScale = new Vector3(Mathf.Abs(go.transform.localScale.x), go.transform.localScale.y, go.transform.localScale.z);
		}
		Bonus bonus = go.GetComponent<Bonus>();
		bonus.initPropsAndAddToList(bonusProps);
		
		bonus.point2 = point;
		
		if(isMagnitActive && bonusProps.bonusType == BonusType.bonus_coin)
		{
			bonus.activateBonus();
			GameCompleteController.ItemCollected(go, false);
		}
		else
		{
			bonus.DropItemFromDuck();
		}
	}
	
	//=================================================================================================
	//  This function will return my items
	//=================================================================================================
    public static BonusProperties GetBonusForKillMy( GameObject duck)
    {
		
        // Weighted pick: a roll from 1 to 100 is compared with the running sum of
        // defaultBonusRate. With rates 30 and 50, a roll of 65 passes the first (30) and picks the
        // second (80). Duck-specific bonuses are tried first; if none is reached, a second roll
        // runs over bonuses meant for any duck, and null means no drop.
        int roll = UnityEngine.Random.Range(1, 101);
        float curr = 0.0f;
		if(_bonusesForKillsProps == null)
		{
		    return null;
		}
		
        foreach(BonusProperties p in _bonusesForKillsProps)
        {
            if(p.isEnabled && p.giveForKillOf == duck.GetComponent<PrefabPath>().prefab)
            {
		        curr += p.defaultBonusRate;
		        if(curr >= roll)
		        {
		            return p;
                }
            }
        }
		
        roll = UnityEngine.Random.Range(1, 101);
        curr = 0.0f;
        foreach(BonusProperties p in _bonusesForKillsProps)
        {
            if(p.isEnabled && p.giveForKillOf == null)
            {
		        curr += p.defaultBonusRate;
		        if(curr >= roll)
		        {
		            return p;
                }
            }
        }
		return null;
	}
	
	//=================================================================================================
	//  This function will return basick bonus for duck's call
	//  will use duck's giveForKillOf field "nullble" to unify return values
	//=================================================================================================
    private static BonusProperties GetBonusForKill(GameObject duck)
    {
		BonusProperties defaultProps = null;
		if(_bonusesForKillsProps == null)
		{
		    return defaultProps;
		}
		// Returns the first enabled bonus for this duck's prefab. Until one is found, every
		// enabled default or generic entry replaces defaultProps, so without a match the last such
		// entry is returned, or null.
		foreach(BonusProperties p in _bonusesForKillsProps)
		{
			if(!p.isEnabled)
			{
				continue;
			}
			
            if(p.isDefault || p.giveForKillOf == null)
            {
                defaultProps = p;
            }
			
            if(p.giveForKillOf == duck.GetComponent<PrefabPath>().prefab)
            {
                return p;
            }
		}
		return defaultProps;
    }
	
	//==========================================================================================
	//
	//  NOTE that the boxes have "power" and "life", both have slightly different meaning.
	//  Checking not only whether the bullet can open boxes but also how many bullets to kill 
	//  the box depending on the fire power differences per weapon.
	//
	//==========================================================================================
    public static GunTargetProps checkFire(Vector2 vec, float sizeScale, float firePower = 1.0f, bool isCanBrokeBoxes = true)
	{
		// Only parachute hits set CheckFlying's result, so a hit on a balloon alone still gives
		// null here.
		if(isCanBrokeBoxes && CheckFlying(vec, sizeScale, firePower) != 0.0f)
		{
			return new GunTargetProps(1.0f, 0.0f);
		}
		return null;
	}
	
	/// <summary>
	/// Forwards a touch to the roller, which decides whether it hits a slot bonus; ignored before
	/// init.
	/// </summary>
	public static void tryActivateSelectedBonusInRoller(Vector2 touchPos)
	{
		if (_slotsRoller == null) return;
		_slotsRoller.tryAcrivateBonus(touchPos);
	}
	
	/// <summary>
	/// Asks each flying box to hide itself, skipping objects without the expected script.
	/// </summary>
	public static void HideAllBonusBox()
	{
		if(_flyingBonusesInGame == null)
		{
			return;
		}
		
		foreach(GameObject go in _flyingBonusesInGame)
		{
			if(go.name.Contains("ParachudeBonus"))
			{
				ParachudeBonus parBonScript = go.GetComponent<ParachudeBonus>();
				if(parBonScript == null)
				{
					continue;
				}
				parBonScript.HideAll();
			}
			else if(go.name.Contains("BallonBonus"))
			{
				BallonsBonus ballonBonus = go.GetComponent<BallonsBonus>();
				if(ballonBonus == null)
				{
					continue;
				}
				ballonBonus.HideAll();
			}
		}
	}
	
	/// <summary>
	/// Hit test for a shot of size 150 × sizeScale; with sizeScale 2 a box is hit within a 300-unit
	/// area. Each hit box with life left loses firePower; a parachute box at zero or below bursts
	/// and counts as opened, otherwise it plays its tap. Returns 1 when any parachute box was hit,
	/// else 0.
	/// </summary>
	public static float CheckFlying(Vector2 vec, float sizeScale, float firePower = 1)
	{
	    float res = 0.0f;
            Rect rect = new Rect(vec.x-150.0f*sizeScale*0.5f, vec.y-150.0f*sizeScale*0.5f, 150.0f*sizeScale, 150.0f*sizeScale);
		if(_flyingBonusesInGame == null || _flyingBonusesInGame.Count == 0)
		{
			return 0.0f;
		}
		
        foreach(GameObject go in _flyingBonusesInGame)
        {
			if(go.name.Contains("ParachudeBonus"))
			{
				ParachudeBonus parBonScript = go.GetComponent<ParachudeBonus>();
				if(parBonScript == null)
				{
					continue;
				}
			    if(parBonScript.life > 0.0f && parBonScript.CheckFire( vec, 150.0f * sizeScale)) 
			    {
					parBonScript.life-=firePower;
					if(parBonScript.life <= 0)
					{
						parBonScript.bang();
						GameCompleteController.BoxOpened();
					}
                    else
                    {
                        parBonScript.tap();
                    }
			        res = 1.0f;
			    }
			}
			else if(go.name.Contains("BallonBonus"))
			{
				BallonsBonus ballonBonus = go.GetComponent<BallonsBonus>();
				if(ballonBonus == null)
				{
					continue;
				}
			    if(ballonBonus.life > 0.0f && ballonBonus.CheckFire( vec, 150.0f * sizeScale)) 
			    {
					ballonBonus.life-=firePower;
				}
			}
        }
		return res;
	}
	
	
	/// <summary>
	/// Puts an existing bonus into the roller; false when there is no roller or no free slot, so
	/// the caller keeps the bonus.
	/// </summary>
	public static bool AddBonusToSlot(Bonus _bonus)
	{
		if (_slotsRoller == null || !_slotsRoller.isHaveFreeSlot()) 
		{
			return false;
		}
		_slotsRoller.PushBonus(_bonus);
		return true;
	}
	//============================================================
	//============================================================
	//
	//         bonusesOnTop code zone
	//
	//============================================================
	//============================================================
	public static void alignBonusesOnTop() {
		if (GameFerma.isShuttingDown)
			return;
		foreach (Bonus b in BonusDuplicator._bonusesOnTop) {
			b.topSlotScript.isFree = true;
			ActivetedBonusSlots point = BonusDuplicator.getFreePointForActiveBonus();
			b.topSlotScript = point;
			point.isFree = false;
			b.transform.position = point.gameObject.transform.position;
		}
	}
	//============================================================
	//============================================================
	//
	//         All Points code zone
	//
	//============================================================
	//============================================================
	
	//==============================================================================
	//  This function will return nearest transform from static array of 
	//  groundPoints
	//==============================================================================
	public static Transform FindNearestGroundPoint(Vector3 v3, bool isUseRoof = true, bool isOnce = false)
	{
		// Returns only the transform of the point FindNearestGroundPoint2 picks; isOnce is passed
		// as its disable flag.
		return FindNearestGroundPoint(v3.x, v3.y, v3.z, isUseRoof, isOnce);
	}
	public static Transform FindNearestGroundPoint(float x, float y, float z, bool isUseRoof = true, bool isOnce = false)
	{
		return FindNearestGroundPoint2(x, y, z, isUseRoof, isOnce).tr;
	}
	
	
	//==============================================================================
	//  
	//  This function will return nearest point from static array of 
	//  groundPoints
	//==============================================================================
	
	public static PointForBonuses FindNearestGroundPoint2(Vector3 v3, bool isUseRoof = true, bool disablePointAfterFind = false, BonusType bonusType = BonusType.bonus_none)
	{
		return FindNearestGroundPoint2(v3.x, v3.y, v3.z, isUseRoof, disablePointAfterFind, bonusType);
	}
	/// <summary>
	/// Among points strictly lower than the given height whose bonusType matches exactly, keeps the
	/// one closest in x and y; roof points are skipped when isUseRoof is false. Returns null before
	/// init.
	/// </summary>
	public static PointForBonuses FindNearestGroundPoint2(float x, float y, float z, bool isUseRoof = true, bool disablePointAfterFind = false, BonusType bonusType = BonusType.bonus_none)
	{
		if(groundPoints == null)
		{
			return null;
		}
		PointForBonuses r = groundPoints[0];
		float dist = (r.tr.position.x-x)*(r.tr.position.x-x) + (r.tr.position.y-y)*(r.tr.position.y-y);

	    foreach(PointForBonuses p in groundPoints)
	    { 
			if(p.tr.tag == "coinsPos-roof" && !isUseRoof)
			{
				continue;
			}
			
			if(p.bonusType != bonusType)
			{
				continue;
			}
			
	        if(p.tr.position.y < y) // should be lower than bird
	        {
	            float d = (p.tr.position.x - x) * (p.tr.position.x - x) + (p.tr.position.y - y) * (p.tr.position.y - y);
	            if(d < dist) 
	            {
	                dist = d;
	                r = p;
	            }
	        }
	    }
		return r;
	}
	
	//==============================================================================
	//  
	//  This function will return nearest enabled point from static array of 
	//	groundPoints within maxDeltaX in the given direction
	//==============================================================================
	
	public static PointForBonuses FindNearestGroundPoint3(Vector3 pos, bool isUseRoof = true, 
		float maxDeltaX = 30.0f, int direction = 0, bool disablePointAfterFind = false, 
		BonusType bonusType = BonusType.bonus_none)
	{
		return FindNearestGroundPoint3(pos.x, pos.y, pos.z, isUseRoof, maxDeltaX, direction, disablePointAfterFind, bonusType);
	}
	/// <summary>
	/// Picks the enabled point closest in squared x–y distance to the given position; z is not
	/// used. Points are skipped when they lie above the position, on a roof while roofs are off, on
	/// the wrong side for direction 1 (right) or -1 (left), more than maxDeltaX away on that axis,
	/// or reserved for another bonus type; a point with bonus_none accepts any type, and direction
	/// 0 sets no x limit. For example, from x 100 with direction 1 and maxDeltaX 500, points at x
	/// 50 and 700 are both skipped.
	/// </summary>
	private static PointForBonuses FindNearestGroundPoint3(float x, float y, float z, bool isUseRoof = true, float maxDeltaX = 30.0f, int direction = 0, bool disablePointAfterFind = false, BonusType bonusType = BonusType.bonus_none)
	{
		if(groundPoints == null)
		{
			return null;
		}
		bool foundPoint = false;
		PointForBonuses r = null;
		float dist = float.MaxValue;

	    foreach(PointForBonuses p in groundPoints)
	    { 
			if(p.tr.tag == "coinsPos-roof" && !isUseRoof)
			{
				continue;
			}
			
			if(!p.isEnable) continue;
			
			if(direction == -1)
			{
				if(p.tr.position.x-x>0 || Mathf.Abs(p.tr.position.x-x)>maxDeltaX)
				{
					continue;
				}
			}
			if(direction == 1)
			{
				if(p.tr.position.x-x<0 || Mathf.Abs(p.tr.position.x-x)>maxDeltaX)
				{
					continue;
				}
			}
			
			if((p.bonusType != BonusType.bonus_none) && (p.bonusType != bonusType))
			{
				continue;
			}
			
	        if( p.tr.position.y > y) // should be lower than bird
	        { 
				continue;
			}
            
	        float d = (p.tr.position.x - x) * (p.tr.position.x - x) + (p.tr.position.y - y) * (p.tr.position.y - y);
	        if(d < dist) 
	        {
	            dist = d;
	            r = p;
				foundPoint = true;
	        }
	    }
		
		return foundPoint?r:null;
	}
	//==================================================================================
	//  This function simple fill PointForBonuses array for static usage.
	// 
	//==================================================================================
  private static PointForBonuses[] FillMyPoints(Transform[] _tr)
	{
		if(_tr == null)
		{
			return null;
		}
		PointForBonuses[] _pointForBonuses = 	new PointForBonuses[_tr.Length];
		for(int i = 0; i < _tr.Length; i++)
		{
			_pointForBonuses[i] = new PointForBonuses(_tr[i], true);
		}
		return _pointForBonuses;
	}

    /// <summary>
    /// Asks each duck ground path in turn to place a carcass coming from this position; the first
    /// non-zero answer is returned with that path's scale in w. Vector4.zero means no path accepted
    /// it.
    /// </summary>
    public static Vector4 GetPointForCarcass(Vector3 v3from)
    {
        Vector3 pos;
        foreach (DuckGroundPathes pathes in BonusDuplicator.instance.duckGroundPathes)
        {
            pos = pathes.Check(v3from);
            if (pos != Vector3.zero)
            {
                return new Vector4(pos.x, pos.y, pos.z, pathes.pathScale);
            }
        }
        return Vector4.zero;
    }
    /// <summary>
    /// Checks only x, with y and z set to zero.
    /// </summary>
    public static Vector4 GetPointForCarcass(float xPos)
    {
        return GetPointForCarcass(Vector3.right * xPos);
    }

	/// <summary>
	/// Destroys boxes still in flight and clears every static field and the bird speed factor, so
	/// the next scene's init starts clean and late static calls find null lists instead of objects
	/// from the old scene.
	/// </summary>
	void OnDestroy()
	{
		if(_flyingBonusesInGame != null)
		{
			if(_flyingBonusesInGame.Count > 0)
			{
				foreach(GameObject go1 in _flyingBonusesInGame)
				{
					Destroy(go1);
				}
			}
			_flyingBonusesInGame = null;
		}
		
		Bird.bonusSpeedKoef = 1.0f;
		BonusDuplicator.instance = null;
		BonusDuplicator.defaultBonus = null;
		BonusDuplicator._slotsRoller= null;
        BonusDuplicator._bonusesInGame = null;
        BonusDuplicator._bonusesOnTop = null;
        BonusDuplicator._bonusesForKillsProps = null;
		BonusDuplicator.groundPoints= null;
		BonusDuplicator.groundPointsForBoxes= null;
		BonusDuplicator.groundEnabledPoints= null;
		BonusDuplicator.activatedBonusSlotsScripts = null;
		
	}
}
