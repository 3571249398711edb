/*
 * Builds and manages the weapon icon column: init spawns one icon with an ammo circle per enabled
 * gun, and a touch picks a weapon by the icon row under it, raising weaponChanged with its name.
 * One icon can be the robot, whose circle the robot methods reload or fill by progress. A static
 * instance, set in Start, lets the static Hide, UnHide and Show slide the whole roller with
 * iTween.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponRoller : MonoBehaviour
{
    protected List<RullerIconProperies> icons;
    [HideInInspector]
    public bool isLocked = false;

    List<GunProperties> gunsPropsList;
    public GameObject circlePrefab;
    [HideInInspector]
    public GameObject currectCircle2;
    /// <summary>
    /// Static circle of the active non-robot weapon, shared across instances; init and
    /// TryActivateWeapon set it and OnDestroy clears it.
    /// </summary>
    public static GameObject currectCircle = null;

    //пилесос, если есть
    Vector3 pilesosPos = new Vector3(0, -100, 0);
    //Робот, если есть
    Vector3 robotPos = new Vector3(0, 100, 0);

    [HideInInspector]
    private static WeaponRoller instance;

    RullerIconProperies GetRobotRollers()
    {
        foreach (var icon in icons)
        {
            if (icon.isRobot)
            {
                return icon;
            }
        }
        return null;
    }

    /// <summary>
    /// Ready only when the robot circle holds its full patron count; no robot icon means not ready.
    /// </summary>
    public bool IsRobotRedyToUse()
    {
        var robotRoller = GetRobotRollers();
        if (robotRoller == null)
        {
            return false;
        }
        var robotCircle = robotRoller.circle.GetComponent<Circle>();

        if (robotCircle.patrons < robotCircle.GetMaxPatronCount())
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Reloads the robot circle up to its maximum over the given time; does nothing without a robot
    /// icon or circle.
    /// </summary>
    public void StartRobotReload(float time)
    {
        var robotRoller = GetRobotRollers();
        if (robotRoller == null)
        {
            return;
        }
        if (robotRoller.circle == null)
        {
            return;
        }
        var robotCircle = robotRoller.circle.GetComponent<Circle>();
        robotCircle.StartReloading(robotCircle.GetMaxPatronCount(), time);
    }

    public void SetRobotProgress(float percent)
    {
        var robotRoller = GetRobotRollers();
        if (robotRoller == null)
        {
            return;
        }
        if (robotRoller.circle == null)
        {
            return;
        }
        var robotCircle = robotRoller.circle.GetComponent<Circle>();
        var max = robotCircle.GetMaxPatronCount();
        // Maps progress to patrons: with max 8, 0.5 gives 4 and 0.01 truncates to 0 and is raised
        // to 1; a full 8 needs percent of at least 1, since reaching max below 1 through rounding
        // is lowered by one.
        var val = (int)(percent * max);
        
        if (val == max && percent<1)
        {
            val--;
        }

        if (val == 0 && percent > 0)
        {
            val++;
        }

        robotCircle.SetPatrons(val);
    }


    /// <summary>
    /// Destroys icons from an earlier init along with their child circles, then skips guns that are
    /// disabled or have no iconPrefab.
    /// </summary>
    public void init(List<GunProperties> _gunsPropsList)
    {
        if (icons != null)
        {
            foreach (var oldIcon in icons)
            {
                if (oldIcon.icon != null)
                {
                    Destroy(oldIcon.icon);
                }
            }
        }
        icons = new List<RullerIconProperies>();
        gunsPropsList = _gunsPropsList;
        int i = 0;

        foreach (var gun in gunsPropsList)
        {

            if (!gun.isEnabled || gun.iconPrefab == null)
            {
                continue;
            }

            var icon = new RullerIconProperies();
            icons.Add(icon);

            icon.icon = Instantiate(gun.iconPrefab) as GameObject;
            icon.icon.transform.parent = transform;
            icon.name = gun.name;
            if(circlePrefab == null){
                Debug.LogError("Отсутсвует префаб circle на iconsRoller");
                Debug.Break();
            }
            var circle = Instantiate(circlePrefab) as GameObject;
            circle.transform.position = icon.icon.transform.position;
            circle.transform.parent = icon.icon.transform;
            circle.transform.localPosition = new Vector3(-45, 0, 1);
            circle.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            var circleScript = circle.GetComponent<Circle>();
            circleScript.SetMaxPatrons(gun.maxShoots);

            icon.circle = circle;
            if (gun.isRobot)
            {
                icon.icon.transform.localPosition = robotPos;
                icon.isRobot = true;
            }
            else
            {
                icon.icon.transform.localPosition = new Vector3(0, 0, 0);
            }

            i++;
            icon.icon.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            if (!gun.isRobot) {
                // Ends pointing at the last non-robot gun's circle, matching the last name
                // SetWeapon raises.
                currectCircle = circle;
            }

        }

        SetWeapon();

    }

    /// <summary>
    /// Clears the static state only when this is the registered instance, so destroying another
    /// roller leaves it intact.
    /// </summary>
    void OnDestroy()
    {
        if (instance != this)
        {
            return;
        }
        instance = null;
        currectCircle = null;
    }

    public void Roll(float val)
    {
       
    }

    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }


    bool IsPilesos(string name)
    {
        return false;
    }


    public void StopRoll()
    { }

    public delegate void SimpleEvent(string name);
    public event SimpleEvent weaponChanged;    

    /// <summary>
    /// Takes the first icon whose world y is within 50 units of the touch, ignoring x; the robot
    /// icon raises the event but leaves the current circle unchanged.
    /// </summary>
    public void TryActivateWeapon(Vector2 touchPos)
    {
        Vector3 worldPos = Camera.main.ScreenToWorldPoint(touchPos);
        ;
        foreach (var icon in icons)
        {
            float dist = Mathf.Abs(worldPos.y - icon.icon.transform.position.y);
            if (dist < 50)
            {
                // Needs at least one weaponChanged subscriber, since raising an event with none
                // throws NullReferenceException.
                weaponChanged(icon.name);
                if (!icon.isRobot)
                {
                    currectCircle = icon.circle;
                    currectCircle2 = currectCircle;
                }
                else
                {
                }
                return;
            }
        }
    }

    protected void SetWeapon()
    {
        if (icons == null || icons.Count==0)
        {
            return;
        }

        int i = 0;

        // Raises weaponChanged for each non-robot icon in list order, so listeners end on the last
        // one.
        foreach(var icon in icons){
            if (!icon.isRobot)
            {
                weaponChanged(icons[i].name);
            }
            i++;
        }
    }

    /// <summary>
    /// A time of 0 moves the roller by deltaX at once; otherwise iTween eases it along local x,
    /// optionally ignoring timeScale.
    /// </summary>
    public static void Hide(float deltaX = 100, float time=1, bool isIgnoreTimeScale = false)
    {
        if(time == 0)
        {
            instance.gameObject.transform.localPosition += Vector3.right * deltaX;
        }
        else
        {
            iTween.MoveBy(instance.gameObject, iTween.Hash("x", deltaX, "time", time, "islocal", true, "easetype", iTween.EaseType.easeInBack, "ignoretimescale", isIgnoreTimeScale));
        }
    }

    /// <summary>
    /// Always tweens back by deltaX, even after an instant Hide; Show only forwards here.
    /// </summary>
    public static void UnHide(float deltaX = 100, float time = 1, bool isIgnoreTimeScale = false)
    {
      iTween.MoveBy(instance.gameObject, iTween.Hash("x", -deltaX, "time", time, "islocal", true, "easetype", iTween.EaseType.easeInBack, "ignoretimescale", isIgnoreTimeScale));
    }

    public static void Show(float deltaX = 100, float time = 1, bool isIgnoreTimeScale = false)
    {
        UnHide(deltaX, time, isIgnoreTimeScale);
    }
}
