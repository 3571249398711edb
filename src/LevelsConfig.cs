/*
 * Holds the inspector-edited settings for every level and hands out the entry for the current one.
 * The first LevelsConfig to wake becomes the static instance, and destroying one clears it.
 * GetLevelProps scans levels for the entry whose levelIndex equals curLevel, and
 * IncreaceCoinsInLevel raises that entry's coin ceiling. The remaining serializable classes are
 * plain data records that LevelProps and its lists are built from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelsConfig : MonoBehaviour
{

    /// <summary>
    /// Matched against each entry's levelIndex by GetLevelProps.
    /// </summary>
    public int curLevel = 0;

    public bool useTestIndex = false;

    public List<LevelProps> levels;

    /// <summary>
    /// A second LevelsConfig that wakes while this is already set does not replace it.
    /// </summary>
    public static LevelsConfig instance;

    void Awake()
    {
        if (instance == null)
            instance = this;
    }

    /// <summary>
    /// Returns the first entry in list order whose levelIndex matches curLevel, so duplicate
    /// indices resolve to the earlier one. With no match it falls back to levels[0], which throws
    /// when the list is empty.
    /// </summary>
    public LevelProps GetLevelProps()
    {
        foreach (LevelProps lp in levels)
        {
            if (lp.levelIndex == curLevel)
                return lp;
        }

        return levels[0];
    }

    /// <summary>
    /// Zero or negative deltas are ignored. Only maxCoins grows and minCoins stays, so delta 5
    /// turns the default 20..30 into 20..35. LevelProps is a class, so the change stays in the list
    /// entry itself.
    /// </summary>
    public void IncreaceCoinsInLevel(int delta)
    {
        if (delta <= 0)
            return;

        GetLevelProps().maxCoins += delta;
    }

    void OnDestroy()
    {
        instance = null;
    }
}

[System.Serializable]
public class LevelProps
{
    public string name;

    public int levelIndex;

    public float timeSecunds = 60f;

    public AdditionatlPathes additionatlFlyingGroups;

    public float flyingInterval = 1f;

    public float angryInterval = 15f;

    public List<LevelBonuses> bonuses;
    public List<LevelBonusesForKill> bonusesForKills;
    public List<LevelFlyingDucks> flyings;
    public List<LevelFlyingDucks> angryes;
    public List<LevelKillUnitsProps> needKill;
    public List<LevelCollectTask> needCollect;
    public List<LevelCollectTask> needActivate;
    public List<OpenBoxes> needOpenBox;
    public List<QuestCompletion> isQuestsComplete;

    public int minCoins = 20;
    public int maxCoins = 30;
}

[System.Serializable]
public class AdditionatlPathes
{
    public bool isEnable;
    public LevelFlyingDucks[] ducksGroup1;
    public LevelFlyingDucks[] ducksGroup2;
    public LevelFlyingDucks[] ducksGroup3;
    public LevelFlyingDucks[] ducksGroup4;
    public LevelFlyingDucks[] ducksGroup5;
    public LevelFlyingDucks[] ducksGroup6_vehicle;
    public LevelFlyingDucks[] ducksGroup7_vehicle;
}

[System.Serializable]
public class OpenBoxes
{
    public enum flyingBoxType_
    {
        flyingBoxType_any,
        flyingBoxType_wooden,
        flyingBoxType_metall
    }

    public string name;
    public flyingBoxType_ flyingBoxType = flyingBoxType_.flyingBoxType_any;
    public int needCount;

    public bool isEnable = true;
}

[System.Serializable]
public class QuestCompletion
{
    public string startName;
    public bool isComplete;
}

[System.Serializable]
public class LevelCollectTask
{
    public string name;
    public int amount;
    public GameObject item;

    public bool byRobot;
}

[System.Serializable]
public class LevelKillUnitsProps
{
    public string name;
    public int amount;
    public GameObject[] duck;
    public GameObject[] andDontKill;
    public GameObject withWeapon;
    public bool killByRobot = false;
    public float inTime = 0;
}

[System.Serializable]
public class LevelUseItem
{
    public string name;
    public int amount;
    public GameObject item;
}

[System.Serializable]
public class LevelFlyingDucks
{
    public string name;
    public GameObject duck;

    public bool isEnabled = true;
}

[System.Serializable]
public class LevelAngryDucks
{
    public string name;
    public bool isEnabled = true;
}

[System.Serializable]
public class LevelBonuses
{
    public string strongName;
    public bool isEnabled = true;
}

[System.Serializable]
public class LevelBonusesForKill
{
    public string name;
    public GameObject bonusIcoPrefab;
    public GameObject giveFor;

    public bool isEnabled = true;

    /// <summary>
    /// Процент давать игроку бонус или нет. 1 - всегда выдавать, 0.5 Давать половину от времени и т д
    /// </summary>
    public float defaultBonusRate = 1;
}
