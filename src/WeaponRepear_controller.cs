/*
 * Tracks limited uses and timed recovery for weapons and robots. Level tables come from an XML
 * text asset and are merged with the level, use count and recovery start time that Config stores
 * for each item. Every property calls OnInit first, so this loading happens on first access.
 * Properties read and write the entry for CurWeapon, which callers set by name before reading, and
 * setters write changed values back to Config. StartGameWithWeapon spends a use, and
 * GetTimeToRepear turns elapsed time into recovered uses.
 */
using UnityEngine;
using System.Xml; 
using System.Collections.Generic;
using System;

[Serializable]
public class WeaponProperty
{
    public string name;
    public int curLevelUpdate;
    public int curCountUse;
    /// <summary>
    /// Recovery start as an OLE Automation date, written with DateTime.ToOADate.
    /// </summary>
    public double startTimeRepear;
    /// <summary>
    /// Per-level tables indexed by curLevelUpdate and sized MAX_LEVEL_UPDATE; -1 marks a level the
    /// XML did not define.
    /// </summary>
    public int[] maxPlayCount;
    public int[] timeRecoveryUnit;
    public int[] countMoneyToRepear;
    public int[] countMoneyToUpdate;
    public int MAX_LEVEL_UPDATE = 6;
}




public class WeaponRepear_controller : MonoBehaviour {

    public TextAsset xmlFileitemDescription;
    List<WeaponProperty> weaponProp;
    XmlDocument xmlDoc;

    string curWeapon = string.Empty;
    
     int curLevelUpdate;
    int curCountUse;
    double startTimeRepear;
    int maxPlayCount;
    int timeRecoveryUnit ;
    int countMoneyToRepear ;
    int countMoneyToUpdate;

    int remainingPlayCount; // Кол-во оставшихся игр.
    bool isInit = false;

    [HideInInspector]
    public static WeaponRepear_controller instance = null;

    public int RemainingPlayCount
    {
        get
        {
            OnInit();
            // A -1 from MaxPlayCount is passed through unchanged. Otherwise, e.g., max 5 with 2
            // used leaves 3.
            if (MaxPlayCount==-1)
            {
                remainingPlayCount = -1;
            }else
            {
                remainingPlayCount = MaxPlayCount - CurCountUse;
            }
            
            return remainingPlayCount;
        }
        set
        {
            OnInit();
            remainingPlayCount = value;
            // Stored as a use count: remaining 3 with max 5 records 2 used.
            CurCountUse = MaxPlayCount - remainingPlayCount;            
        }
    }

    public int CountMoneyToRepear
    {
        get
        {
            OnInit();
            WeaponProperty w = GetCurrentWeapon();
            if (w == null)
                return -1;
            // Value for the weapon's current level. The setter below ignores assignments, as do
            // the other table-backed properties.
            countMoneyToRepear = w.countMoneyToRepear[w.curLevelUpdate];
            return countMoneyToRepear;
        }
        set
        {
        }
    }
     public int CountMoneyToUpdate
    {
        get
        {
            OnInit();
            WeaponProperty w = GetCurrentWeapon();
            if (w == null)
                return -1;
            countMoneyToUpdate = w.countMoneyToUpdate[w.curLevelUpdate];
            return countMoneyToUpdate;
        }
        set
        {
        }
    }

    public int CurCountUse
    {
        get
        {
            OnInit();
            WeaponProperty w = GetCurrentWeapon();
            if (w == null)
                return -1;
            // Capped at the current level's maximum, e.g. a stored 7 with max 5 reads 5. When the
            // maximum is -1, any stored count of 0 or more reads -1.
            curCountUse = (w.curCountUse > MaxPlayCount) ? MaxPlayCount : w.curCountUse;
            
            return curCountUse;
        }
        set
        {
            OnInit();
           
            curCountUse = value;
            WeaponProperty w = GetCurrentWeapon();
            // Remove and Add move the same entry to the end of the list; lookups are by name, so
            // the order does not matter.
            weaponProp.Remove(w);
            w.curCountUse = curCountUse;
            weaponProp.Add(w);

            Config.SetWeaponUsesCount(w.name, w.curCountUse);
        }
    }

    public int CurLevelUpdate
    {
        get
        {
            OnInit();
            WeaponProperty w = GetCurrentWeapon();
            if (w == null)
                return -1;

            curLevelUpdate = w.curLevelUpdate;
            return curLevelUpdate;
        }
        set
        {
            OnInit();                            
            curLevelUpdate = value;
            WeaponProperty w = GetCurrentWeapon();
            weaponProp.Remove(w);
            w.curLevelUpdate = curLevelUpdate;
            weaponProp.Add(w);
            Config.SetLevelUpdate(w.name, w.curLevelUpdate);
        }
    }

    public string CurWeapon
    {
        get
        {
            OnInit();
            // An empty name falls back to the weapon in Config slot 0.
            if (curWeapon == string.Empty)
            {
                curWeapon = Config.GetWeaponInSlot(0);
            }
            return curWeapon;
        }
        set
        {
	        OnInit();
        	// Only the name changes; values are read fresh from the entry on each property access.
        	if (curWeapon == value)			
                return;			
			curWeapon = value;						
        }
    }

