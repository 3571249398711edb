/*
 * Manages the row of bonus icons. Start builds a fixed number of slot objects spaced to the left.
 * slotsProperties keeps held bonuses in order, and UpdatePositions binds the bonus at index i to
 * slots[i] and tweens it into place. A tap activates the nearest bonus within a threshold, removes
 * it, closes the gap and writes every slot's item to Config.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusRoller : MonoBehaviour
{

    public GameObject slotPrefab;
    List<GameObject> slots;
    List<BonusIconProperies> slotsProperties;

    /// <summary>
    /// Replaced in Start by the configured slot count. Both isHaveFreeSlot and the number of slot
    /// objects depend on it.
    /// </summary>
    int avaliableCells = 7;

    float distance = 100;

    // Use this for initialization
    void Start()
    {
        avaliableCells = Config.GetItemSlotCount();

        slots = new List<GameObject>();
        slotsProperties = new List<BonusIconProperies>();

        // With three slots, they sit at local x 0, -100 and -200 and are named "0", "1" and "2".
        // SaveBonuses parses those names back into slot numbers.
        for (int i = 0; i < avaliableCells; i++)
        {
            GameObject instance = Instantiate(slotPrefab) as GameObject;
            instance.transform.parent = this.transform;
            instance.transform.localPosition = new Vector3(i * -distance, 0, 0);

            instance.name = i.ToString();

            slots.Add(instance);

            instance.transform.localScale = Vector3.one;
        }
    }

    private void Update()
    {
    }


    /// <summary>
    /// Compares only screen x. Ties keep the earlier index because the test is strict. It needs a
    /// non-empty list, which the caller checks. It returns -1 when the closest icon is 30 × SIZE_K
    /// pixels or more away, so with SIZE_K 1, 25 px selects an icon and 40 px selects none.
    /// </summary>
    private int findNearestBonus(Vector2 touchPos)
    {
        int minDistPosition = 0;

        float minDist = Mathf.Abs(touchPos.x - Camera.main.WorldToScreenPoint(slotsProperties[minDistPosition].content.transform.position).x);

        foreach (var item in slotsProperties)
        {
            if (minDist > Mathf.Abs(touchPos.x - Camera.main.WorldToScreenPoint(item.content.transform.position).x))
            {
                minDist = Mathf.Abs(touchPos.x - Camera.main.WorldToScreenPoint(item.content.transform.position).x);
                minDistPosition = slotsProperties.IndexOf(item);
            }
        }

        return (minDist < 30 * GameFerma.SIZE_K) ? minDistPosition : -1;
    }

    public void tryAcrivateBonus(Vector2 touchPos)
    {
        if (slotsProperties == null || slotsProperties.Count == 0)
            return;

        int bonusPosition = findNearestBonus(touchPos);

        // After a removal the list shrinks by one, so the last used slot becomes empty.
        // UpdatePositions turns shadows back on only for slots still in use.
        slotsProperties[slotsProperties.Count - 1].slot.GetComponent<Slot>().shadow.SetActive(false);

        if (slotsProperties.Count > 0 && bonusPosition >= 0)
        {
            // A super-weapon bonus is left in place while the current gun is hidden.
            if (slotsProperties[bonusPosition].content.props.isSuperWeponFlashBombEtc)
            {
                if (GunController._curentGun.GetComponent<Gun>().isWeaponHide)
                    return;
            }

            slotsProperties[bonusPosition].content.activateBonus();

            // Later bonuses move down one index. UpdatePositions then rebinds each one to the slot
            // before it.
            slotsProperties.RemoveAt(bonusPosition);
            UpdatePositions();

            SaveBonuses();
        }
    }

    public void Roll(float val)
    {
        print("roll coming soon");
    }

    public void StopRoll(float val = 0)
    {
        print("stoproll coming soon");
    }

    /// <summary>
    /// Appends at the end. UpdatePositions indexes slots by list position, so callers are expected
    /// to check isHaveFreeSlot first.
    /// </summary>
    public void PushBonus(Bonus bonus)
    {
        BonusIconProperies newBonusProps = new BonusIconProperies();
        newBonusProps.name = bonus.props.name;
        newBonusProps.content = bonus;

        slotsProperties.Add(newBonusProps);
        UpdatePositions();
    }

    /// <summary>
    /// Reparenting keeps each icon's world position. The tween to local (0, 0, 0) therefore slides
    /// it from its old spot into its new slot over 0.2 s.
    /// </summary>
    void UpdatePositions()
    {
        for (int count = 0; count < slotsProperties.Count; count++)
        {  
            BonusIconProperies obj = slotsProperties[count];

            obj.slot = slots[count];

            obj.content.slotScript = obj.slot.GetComponent<Slot>();
            obj.content.gameObject.transform.parent = obj.slot.transform;
            obj.slot.GetComponent<Slot>().shadow.SetActive(true);
            obj.content.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);

            iTween.MoveTo(obj.content.gameObject,
                      iTween.Hash("x", 0,
                                  "y", 0,
                                      "z", 0,
                                      "easetype", iTween.EaseType.linear,
                                      "time", 0.2f,
                                      "islocal", true));
        }
    }

    public bool isHaveFreeSlot()
    {
        return slotsProperties.Count < avaliableCells;
    }

    /// <summary>
    /// Clears every Config slot up to the maximum count, then stores each held bonus's item id
    /// under its slot number. A bonus whose name is not in the map leaves its slot empty.
    /// </summary>
    public void SaveBonuses()
    {
        Dictionary<string, string> lableMap = new Dictionary<string, string>();
        lableMap.Add("Dynamite", Config.ITEM_BONUS_DINAMITE);
        lableMap.Add("Dynamite_pack", Config.ITEM_BONUS_DINAMITE_TIMER_RED);
        lableMap.Add("Limonka", Config.ITEM_BONUS_GRENADE);
        lableMap.Add("Magnit", Config.ITEM_BONUS_MAGNET);
        lableMap.Add("SlowDownB", Config.ITEM_BONUS_SLOW_BLUE);
        lableMap.Add("SlowDownG", Config.ITEM_BONUS_SLOW_GREEN);
        lableMap.Add("SlowDownR", Config.ITEM_BONUS_SLOW_RED);
        lableMap.Add("Health_small", Config.ITEM_BONUS_HEALTH1);
        lableMap.Add("Health_middle", Config.ITEM_BONUS_HEALTH2);
        lableMap.Add("Health_big", Config.ITEM_BONUS_HEALTH3);
        lableMap.Add("Robot_1", Config.ITEM_ROBOT_METAL);
        lableMap.Add("Robot_2", Config.ITEM_ROBOT_WOOD);
        lableMap.Add("Robot_3", Config.ITEM_ROBOT_GUN);
        lableMap.Add("Robot_4", Config.ITEM_ROBOT_ELECTRO);
        lableMap.Add("Robot_5", Config.ITEM_ROBOT_METEOR);
        lableMap.Add("Robot_6", Config.ITEM_ROBOT_FREEZ);
        lableMap.Add("Robot_7", Config.ITEM_ROBOT_PURPUR);
        lableMap.Add("Shield", Config.ITEM_BONUS_SHIELD);
        lableMap.Add("Clock10", Config.ITEM_BONUS_CLOCK_BLUE);
        lableMap.Add("Clock15", Config.ITEM_BONUS_CLOCK_GREEN);
        lableMap.Add("Clock20", Config.ITEM_BONUS_CLOCK_RED);

        for (int i = 0; i < Config.GetMaxSlotBonusCount(); i++)
        {
            Config.SetItemInSlot(i, Config.ITEM_SLOT_EMPTY);
        }

        foreach (var iconProperty in this.slotsProperties)
        {
            foreach (var keyValuePair in lableMap)
            {
                if ((iconProperty.name == keyValuePair.Key))
                {
                    // The slot name is the index set in Start, such as "2", so this is the bonus's
                    // position in the row.
                    int numberOfSlot = int.Parse(iconProperty.slot.name);
                    Config.SetItemInSlot(numberOfSlot, keyValuePair.Value);
                    break;
                }
            }
        }
    }


    /// <summary>
    /// deltaX is applied on the y axis. A time of 0 jumps at once instead of tweening. Hide and
    /// UnHide move by relative amounts, so they need to be paired to return to the start.
    /// </summary>
    public void Hide(float deltaX = 120f, float time = 1f, bool isIgnoreTimeScale = true )
    {
        if (time == 0)
        {
            gameObject.transform.localPosition += Vector3.down * deltaX;
            return;
        }
        iTween.MoveBy(gameObject, iTween.Hash(
                                            "y", -deltaX,
                                            "time", time,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.easeInBack,
                                            "ignoretimescale", isIgnoreTimeScale
                                            ));
    }

    public void UnHide(float deltaX = 120f, float time = 1f, bool isIgnoreTimeScale = true)
    {
        if (time == 0)
        {
            gameObject.transform.localPosition += Vector3.up * deltaX;
            return;
        }
        iTween.MoveBy(gameObject, iTween.Hash(
                                            "y", deltaX,
                                            "time", time,
                                            "islocal", true,
                                            "easetype", iTween.EaseType.easeOutBack,
                                            "ignoretimescale", isIgnoreTimeScale
                                            ));

    }

    /// <summary>
    /// Same as UnHide.
    /// </summary>
    public void Show(float deltaX = 120f, float time = 1f, bool isIgnoreTimeScale = true)
    {
        UnHide(deltaX, time, isIgnoreTimeScale);
    }
}



/// <summary>
/// Links a bonus's name, the slot object it sits in and its Bonus component. name is the key
/// SaveBonuses looks up.
/// </summary>
public class BonusIconProperies
{
    public string name;
    public GameObject slot;
    public Bonus content;
}
