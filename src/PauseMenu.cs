/*
 * Runs the pause screen from Update only while GameFerma.isPaused is set. On the first paused
 * frame it spawns and fades in a dark plane; then Escape or Menu and a click on continue unpause
 * and fade out, retry unpauses and restarts, and main menu sets the menu scene and leaves. Clicks
 * are turned into world points and hit-tested against each button's sprite rectangle.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public GameObject continueBtn;
    public GameObject mainMenuBtn;
    public GameObject retryBtn;
    public GameObject darkPlane;

    /// <summary>
    /// Static, so every PauseMenu shares it and FadeOut acts on the plane most recently spawned.
    /// </summary>
    private static GameObject plane;

    /// <summary>
    /// Makes FadeIn run once per pause; only the key and continue paths clear it, through FadeOut.
    /// </summary>
    bool isStartFadeIn = false;

	// Use this for initialization
	void Start ()
    {
	}

    private void FadeIn()
    {
        isStartFadeIn = true;
        plane = Instantiate(darkPlane) as GameObject;
        // Keeps the plane's x and y, puts it one unit past this menu's z, then parents it to the
        // camera so it moves with the view.
        plane.transform.position = new Vector3(plane.transform.position.x, plane.transform.position.y, gameObject.transform.position.z + 1);
        plane.transform.parent = Camera.main.transform;
        plane.GetComponent<DarkPlane>().FadeIn();
    }

    private void FadeOut()
    {
        plane.GetComponent<DarkPlane>().FadeOut();
        isStartFadeIn = false;
    }

	// Update is called once per frame
	void Update ()
    {
        if (!GameFerma.isPaused)
        {
            return;
        }
        if (!isStartFadeIn)
        {
            FadeIn();
        }

        if ((Input.GetKeyDown(KeyCode.Escape)) || (Input.GetKeyDown(KeyCode.Menu)))
        {
            GameFerma.instance.pause(false, true);
            FadeOut();
        }
        else if (Input.GetMouseButtonDown(0))
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (GlobalStatick.isTouched(continueBtn, pos))
            {
                GameFerma.instance.pause(false, true);
                FadeOut();
            }
            else if (GlobalStatick.isTouched(retryBtn, pos))
            {
                GameFerma.instance.pause(false, true);
                GameFerma.instance.retry();
            }
            else if (GlobalStatick.isTouched(mainMenuBtn, pos))
            {
                Config.CURRENT_MENU_SCENE = _MenuScenes.mainMenu;
                GameFerma.instance.gotoMainMenu("openMainMenu");
            }
        }
	}

}