    public int MaxPlayCount
    {
        get
        {
            OnInit();
            WeaponProperty w = GetCurrentWeapon();
            if (w == null)
                return -1;
            maxPlayCount = w.maxPlayCount[w.curLevelUpdate];
            return maxPlayCount;
        }
        set
        {
        }
    }

    public double StartTimeRepear
    {
        get
        {
            OnInit();
            WeaponProperty w = GetCurrentWeapon();
            if (w == null)
                return -1;

            startTimeRepear = w.startTimeRepear;
            return startTimeRepear;
        }
        set
        {
            OnInit();
            startTimeRepear = value;
            WeaponProperty w = GetCurrentWeapon();
            weaponProp.Remove(w);
            w.startTimeRepear = startTimeRepear;
            weaponProp.Add(w);
            Config.SetWeaponTimeRepear(w.name, w.startTimeRepear);
        }
    }

    public int TimeRecoveryUnit
    {
        get
        {
            OnInit();
            WeaponProperty w = GetCurrentWeapon();
            if (w == null)
                return -1;
            timeRecoveryUnit = w.timeRecoveryUnit[w.curLevelUpdate];
            return timeRecoveryUnit;
        }
        set
        {
        }
    }


    // Стоимость быстрого восстановления оружия.
    public int GetCostToFastRepearNow()
    {         
        // Integer arithmetic truncates the per-use cost first: 100 money, max 6 and 3 used give
        // 100/6 = 16, then 48.
        int costFasrRepear = CountMoneyToRepear/ MaxPlayCount * CurCountUse;
        return costFasrRepear;
    }

    public void AllUnitFastRepear(string weaponName)
    {
        if (weaponName == string.Empty)
            return;
        CurWeapon = weaponName;
        if (CurCountUse <= 0)
            return;

        // Only the count is reset; the recovery start time stays as it was.
        CurCountUse = 0;
    }

    // Мгновенное восстановление одного патрона.
    public void OneUnitFastRepear(string weaponName)
    {
        if (weaponName == string.Empty)
            return;
        CurWeapon = weaponName;
        if (CurCountUse <= 0)
            return;
        CurCountUse--;
        // Restarts the recovery timer from now, so time already counted toward the next unit is
        // dropped.
        DateTime dtBegin = DateTime.Now;
        StartTimeRepear = dtBegin.ToOADate();
    }
    // Время до восстановления следующей единицы оружия
    public int GetTimeToRepear(string weaponName)
    {
        OnInit();
        CurWeapon = weaponName;
        WeaponProperty w = GetWeapon(weaponName);        
        // With nothing spent there is nothing to recover, so the wait is 0 seconds.
        if (w.curCountUse <= 0)
			return 0;
			
		DateTime dtNow = DateTime.Now;
        DateTime dt = DateTime.FromOADate(w.startTimeRepear);

        TimeSpan ts = dtNow.Subtract(dt);
        int ss = (int)ts.TotalSeconds;

        // Whole units recovered since the stored start, e.g. a 60 s unit and 150 s elapsed give 2.
        int countRepear = Mathf.FloorToInt(ss / (float)w.timeRecoveryUnit[w.curLevelUpdate]);
        int temp = 0;
        int wastedTime = 0;

        weaponProp.Remove(w);
        w.curCountUse = w.curCountUse - countRepear;
        if (w.curCountUse < 0)
            w.curCountUse = 0;

        Config.SetWeaponUsesCount(w.name, w.curCountUse);
        // While uses are still outstanding, the start moves forward only by the recovered units,
        // so the leftover 30 s counts toward the next unit. The return value is the seconds until
        // that unit: 60 - 30 = 30 when 3 were spent and 1 remains. When everything is recovered,
        // the start is left alone and 0 is returned.
        if (w.curCountUse > 0)
        {
            temp = countRepear * w.timeRecoveryUnit[w.curLevelUpdate];


            if (temp != 0)
            {

                dt = dt.AddSeconds(temp);
                w.startTimeRepear = dt.ToOADate();

                Config.SetWeaponTimeRepear(w.name, w.startTimeRepear);
            }
            wastedTime = w.timeRecoveryUnit[w.curLevelUpdate] - (ss - countRepear * w.timeRecoveryUnit[w.curLevelUpdate]);
        }
        weaponProp.Add(w);
        return wastedTime;
    }	
	
	// Начало новой игры.
	public bool StartGameWithCurrentRobot()
	{
		// Goes through StartGameWithWeapon with the robot from Config, so an empty name is
		// accepted just as for a weapon.
		return StartGameWithWeapon(Config.GetRobotInSlot());			
	}
	
