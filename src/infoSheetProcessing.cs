/*
 * Runs a pop-up sheet whose content object, goObjForMove, scrolls up and down between min_ and
 * max_ when dragged with the mouse, and keeps gliding after release. start() turns the sheet on
 * and plays its sprite animation. After the forward pass, animationEnded pauses the animation and
 * shows the children. close() hides the children and resumes the animation. When animationStarted
 * then runs with the flag cleared, it turns the sheet off and turns back on the object that opened
 * it. Update turns a drag inside the scroll area into moveSheet calls, and after release feeds it
 * a fading velocity. moveSheet overwrites scrollVelocity and timeTouchPhaseEnded near the bounds,
 * which pulls the content back.
 */
using UnityEngine;
using System;

public class infoSheetProcessing : MonoBehaviour
{
    /// <summary>
    /// After release, the scroll velocity falls linearly to zero over this many seconds.
    /// </summary>
    const float inertiaDuration = 0.7f;

    /// <summary>
    /// max_ and min_ bound the world y of goObjForMove. moveSheet pushes the content back when it
    /// comes near or past them.
    /// </summary>
    const float max_ = 230f;
    const float min_ = -200f;
    const float coef = 0.05f;

    /// <summary>
    /// Width of the zone inside each bound. Within it, moveSheet replaces the velocity with one
    /// that points back toward the bound.
    /// </summary>
    const float fMaxDeviation = 30f;

    handleProcessing handle;
    ferma_bonus_level_01 mainScript;

    public GameObject[] goChilds;

    public GameObject goObjForMove;

    public GameObject goObjForClose;

    GameObject goReturn;

    bool bIsTouched;
    Vector3 v3StartPos;
    Vector3 v3CurrentPos;

    float scrollVelocity;
    float timeTouchPhaseEnded;

    public Vector2 scrollPosition;

    bool bMousePressed;
    Vector3 v3OldPos;

    bool bTestUp = false;
    bool bTestDown = false;

    bool bAnimForward = true;

    void Awake ()
	{
		Application.targetFrameRate = 60;
	}

