/*
 * Level setup for this mini level. Awake records the level, and Initialize wires up the gun, the
 * parallax (centred at 0.5), the optional touch controller and the camera start position.
 */
using UnityEngine;

public class mini_GameFerma : GameFerma
{
    void Awake()
    {
        Config.currentLevel = Config.SCENE_LEVEL_FERM_MINI_02;
    }

    void Start()
    {
    }

    public override void Initialize()
    {
        Debug.Log("Initialize");
        initVars();
        gunControllerScript = GetComponent<GunController>();
        paralaxController = GetComponent<mini_Paralax>();
        paralaxController.init();
        paralaxController.setPos(0.5f, 0.5f);
        touchController = GetComponent<TouchScreenController>();
        if (touchController != null)
        {
            touchController.init();
        }
        Camera.main.transform.position = new Vector3(0, 0, -500); //Перемещаем камеру в точку 0, 0, -500
        initialized = true;
    }
}