	public bool StartGameWithRobot(string robotName)
	{	
		OnInit();
		// Same checks as StartGameWithWeapon, but without the empty-name shortcut.
		CurWeapon = robotName;
		int maxPlayCount = MaxPlayCount;
        if (maxPlayCount - CurCountUse <= 0)
            return false;
        CurCountUse++;
        if (CurCountUse == 1)
        {
            StartTimeRepear = DateTime.Now.ToOADate();
        }
        return true;
	}
	
    public bool StartGameWithCurrentWeapon()
    {
		return StartGameWithWeapon(Config.GetWeaponInSlot(0));
    }

    // Начало новой игры.
    public bool StartGameWithWeapon(string weaponName)
    {        
        // An empty slot starts the game without spending anything.
        if(weaponName == string.Empty)
            return true;
        
        OnInit();
        CurWeapon = weaponName;        
        int maxPlayCount = MaxPlayCount;
        // No uses left refuses the game, e.g. max 3 with 3 used. With a maximum of -1, CurCountUse
        // also reads -1 for stored counts of 0 or more, so the difference is 0 and the game is
        // refused too.
        if (maxPlayCount - CurCountUse <= 0)
            return false;
        CurCountUse++;
        // The first spent use starts the recovery timer; later uses keep the timer already
        // running.
        if (CurCountUse == 1)
        {
            StartTimeRepear = DateTime.Now.ToOADate();
        }
        return true;
    }

    WeaponProperty GetWeapon(string weapon)
    {
        foreach (WeaponProperty item in weaponProp)
        {
            if (item.name == weapon)
                return item;
        } return null;
    }

    WeaponProperty GetCurrentWeapon()
    {
        // Goes through CurWeapon so the Config slot-0 default applies.
        curWeapon = CurWeapon;
        return GetWeapon(curWeapon);
    }

    public void LoadFromXML()
    {
        weaponProp = new List<WeaponProperty>();
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, the parser fetches no external DTDs or entities.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlFileitemDescription.text);
        // Both weapon and robot items get entries, each named by its tag child.
        XmlNodeList levelsList = xmlDoc.SelectNodes(@"/Items/Item[@type='weapon'] | /Items/Item[@type='robot']");
        //для каждого найденного узла...
        foreach (XmlNode tmpNode in levelsList)
        {
            WeaponProperty item = new WeaponProperty();
            item.name = tmpNode["tag"].InnerText;
            item.curLevelUpdate = Config.GetLevelUpdate(item.name);
            item.curCountUse = Config.GetWeaponUsesCount(item.name);
            item.startTimeRepear = Config.GetWeaponTimeRepear(item.name);

              // Every level starts at -1, and only levels listed in update nodes are filled.
              item.maxPlayCount= new int[item.MAX_LEVEL_UPDATE];
             item.timeRecoveryUnit = new int[item.MAX_LEVEL_UPDATE];
             item.countMoneyToRepear = new int[item.MAX_LEVEL_UPDATE];
             item.countMoneyToUpdate = new int[item.MAX_LEVEL_UPDATE];
             for (int i = 0; i < item.MAX_LEVEL_UPDATE; i++)
             {
                 item.maxPlayCount[i] = -1;
                 item.timeRecoveryUnit[i] = -1;
                 item.countMoneyToRepear[i] = -1;
                 item.countMoneyToUpdate[i] = -1;

             }
             foreach (XmlNode tmpNodeUpdate in tmpNode.SelectNodes("update"))
             {
                 
                 int j =Convert.ToInt32( tmpNodeUpdate.Attributes["value"].Value);
                XmlNodeList childNodeCount = tmpNodeUpdate.ChildNodes;
                // Levels above MAX_LEVEL_UPDATE - 1 (5) are skipped; unknown child names are
                // ignored.
                if (childNodeCount == null || j > item.MAX_LEVEL_UPDATE - 1)
                {
                    continue;
                }
                foreach (XmlNode childNode in childNodeCount)
                {
                    if (childNode.Name == "maxPlayCount")
                    {
                        item.maxPlayCount[j] = Convert.ToInt32(childNode.InnerText);
                    }
                    else if (childNode.Name == "timeRecoveryUnit")
                    {
                        item.timeRecoveryUnit[j] = Convert.ToInt32(childNode.InnerText);
                    }
                    else if (childNode.Name == "countMoneyToRepear")
                    {
                        item.countMoneyToRepear[j] = Convert.ToInt32(childNode.InnerText);
                    }
                    else if (childNode.Name == "countMoneyToUpdate")
                    {
                        item.countMoneyToUpdate[j] = Convert.ToInt32(childNode.InnerText);

                    }
                }
                
            }
             weaponProp.Add(item);
        }
        
    }

    public bool OnInit()
    {
        // Returns true only on the first call. Calling LoadFromXML directly rebuilds the list from
        // the XML and Config.
        if (isInit)
            return false;

        isInit = true;
        weaponProp = new List<WeaponProperty>();
        LoadFromXML();
        return true;
    }
    void Awake()
    {
        // Each Awake overwrites instance, so the last component woken is the one used.
        instance = GetComponent<WeaponRepear_controller>();


    }

    
}
