/*
 * Tracks a level's quest goals as counters and reports progress through a static event. Init reads
 * the current level's properties from LevelsConfig and builds one UnitsCounter per kill, collect,
 * activate and open-box task, grouped into static lists. The game then calls the static hooks
 * (DuckKilled, ItemCollected, ItemActivated, BoxOpened, addAttack), which advance matching
 * counters and re-evaluate every quest. Each entry in the level's completion list finds its
 * counter by startName, gets its isComplete flag updated and is reported through
 * QuestStatusChanged with a 1-based quest number. All of this state is static, so Init must run
 * before any hook is called, and OnDestroy discards it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts progress toward one task. need is the goal, items and dontTouchItems decide which objects
/// count toward it or fail it, and with can require a weapon. A positive inTime makes it a timed
/// task: the count must reach need within inTime seconds of the first hit.
/// </summary>
public class UnitsCounter  {
    public string name;
    public int need;
    public GameObject with;
    public bool byRobot;
    public List<GameObject> items;
    public List<GameObject> dontTouchItems;

    /// <summary>
    /// Once the state leaves inProgress the setter stops changing _got, so a done or failed count
    /// stays frozen.
    /// </summary>
    private _completition completed = _completition.inProgress;
    private int _got = 0;

    public float inTime = 0;
    /// <summary>
    /// Time of the first increment in the current timed window; zero means no window is open.
    /// </summary>
    private float startKillTime;

    private enum _completition {
        fail = -1,
        inProgress = 0,
        done = 1
    };

    /// <summary>
    /// Reading the count first lets UpdateTime expire a timed window, so callers see zero once
    /// inTime has passed without the goal being reached.
    /// </summary>
    public int got {
        get {
            UpdateTime();
            return _got;
        }
        set {
            if (completed == _completition.inProgress) {
                _got = value;
            }

            // Timed task only: the first write opens the window, and reaching need inside it marks
            // the task done, which stops UpdateTime from resetting it. Untimed tasks are never
            // marked done here; updateQuestStatuses judges them by got >= need.
            if (inTime > 0) {
                if (startKillTime == 0) {
                    startKillTime = Time.time;
                }

                if (_got >= need) {
                    markAsDone();
                }
            }
        }
    }
	/// <summary>
	/// Returns true only when a timed window has just expired and the count was reset. For example,
	/// with inTime 3 and the first kill at t=10, a read at t=13.5 zeroes the count, and the next
	/// kill opens a new window.
	/// </summary>
	public bool UpdateTime() {
        if (inTime == 0 || completed == _completition.done) return false;
		if (startKillTime > 0) {

			if (Time.time - startKillTime > inTime)
			{
				_got = 0;
                startKillTime = 0;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Failing zeroes the count and keeps it at zero, because the setter ignores writes while
	/// failed.
	/// </summary>
	public void markAsFail () {
		completed = _completition.fail;
		_got = 0;
    }
    public void markAsDone()
    {
        completed = _completition.done;
    }
    public bool isFail { get { return completed == _completition.fail; } }
}

public class GameCompleteController : MonoBehaviour {

    /// <summary>
    /// Listeners receive the 1-based quest number, the current and target counts, and whether the
    /// task has failed.
    /// </summary>
    public delegate void QuestUpdateAction(int questNumber, int currValue, int maxvalue, bool isFail = false);
    public static event QuestUpdateAction QuestStatusChanged;

    private static List<UnitsCounter> collections;
    private static List<UnitsCounter> kills = null;
    private static List<UnitsCounter> activations;
    private static List<UnitsCounter> openedBoxes;
    private static List<QuestCompletion> questsCompletion;

	/// <summary>
	/// While set, addAttack returns at once, so hits cost no life and trigger no quest check.
	/// </summary>
	private static bool isShieldAttackActive = false;

	public static void ActivateShield (bool flag) {
		isShieldAttackActive = flag;
	}


    /// <summary>
    /// Must be called before any static hook; it rebuilds all counters and turns off the shield
    /// flag.
    /// </summary>
    public void Init()
    {
       initCurrentQuest();
		isShieldAttackActive = false;
    }

    void Awake  (){
        // Drops any subscribers still on the static event, so only listeners added after this
        // instance wakes are called.
        QuestStatusChanged = null;
    }

    private void OnDestroy()
    {
        kills.Clear();
        collections.Clear();
        activations.Clear();
        openedBoxes.Clear();
        questsCompletion.Clear();

        kills = null;
        collections = null;
        activations = null;
        openedBoxes = null;
        questsCompletion = null;
        allQuestsInOneList = null;
    }


    public QuestInfo[] questInfos;

    private void initCurrentQuest()
    {
		// Both the task definitions and the quest completion list come from the current level's
		// properties.
		LevelProps levProp = GetComponent<LevelsConfig>().GetLevelProps();
		kills = new List<UnitsCounter>();
		collections = new List<UnitsCounter>();

		questsCompletion = levProp.isQuestsComplete;
		activations = new List<UnitsCounter>();
		openedBoxes = new List<UnitsCounter>();


		//set up quest containers
		allQuestsInOneList = new List<UnitsCounter>[8];
		// Sets the search order for GetByQuestName: kills, then collections, activations and
		// opened boxes. Slots 4 to 7 stay null.
		allQuestsInOneList[0] = kills;
		allQuestsInOneList[1] = collections;
		allQuestsInOneList[2] = activations;
		allQuestsInOneList[3] = openedBoxes;

        //fill quests
		foreach (LevelKillUnitsProps killProps in levProp.needKill) {

			UnitsCounter uCount = new UnitsCounter();
			uCount.name = killProps.name;
			uCount.need = killProps.amount;
			// An empty duck list means any duck counts toward this kill task, as DuckKilled
			// checks.
			uCount.items = new List<GameObject>(killProps.duck);
			uCount.dontTouchItems = new List<GameObject>(killProps.andDontKill);
			uCount.with = killProps.withWeapon;
			uCount.inTime = killProps.inTime;
            uCount.byRobot = killProps.killByRobot;
			kills.Add(uCount);
		}

		foreach (LevelCollectTask collectProps in levProp.needCollect) {
			
			UnitsCounter uCount = new UnitsCounter();
			uCount.name = collectProps.name;
			uCount.need = collectProps.amount;
			uCount.items = new List<GameObject>(1);
			uCount.items.Add(collectProps.item);
            uCount.byRobot = collectProps.byRobot;
            collections.Add(uCount);
		}

		foreach (LevelCollectTask activeProps in levProp.needActivate) {
			
			UnitsCounter uCount = new UnitsCounter();
			uCount.name = activeProps.name;
			uCount.need = activeProps.amount;
			uCount.items = new List<GameObject>(1);
			uCount.items.Add(activeProps.item);
			activations.Add(uCount);
		}

		// Box tasks have no items, so every opened box advances each of them.
		foreach (OpenBoxes boxesProps in levProp.needOpenBox) {
			
			UnitsCounter uCount = new UnitsCounter();
			uCount.name = boxesProps.name;
			uCount.need = boxesProps.needCount;
			openedBoxes.Add(uCount);
		}

		if (questInfos != null) {
            for (var i = 0; i < levProp.isQuestsComplete.Count; i++) {
                // questInfos is indexed in the same order as the completion list, and each entry's
                // maximum is the need of the counter named by that quest's startName.
                questInfos[i].maxQuestValue = GetByQuestName(levProp.isQuestsComplete[i].startName).need;
			}
			
		}
    }

    private static List<UnitsCounter>[] allQuestsInOneList;
    /// <summary>
    /// Returns the first counter whose name equals the given name, checking kills first. The scan
    /// ends at the first null slot, so it never reaches slots 4 to 7. Returns null when nothing
    /// matches.
    /// </summary>
    private static UnitsCounter GetByQuestName(string nameOfQuest) {
        foreach (var container in allQuestsInOneList) {
            if (container == null) return null;
            foreach (var quest in container) {
                if (quest.name == nameOfQuest) return quest;
            }
        }
        return null;
    }

    /// <summary>
    /// A hit on the fox blinks the screen overlay ten units in front of the camera and costs one
    /// life. At zero lives, outside debug mode, the game ends and the normal quest check is
    /// skipped.
    /// </summary>
    public static void addAttack (GameObject prefab = null) {
		if (isShieldAttackActive) return;

        attackPlane.color = (new Color32(0, 0, 0, 0));
        attackPlane.SetPosition(new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z+10));
        attackPlane.Blink();
		
        TopPanel.foxLifes--;
        if (!Config._DEBUG) {
	        if (TopPanel.foxLifes <= 0)	{
	            GameFerma.instance.GameOver(true);		
	            // forceAll with forcedStatus false marks every quest incomplete, whatever its
	            // count.
	            updateQuestStatuses(true, false);
	            return;
	        }
        }

        checkForCopmplete();
    }

    /// <summary>
    /// A collected bonus also feeds the global quest tally. A task that is not robot-only counts
    /// every matching pickup; a robot-only task counts only pickups made by the robot.
    /// </summary>
    public static void ItemCollected (GameObject bonusItem, bool byRobot = false) {
        var bonusInst = bonusItem.GetComponent<Bonus>();
        if (bonusInst != null && globalQuests.instance != null) {
            globalQuests.instance.AddGathering(bonusInst.props.bonusType, 1);
        }

        foreach (var ItemContainer in collections) {
            if (ItemContainer.items.Contains(bonusInst.props.bonus)) {
                if (ItemContainer.byRobot && byRobot) ItemContainer.got++;
                else if (!ItemContainer.byRobot) ItemContainer.got++;
            }
        }

        checkForCopmplete();
    }

    public static void ItemActivated(GameObject bonusItem)
    {
        var bonusInst = bonusItem.GetComponent<Bonus>();
        if (bonusInst != null && globalQuests.instance != null)
        {
            globalQuests.instance.AddUsage(bonusInst.props.bonusType, 1);
        }

        foreach (var ItemContainer in activations)
        {
            // An activation task with no items counts any activated bonus.
            if (ItemContainer.items.Count == 0 || ItemContainer.items.Contains(bonusInst.props.bonus))
            {
                ItemContainer.got++;
            }
        }


        checkForCopmplete();
    }


    /// <summary>
    /// Polls the timed tasks. When a window expires and resets a count, listeners are told the new
    /// zero count. Returns at once if Init has not run.
    /// </summary>
    public static void AddSeconds()
    {
        if (questsCompletion == null) return;
        for (var i = 0; i < questsCompletion.Count; i++)
        {
            var buff = GetByQuestName(questsCompletion[i].startName);
            if (buff != null && buff.UpdateTime() && QuestStatusChanged != null)
            {
                QuestStatusChanged(i + 1, buff.got, buff.need, false);
            }
        }
    }

    /// <summary>
    /// Every kill is added to the global tally by prefab name before the level's tasks are checked.
    /// </summary>
    public static void DuckKilled(GameObject duckPrefab, GameObject weaponPrefab = null, bool isRobot = false) {
		if (globalQuests.instance != null && duckPrefab != null) {
           globalQuests.instance.AddKill(duckPrefab.name, 1);
        }

        

        foreach (var duckContainer in kills) {
			// A forbidden duck fails the task even when it is also listed in items. Otherwise a
			// robot-only task counts only robot kills, and other tasks count kills made with the
			// required weapon, or with any weapon when with is null.
			if (duckContainer.dontTouchItems.Count > 0 && duckContainer.dontTouchItems.Contains(duckPrefab))
            {                
                duckContainer.markAsFail();
            }
			else if (duckContainer.items.Count == 0 || duckContainer.items.Contains(duckPrefab)) {
                if(duckContainer.byRobot && isRobot) duckContainer.got++;
                else if(!duckContainer.byRobot) {
                    if (duckContainer.with == null || duckContainer.with == weaponPrefab) duckContainer.got++;
                }
			}
        }
        checkForCopmplete();
    }

    //если открыли коробку
    public static void BoxOpened() {
        foreach (var duckContainer in openedBoxes) {
            duckContainer.got ++;
        }
        checkForCopmplete();
    }

    private static void checkForCopmplete() {
        updateQuestStatuses();
      
    }


    /// <summary>
    /// Reports every quest and sets its isComplete flag. For example, a counter with got 3 and need
    /// 5 is reported as (i+1, 3, 5) and its quest stays incomplete. With forceAll the counts are
    /// ignored and forcedStatus is written instead.
    /// </summary>
    private static void updateQuestStatuses(bool forceAll = false, bool forcedStatus = true) {
        for (var i = 0; i < questsCompletion.Count; i++) {
			var buff = GetByQuestName(questsCompletion[ i ].startName);
			if (buff != null) {
			    if (QuestStatusChanged != null) {
                    QuestStatusChanged(i+1, buff.got, buff.need, buff.isFail);
                }
				if (!forceAll) {
					questsCompletion[ i ].isComplete = (buff.got >= buff.need) ? true : false;
				}
				else {
					questsCompletion[ i ].isComplete = forcedStatus;
				}
			}
        }
    }


}