    // Use this for initialization
    void Start()
    {
        mainScript = (Camera.main.GetComponent("ferma_bonus_level_01") as ferma_bonus_level_01);
        handle = (GameObject.Find("handle").GetComponent("handleProcessing") as handleProcessing);

        // The sheet starts hidden. Only start() makes it visible.
        this.gameObject.SetActive(false);

        foreach (GameObject go in goChilds)
        {
            go.SetActive(false);
        }

        bIsTouched = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.activeSelf)
        {
            Vector2 v2TouchPos = (Vector2)Input.mousePosition;
            Vector3 v3TouchPos = Camera.main.ScreenToWorldPoint(new Vector3(v2TouchPos.x, v2TouchPos.y, this.gameObject.transform.position.z));

            if (Input.GetMouseButtonDown(0))
            {
                // The close box has the BoxCollider size and is centred on the close object's
                // position. It is tested first, so a tap on it closes the sheet without starting a
                // drag.
                Rect rectClos = new Rect(goObjForClose.transform.position.x - goObjForClose.GetComponent<BoxCollider>().size.x / 2,
                                            goObjForClose.transform.position.y - goObjForClose.GetComponent<BoxCollider>().size.y / 2,
                                            goObjForClose.GetComponent<BoxCollider>().size.x,
                                            goObjForClose.GetComponent<BoxCollider>().size.y
                                            );
                if (rectClos.Contains(v3TouchPos))
                {
                    close();
                    return;
                }

                // The scroll area is a fixed 530 by 400 world-unit box centred on the sheet. A
                // press only starts a drag when it falls inside this box.
                int iWidth = 530, iHeight = 400;
                Rect rectScroll = new Rect(this.gameObject.transform.position.x - iWidth / 2,
                                            this.gameObject.transform.position.y - iHeight / 2,
                                            iWidth,
                                            iHeight
                                            );
                if (rectScroll.Contains(v3TouchPos))
                {
                    bMousePressed = true;
                    v3OldPos = v3TouchPos;
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                bMousePressed = false;
                // The release speed uses the last frame's movement, halved. For example, 6 units
                // moved with a deltaTime of 1/60 gives 6 / (2/60) = 180 units per second.
                scrollVelocity = (v3TouchPos.y - v3OldPos.y) / (2 * Time.deltaTime);
            }

            if (bMousePressed)
            {
                moveSheet(v3TouchPos.y - v3OldPos.y);
                v3OldPos = v3TouchPos;
                // This timestamp is refreshed on every dragged frame, so the inertia fade is
                // measured from the moment of release.
                timeTouchPhaseEnded = Time.time;
            }
            else
            {
                if (scrollVelocity != 0f)
                {
                    // Mathf.Lerp clamps t to 0..1. With scrollVelocity 180, 0.35 s after release t
                    // is 0.5 and the frame moves at 90 units per second.
                    float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
                    float frameVelocity = Mathf.Lerp(scrollVelocity, 0, t);
                    moveSheet(frameVelocity * Time.deltaTime);
                    // The velocity is cleared at t = 1, inertiaDuration after release.
                    if (t >= 1f)
                    {
                        scrollVelocity = 0f;

                        bTestUp = false;
                        bTestDown = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves goObjForMove by fDelta and toggles the two edge children. It also rewrites
    /// scrollVelocity, so the bounds take effect in the following frames, not in this move. The
    /// bool it returns is always true.
    /// </summary>
    bool moveSheet(float fDelta)
    {
        Vector3 v3 = goObjForMove.transform.position;

        DebugTxt("scrollVelocity" + scrollVelocity.ToString());

        // Child 3 is shown only while the content is above min_, and child 4 only while it is
        // below max_. Each is re-textured whenever it is shown.
        if ((v3.y > min_) && (goChilds[3] != null) && goObjForMove.activeSelf)
        {
            goChilds[3].SetActive(true);
            SpriteTexturesController.ChangeTextures(goChilds[3]);
        }
        else
        {
            goChilds[3].SetActive(false);
        }
        if ((v3.y < max_) && (goChilds[4] != null) && goObjForMove.activeSelf)
        {
            goChilds[4].SetActive(true);
            SpriteTexturesController.ChangeTextures(goChilds[4]);
        }
        else
        {
            goChilds[4].SetActive(false);
        }

        if (bTestDown)
        {
            // This test is true when y is at least 3 units from min_ or exactly on it. It stops
            // the pull-back, although the check below can set a new velocity in the same call.
            if ((v3.y + 3f <= min_) || (v3.y - 3f >= min_) || (v3.y == min_))
            {
                scrollVelocity = 0f;
                bTestDown = false;
            }
        }

        if (v3.y < min_)
        {
            // The flip is overwritten by the assignment just below, which also holds for any y
            // under min_. For example, y = -210 ends with a velocity of (-200 + 210) * 2 = 20,
            // pointing upward.
            scrollVelocity *= -1;
            if (Mathf.Abs(scrollVelocity) > 500)
            {
                scrollVelocity = Mathf.Sign(scrollVelocity) * 500;
            }
        }

        // Near the lower bound, the velocity becomes twice the distance to min_, cut to a whole
        // number. Restarting the timestamp makes the fade begin again from that value.
        if (v3.y - fMaxDeviation <= min_)
        {
            bTestDown = true;
            scrollVelocity = (int)((min_ - v3.y) * 2);
            timeTouchPhaseEnded = Time.time;
        }

        if (v3.y > max_)
        {
            scrollVelocity *= -1;
            timeTouchPhaseEnded = Time.time;
        }

        // At the top, the velocity is likewise set to twice the distance to max_. Here the fade
        // timestamp is not restarted.
        if (v3.y + fMaxDeviation >= max_)
        {
            bTestUp = true;
            scrollVelocity = (int)((max_ - v3.y) * 2);
        }

        // The move uses the delta passed in. Velocities set above only affect later frames.
        goObjForMove.transform.position = new Vector3(v3.x , v3.y + fDelta , v3.z );

        return true;
    }

    /// <summary>
    /// bAnimForward marks which pass is playing. On the reverse pass this hides the sheet,
    /// reactivates the object that opened it, and sets bNeedProcessing on the handle object again.
    /// </summary>
    public void animationStarted()
    {
        if (bAnimForward)
        {
            // прямая анимация
            Debug.Log("animationStarted - true");
        }
        else
        {
            // обратная анимация
            Debug.Log("animationStarted - false");

            bAnimForward = true;

            this.gameObject.SetActive(false);

            if (goReturn != null)
            {
                goReturn.SetActive(true);

                GameObject.Find("handle").GetComponent<handleProcessing>().bNeedProcessing = true;
            }
        }
    }

    /// <summary>
    /// On the forward pass this pauses the sheet animation, shows every child except index 3, and
    /// sets child 1 to y = min_. It then clears the flag so the next start event takes the reverse
    /// branch.
    /// </summary>
    public void animationEnded()
    {
        if (bAnimForward)
        {
            // прямая анимация закончена
            Debug.Log("animationEnded - true");

            bAnimForward = false;

            this.gameObject.GetComponent<exSpriteAnimation>().Pause();

            foreach (GameObject go in goChilds)
            {
                go.SetActive(true);
            }
            goChilds[3].SetActive(false);

            Vector3 v3 = goChilds[1].transform.position;
            goChilds[1].transform.position = new Vector3(v3.x, min_, v3.z);
        }
        else
        {
            SpriteTexturesController.ChangeTexturesAllChild(this.gameObject);

            // обратная анимация закончена
            Debug.Log("animationEnded - false");
        }
    }

    /// <summary>
    /// goSender is stored so that animationStarted can turn it back on when the sheet closes.
    /// </summary>
    public void start (GameObject goSender)
    {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_wellHelpOn);

        goReturn = goSender;
        this.gameObject.SetActive(true);

        this.gameObject.GetComponent<exSpriteAnimation>().PlayDefault();
    }

    /// <summary>
    /// Hides the children and resumes the paused animation, then asks TutorialHelper to show
    /// tutorial 154 on the exit button.
    /// </summary>
    void close()
    {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_wellHelpOff);

        foreach (GameObject go in goChilds)
        {
            if (go != null)
            {
                go.SetActive(false);
            }
        }

        this.gameObject.GetComponent<exSpriteAnimation>().Resume();

        GameObject goClose = GameObject.Find("_static").transform.FindChild("exitButton").gameObject;
        if (goClose != null && TutorialHelper.instance != null)
        {
            TutorialHelper.instance.ShowTutorial(154, goClose, 1f);
        }
    }

    static string old_s;
    /// <summary>
    /// Writes the previous message and the current one to a "debugText" TextMesh, if such an object
    /// exists. old_s is static, so the last message is kept across instances.
    /// </summary>
    void DebugTxt(string s)
    {
        GameObject go = GameObject.Find("debugText");
        if (go != null)
        {
            TextMesh txtMesh = go.GetComponent<TextMesh>();
            if (txtMesh != null)
            {
                txtMesh.text = old_s + '\n' + s;
                old_s = s;
            }
        }
    }
}
