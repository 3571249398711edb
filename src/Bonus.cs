/*
 * Drives a collectible bonus from its drop to its removal. A dropped bonus falls onto a ground
 * point and is stacked in that point's pile (PointForBonuses), hidden while it waits there.
 * Collecting it calls preActivateBonus, which either flies it into the main slot for later
 * activation or calls activateBonus at once. activateBonus applies each effect flag in props to
 * shared static game state. Timed bonuses wait in a top slot until removeBonusFromScreen destroys
 * them, and OnDestroy then reverts shared effects unless another bonus on top still holds the same
 * effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bonus : MonoBehaviour {
    /// <summary>
    /// Vertical offset with two uses: the slot bonus starts this far below its slot and bounces up
    /// to it, and it is passed to the ground-point search in DropItem.
    /// </summary>
    private const float deltaY = 150;
    [HideInInspector]
    public BonusProperties props;
    [HideInInspector]
    public Slot slotScript;
    [HideInInspector]
    public ParachudeBonus parachudeScript;
    [HideInInspector]
    public BallonsBonus ballonsScript;
	
    /// <summary>
    /// True only between PutBonusIntoSlot and ClearSlot; activateBonus uses it to decide whether to
    /// shrink the bonus away and free the main slot.
    /// </summary>
    private bool isOnSlot = false;
    private int tempCount = 0;
    [HideInInspector]
    public ActivetedBonusSlots topSlotScript;

    [HideInInspector]
    public Transform point;
    /// <summary>
    /// Sprite index saved by DropItem2 before it swaps in a ground variant; -1 means no swap
    /// happened, so preActivateBonus leaves the sprite alone.
    /// </summary>
    private int oldSpriteIndex = -1;
    /// <summary>
    /// Shield timer for this instance: shieldactive holds the duration added by activateBonus and
    /// deltatime counts elapsed seconds; a zero shieldactive means no shield is running.
    /// </summary>
    private float deltatime = 0;
    private float shieldactive = 0;
    [HideInInspector]
    public PointForBonuses point2;
    exSprite exS = null;

    public AudioClip onCollectSound;
    public AudioClip onActivateSound;
    /// <summary>
    /// Seconds before a timed bonus expires at which blinking starts; a bonus active for 10 s
    /// starts blinking at 6 s.
    /// </summary>
    private float startBlinkBeforeEnd = 4;

    void Start()
    {
        oldSpriteIndex = -1;
        
        exS = GetComponent<exSprite>();
    }
    void Update()
    {
        // Counts frame time up to the stored duration, then resets both counters and turns the
        // shield off.
        if (shieldactive > 0)
        {
            deltatime += Time.deltaTime;
            if(deltatime >= shieldactive)
            {
                shieldactive = 0;
                deltatime = 0;
                GameCompleteController.ActivateShield(false);
            }
        }
    }

    /// <summary>
    /// Entry point when the player collects the bonus. DropComplete2 hid the renderer while the
    /// bonus sat in a pile, so it is shown again, and any sprite swapped by DropItem2 is restored.
    /// Slot-activated bonuses fly to the gun and land in the main slot; others apply at once.
    /// Either way one unit of this type is added to storage, and the counters and collect sound are
    /// skipped when dontAddToCounters is set.
    /// </summary>
    public void preActivateBonus(bool dontAddToCounters = false, bool activateByRobot = false, bool dontPlaySound = false)
    {
        gameObject.renderer.enabled = true;
        if(oldSpriteIndex != -1)
        {
            gameObject.renderer.enabled = true;
            if (exS != null)
            {
                exS.SetSprite(exS.atlas, oldSpriteIndex);
            }
        }
        
        transform.eulerAngles = Vector3.zero;
        
        if (props.isActivationFromSlot)
        {
            float flyTime = 0.4f;
            MoveBonusToVAC(flyTime, true);

            // Waits 0.8 s so the 0.4 s shrink-to-gun tween has finished before the bonus is
            // reparented and resized.
            Invoke("PutBonusIntoSlot", flyTime * 2);
        }
        else
        {
            activateBonus();
        }
        Config.AddBonusToStorage(props.bonusType, 1);

        if (!dontAddToCounters)
        {
            GameCompleteController.ItemCollected(gameObject, activateByRobot);
            if (!dontPlaySound)
            {
                PlaySoundEffect(onCollectSound);
            }
        }
    }

	//put bonus on main slot
    void PutBonusIntoSlot()
    {
        // Invoked by name from preActivateBonus. Claims the main slot, restores the scale that the
        // fly tween shrank to zero, and places the bonus deltaY below the slot so the bounce tween
        // rises to local y 0.
        gameObject.transform.parent = slotScript.gameObject.transform;
        slotScript.isFree = false;
        slotScript.bonus = this;
        isOnSlot = true;
		
		
		
        transform.localScale = new Vector3(1, 1, 1);
        transform.localPosition = new Vector3(0, -deltaY, -1);
        iTween.MoveTo(gameObject, iTween.Hash("y", 0f, "easetype", iTween.EaseType.easeOutBounce, "time", 0.4f, "islocal", true));
    }
	//clear main slot after bonus activatede
    void ClearSlot()
    {
        // Frees the main slot and drops the bonus from the in-game list so a later bonus can take
        // the slot.
        slotScript.isFree = true;
        isOnSlot = false;
        slotScript.bonus = null;
        BonusDuplicator._bonusesInGame.Remove(gameObject);
    }
	
	void moveToTopArea()
	{
		// Registering in _bonusesOnTop first lets OnDestroy of other bonuses see that this effect
		// is still active. The bonus sits at half size in a free top slot; with a 10 s duration it
		// blinks from 6 s and is removed at 10 s.
		BonusDuplicator._bonusesOnTop.Add(this);
		topSlotScript = BonusDuplicator.getFreePointForActiveBonus();
		topSlotScript.isFree = false;
		gameObject.transform.parent=topSlotScript.gameObject.transform;
		iTween.MoveTo(gameObject,iTween.Hash("x",0f, "y",0f,"easetype",iTween.EaseType.easeOutQuad, "time",0.2f, "islocal",true));
		
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Invoke("startBlink",props.bonusActiveDuringSeconds-startBlinkBeforeEnd);
		Invoke("removeBonusFromScreen",props.bonusActiveDuringSeconds);
	}

    //активация бонуса
    public void activateBonus()
    {
        // Applies every effect flag set in props, and one bonus can combine several. Timed bonuses
        // (bonusActiveDuringSeconds > 0) go to the top area, and their shared effects are reverted
        // in OnDestroy. An instant bonus in the main slot shrinks for 0.2 s and is removed just
        // after. Bonuses that give coins, collection items, seconds or lives fly toward the top of
        // the screen and are removed when the 0.4 s flight ends.
        PlaySoundEffect(onActivateSound);
        Dictionary<string, string> flurryArgMain = new Dictionary<string, string>
                     { { "bonus_type", props.bonusType.ToString() }};
        FlurryAgent.Instance.LogEvent("Bonus_used", flurryArgMain);
        if (props.bonusActiveDuringSeconds > 0)
        {
			moveToTopArea();
        }
        else if (isOnSlot)
        {
            // 0.201 s lets the 0.2 s shrink tween finish before the object is destroyed.
            Invoke("removeBonusFromScreen", 0.201f);
            iTween.ScaleTo(gameObject, new Vector3(0.01f, 0.01f, 0.01f), 0.2f);
        }
        //очищаем слот если нужно
        if (isOnSlot)
        {
            ClearSlot();
        }

        //применяем бонус
        if (props.isMakeCoinsDouble)
        {
            TopPanel._isDoubledCoins = true;
        }
        if (props.isSlowDown)
        {
            // The speed factor is the reciprocal of slowDownIn: slowDownIn 2 gives 0.5. Zero gives
            // factor 0, which stops birds, rather than dividing by zero.
            Bird.bonusSpeedKoef = props.slowDownIn == 0 ? 0 : (1 / (float)props.slowDownIn);
        }
        if (props.isFreezingUnits)
        {
            // Freezes flying and walking enemies alike and gives each one that has no ice effect
            // yet an ice effect.
            freezFlyings();
            freezWalking();
        }

        if (props.isMagnitingCoins)
        {
            // Gathers coins already on the ground; the magnet flag stays set until this bonus's
            // OnDestroy clears it.
            CollectDropedBonuses();
            BonusDuplicator.isMagnitActive = true;
        }
        if (props.isSuperWeponFlashBombEtc)
        {
            // The spawned weapon is destroyed together with this bonus only when the bonus is
            // timed.
            superWeapon = Instantiate(props.superPrefab) as GameObject;
            superWeapon.GetComponent<PrefabPath>().prefab = props.superPrefab;
        }
        if (props.isGiveCoins || props.isForCollection)
        {
            float flyTime = 0.4f;
            // Parented to the camera, the local target (-200, HEIGHT/1.9) is a fixed spot relative
            // to the screen, and the bonus shrinks to nothing during the flight.
            transform.parent=Camera.main.transform;
            iTween.MoveTo(gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "time", flyTime, "x", -200f, "y", Config.HEIGHT/1.9f, "islocal", true));
            iTween.ScaleTo(gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "time", flyTime, "x", 0, "y", 0,"islocal", true));
            if (props.isGiveCoins)
            {
                exSpriteAnimation bonusAnimation = GetComponent<exSpriteAnimation>();
                if (bonusAnimation != null)
                {
                    bonusAnimation.PlayDefault();
                }
                TopPanel.addCoins(props.coinsAmount);
            }
            Invoke("removeBonusFromScreen", flyTime);
        }

        if (props.isGiveSeconds)
        {
            // Seconds and extra lives use the same 0.4 s flight toward x 200 and are destroyed
            // 0.401 s later, after the tween.
            transform.parent=Camera.main.transform;
            Invoke("removeBonusFromScreen", 0.401f);
            iTween.MoveTo(gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "time", 0.4f, "x", 200f, "y", Config.HEIGHT / 1.9f, "islocal", true));
            TopPanel.addTime(props.giveSecondsAmount);
        }
		
		
		if(props.increaseFoxLife>0)
		{
	        transform.parent=Camera.main.transform;
	        Invoke("removeBonusFromScreen", 0.401f);
	        iTween.MoveTo(gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "time", 0.4f, "x", 200f, "y", Config.HEIGHT / 1.9f, "islocal", true));
			TopPanel.addLife(props.increaseFoxLife);
		}
        if (props.increaseMaxCoinsInLevel > 0 && LevelsConfig.instance != null)
        {
            LevelsConfig.instance.IncreaceCoinsInLevel(props.increaseMaxCoinsInLevel);
        }

        if (props.isProtection)
        {
            GameCompleteController.ActivateShield(true);
            // Adds to the stored duration, and Update ends the shield once that many seconds have
            // passed.
            shieldactive += props.bonusActiveDuringSeconds;
        }
        
        GameCompleteController.ItemActivated(gameObject);
    }

    void MoveBonusNackedToVAC(float flyTime)
    {
        Transform gun = GunController._curentGun.transform.FindChild("conteiner").transform.FindChild("Body");
        Pilesos p = gun.GetComponent<Pilesos>();
        iTween.MoveTo(gameObject, iTween.Hash("easetype", iTween.EaseType.easeOutQuad, "time", flyTime, "x", p._nackedPoint.transform.position.x, "y", p._nackedPoint.transform.position.y, "z", p._nackedPoint.transform.position.z, "islocal", true));

        p.StartNackedAnimation(flyTime, props.bonusType);
    }

    void MoveBonusToVAC(float flyTime, bool isMakeDownscale = false)
    {
        if (Pilesos.monetPoint == null)
        {
            Pilesos.monetPoint = GunController._curentGun.transform;
        }

        transform.parent = Pilesos.monetPoint;
        if (isMakeDownscale)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "time", flyTime, "x", 0, "y", 0, "z", 1));
        }
        else
        {
            iTween.ScaleTo(gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "time", flyTime, "x", 1, "y", 1, "z", 1));
        }
        iTween.MoveTo(gameObject, iTween.Hash("easetype", iTween.EaseType.linear, "time", flyTime, "x", 0, "y", 0, "z", 0, "islocal", true));
    }


    void CollectDropedBonuses()
    {
        PileContorller.instance.CollectAllBonusses(BonusType.bonus_coin);
    }

    void OnDestroy()
    {
        // A box's bonus gets its props only when the box opens.
        if (props == null) return;
        // Removing itself first means the scans below see only other bonuses; the remaining top
        // bonuses are then realigned. Each later check returns early when another bonus on top
        // still needs the same effect.
        if (props.bonusActiveDuringSeconds > 0 && BonusDuplicator._bonusesOnTop != null)
        {
			BonusDuplicator._bonusesOnTop.Remove(this);
			BonusDuplicator.alignBonusesOnTop();
        }
        if (props.isMakeCoinsDouble)
        {
            foreach (Bonus b in BonusDuplicator._bonusesOnTop)
            {
                if (b.props.isMakeCoinsDouble)
                {
                    return;
                }
            }
            TopPanel._isDoubledCoins=false;
        }

        if (props.isSlowDown && BonusDuplicator._bonusesOnTop!=null)
        {
            foreach (Bonus b in BonusDuplicator._bonusesOnTop)
            {
                if (b.props.isSlowDown)
                {
                    return;
                }
            }
            // With no other slow-down bonus on top, bird speed returns to the normal factor 1.
            Bird.bonusSpeedKoef = 1;
        }
        if (props.isSuperWeponFlashBombEtc && props.bonusActiveDuringSeconds > 0)
        {
            Destroy(superWeapon);
        }
        if (props.isFreezingUnits)
        {
            print("onTop bonuses :" + BonusDuplicator._bonusesOnTop.Count);
            foreach (Bonus b in BonusDuplicator._bonusesOnTop)
            {
                print("bonus is freezing"+b.props.isFreezingUnits);
                if (b.props.isFreezingUnits)
                {
                    return;
                }
            }
            unFreezFlyings();
            unFreezWalking();
        }
        if (props.isMagnitingCoins)
        {
            BonusDuplicator.isMagnitActive = false;
        }
    }

    public void initPropsAndAddToList(BonusProperties _props)
    {
        props = _props;
    }
    private void addToList()
    {
        BonusDuplicator._bonusesInGame.Add(gameObject);
    }
    private void startBlink()
    {
        gameObject.animation.Play();
    }
    private void removeBonusFromScreen()
    {
		if(topSlotScript!=null)
		{
			topSlotScript.isFree = true;
		}
        BonusDuplicator._bonusesInGame.Remove(gameObject);
        if (gameObject.animation != null)
        {
            gameObject.animation.Stop();
        }
        if (gameObject.audio != null && gameObject.audio.clip != null)
        {
            gameObject.renderer.enabled = false;
            Destroy(gameObject, gameObject.audio.clip.length);
        }
        else
        {
            Destroy(gameObject);
        }
    }


    private void unFreezFlyings()
    {
        // Clears the global freeze flag and removes each flying bird's ice effect.
        Bird.isFreezed = false;
        foreach (Bird bad in FlyingDuplicator.ducksInGame)
        {
            if (bad.ice != null)
            {
                Destroy(bad.ice);
                bad.ice = null;
            }
        }
    }

    private GameObject superWeapon;
    private void freezFlyings()
    {
        Bird.isFreezed = true;
        foreach (Bird bad in FlyingDuplicator.ducksInGame)
        {
            // Ice is added only where none exists, so repeated freezes do not stack effects.
            if (bad.ice == null)
            {
                GameObject g = Instantiate(props.freezPerefabEffect) as GameObject;
                g.transform.parent = bad.transform;
                g.transform.localPosition = new Vector3(-15, -226, -2);
                g.transform.localScale = new Vector3(2, 2, 1);
                bad.ice = g;
            }
        }
    }
    private void unFreezWalking()
    {
        WalkingDuckScript.isFreezed = false;
        foreach (GameObject bad in WalkingDuplicator._walkDucksInGame)
        {
            // Each walking enemy's ice is kept on its WalkingDuckScript, which this loop expects
            // to find on every object in the list.
            WalkingDuckScript walk = bad.GetComponent<WalkingDuckScript>();
            if (walk.ice != null)
            {
                Destroy(walk.ice);
                walk.ice = null;
            }
        }
    }
    private void freezWalking()
    {
        WalkingDuckScript.isFreezed = true;
        foreach (GameObject bad in WalkingDuplicator._walkDucksInGame)
        {
            WalkingDuckScript walk = bad.GetComponent<WalkingDuckScript>();
            if (walk.ice == null)
            {
                GameObject g = Instantiate(props.freezPerefabEffect) as GameObject;
                g.transform.parent = bad.transform;
                g.transform.localPosition = new Vector3(0, -50, -2);
                walk.ice = g;
            }
        }
    }

    //Падание бонуса из пружины
    public bool DropItem()
    {
        
        point2 = BonusDuplicator.FindNearestGroundPoint3(transform.position, false, deltaY, 0, false, props.bonusType);
        return DropItemFromDuck();
    }
    //Падение бонуса из утки
    public bool DropItem2()
    {
        // Swaps the sprite to a ground variant chosen by the tag of point. The name is the object
        // name after the six-character "Bonus_" prefix, with "(Clone)" removed, plus a suffix:
        // Bonus_coin(Clone) on a grass-tagged point looks up coin_on-grass. It returns false
        // without changes when the point, sprite component, name prefix, tag match or atlas entry
        // is missing.
        if(point==null)
        {
            return false;
        }
        if(exS==null)
        {
            return false;
        }
        if (!gameObject.name.StartsWith("Bonus_"))
        {
            Debug.LogError("!!! bonus name shoud start with \"Bonus_\"");
            return false;
        }
        string spriteName = gameObject.name.Substring(6);
        spriteName=spriteName.Replace("(Clone)",string.Empty);

        string pointstr = string.Empty;

        if (point.tag.Contains("grass"))
        {
            pointstr += "_on-grass";
        }
        else if (point.tag.Contains("ground"))
        {
            pointstr += "_on-ground";
        }
        else
        {
            return false;
        }
        int index = exS.atlas.GetIndexByName(spriteName + pointstr);
        if(index == -1)
        {
            Debug.Log("!! not found " + spriteName + pointstr);
            return false;
        }
        // Keeps the old index so preActivateBonus can restore the original sprite.
        oldSpriteIndex = exS.index;
        exS.SetSprite(exS.atlas, index);
        return true;
    }

    public bool DropItem2(Transform tr)
    {
        point = tr;
        return DropItem2();
    }

    public bool DropItem2(GameObject go)
    {
        point = go.transform;
        return DropItem2();
    }

    //Падение бонуса
    public bool DropItemFromDuck()
    {
        if (point2 == null)
        {
            Destroy(gameObject);
            return false;
        }
        
        	gameObject.transform.position = new Vector3(gameObject.transform.position.x,
                gameObject.transform.position.y,
                point2.tr.position.z -1 );

        	float distance = Mathf.Abs(Vector2.Distance(gameObject.transform.position, point2.tr.position));
        	float time = Mathf.Sqrt(distance/900);
        container = new GameObject();
        container.transform.position = gameObject.transform.position;
        gameObject.transform.parent=container.transform;
        	if(distance==0)
        	{
				DropComplete2();
        	}
        	else
        	{
			    iTween.ScaleTo(gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", time, "islocal", true));
		        iTween.MoveTo(container, iTween.Hash("x", point2.tr.position.x, "islocal", false, "easetype", iTween.EaseType.easeOutQuad, "time", time));
		        iTween.MoveBy(gameObject, iTween.Hash("y", point2.tr.position.y - container.transform.position.y, "islocal", true, "easetype", iTween.EaseType.easeInQuad, "time", time, "oncomplete", "DropComplete2"));
        	}
        
        return true;
    }

    GameObject container = null;
    bool DropComplete2()
    {
		gameObject.transform.parent=null;
        Destroy(container);
        container=null;

        if (point2 == null)
        {
            Destroy(gameObject);
            return false;
        }

		//HACK:за зарывание монетки
		if(props.bonusType == BonusType.bonus_coin && TutorialHelper.instance != null)
		{
			TutorialHelper.instance.ShowTutorial(105, gameObject);
		}

        if (point2.AddBonusOnPoint(this) > 0)
        {
            gameObject.renderer.enabled = false;
        }
        else
        {
            Destroy(gameObject);
            return false;
        }
        return true;
    }
    private void PlaySoundEffect(AudioClip _clip)
    {
        if (!Config.soundsIsOn || _clip == null) return;
        if(gameObject.audio == null)
        {
            gameObject.AddComponent<AudioSource>();
        }

        gameObject.audio.playOnAwake = false;
        gameObject.audio.loop = false;
        gameObject.audio.volume = 1.0f;
        gameObject.audio.clip = _clip;
        gameObject.audio.Play();
    }
}


/// <summary>
/// A ground spot holding one pile of a single bonus type, where bonus_none marks it empty.
/// </summary>
public class PointForBonuses
{
    public GameObject bonusPile = null;
    public Transform tr;
    public bool isEnable;
    public BonusType bonusType;
    public PointForBonuses(Transform _tr, bool _isEnable)
    {
        tr = _tr;
        isEnable = _isEnable;
    }
    public void ClearPoint()
    {
        isEnable = true;
        bonusType = BonusType.bonus_none;
        bonusPile = null;
    }
    public int AddBonusOnPoint(Bonus bon)
    {
        if (bon == null)
        {
            throw new System.ArgumentNullException("bon");
        }
        if(bonusType != bon.props.bonusType && bonusType != BonusType.bonus_none)
        {
            return 0;
        }
        bonusType = bon.props.bonusType;
        BonusPile bp = null;
        if (bonusPile == null)
        {
            GameObject pileToLoad = Resources.Load("bonus/bonusPile") as GameObject;
            if (pileToLoad == null)
            {
                return 0;
            }
            bonusPile = Object.Instantiate(pileToLoad) as GameObject;
            if(pileToLoad == null)
            {
                return 0;
            }

            bonusPile.transform.position = tr.position;
        }
        bp = bonusPile.GetComponent<BonusPile>();
        bp.CleanNotify = new BonusPile.CleanNotifyDelegate(ClearPoint);
        int count = bp.AddBonusIntoPile(bon, tr.tag);
        // In the winter and space scenes, a point that holds a non-coin bonus is marked not
        // enabled.
        if (Application.loadedLevelName == Config.SCENE_LEVEL_WINTER || Application.loadedLevelName == Config.SCENE_LEVEL_SPACE)
        {
            if (bon.props.bonusType != BonusType.bonus_coin && count >= 1)
            {
                isEnable = false;
            }
        }
        return count;
    }
}
