/*
 * Moves up to three layers (foreground, middle and background) by the device gyroscope, or by
 * mouse drag when there is no gyroscope. Each layer has its own scale and its own limit on how far
 * it may drift from where it started.
 */
using UnityEngine;

public class parallaxController : MonoBehaviour {

    public GameObject goFg;
    public int iFgDeltaX;
    public int iFgDeltaY;
    public float iFgScaleX;
    public float iFgScaleY;

    public GameObject goSt;
    public int iStDeltaX;
    public int iStDeltaY;
    public float iStScaleX;
    public float iStScaleY;

    public GameObject goBg;
    public int iBgDeltaX;
    public int iBgDeltaY;
    public float iBgScaleX;
    public float iBgScaleY;

    /// <summary>
    /// Start positions are captured in Start. Each later move is limited by its distance from
    /// these.
    /// </summary>
    Vector3 v3BgStartPOs;
    Vector3 v3FgStartPOs;
    Vector3 v3StStartPOs;

    // Use this for initialization
    void Start () {
        bMousePressed = false;
        // goBg and goFg are read here without a null check, so both must be assigned. goSt may be
        // left empty.
        v3BgStartPOs = goBg.transform.position;
        v3FgStartPOs = goFg.transform.position;
        if (goSt != null)
        {
            v3StStartPOs = goSt.transform.position;
        }
    }

    bool bMousePressed;
    Vector3 v3OldPos;
	// Update is called once per frame
	void Update () {

        Gyroscope gyro = Input.gyro;

        // When the device supports a gyroscope, the gyroscope drives the layers and mouse dragging
        // is skipped for that frame.
        if ( SystemInfo.supportsGyroscope )
        {
            // The rotation rates around the gyroscope's x and y axes, times 100, become the x and
            // y deltas.
            mover(gyro.rotationRateUnbiased.x * 100, gyro.rotationRateUnbiased.y * 100);
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // This guard keeps a repeated press from moving the drag anchor while a drag is
            // already in progress.
            if (bMousePressed == false)
            {
                bMousePressed = true;

                Vector2 v2TouchPos = (Vector2)Input.mousePosition;
                Vector3 v3TouchPos = Camera.main.ScreenToWorldPoint(new Vector3(v2TouchPos.x, v2TouchPos.y, this.gameObject.transform.position.z));

                v3OldPos = v3TouchPos;
            }
        }
        if (Input.GetMouseButtonUp(0)) 
        {
            bMousePressed = false;
        }

        if (bMousePressed)
        {
            Vector2 v2TouchPos = (Vector2)Input.mousePosition;
            Vector3 v3TouchPos = Camera.main.ScreenToWorldPoint(new Vector3(v2TouchPos.x, v2TouchPos.y, this.gameObject.transform.position.z));

            // Each frame passes the world-space movement since the last frame and then moves the
            // anchor, so the layers follow the cursor incrementally.
            mover(v3TouchPos.x - v3OldPos.x, v3TouchPos.y - v3OldPos.y);

            v3OldPos = v3TouchPos;
        }
    }

    /// <summary>
    /// Moves the background and foreground together by a fifth of the delta, with no limits.
    /// </summary>
    bool mover (Vector3 v3Delta )
    {
        if (goBg != null && goFg != null)
        {
            v3Delta *= 0.2f;

            goBg.transform.position += v3Delta;
            goFg.transform.position += v3Delta;
        }

        return true;
    }

     /// <summary>
     /// Each layer moves by its own scale times the delta, one axis at a time. An axis step is
     /// skipped whole if it would take the layer beyond its limit from the start position. For
     /// example, with scale 0.5, delta 10, start 0 and x at 18, the result 23 exceeds a limit of
     /// 20, so x stays put.
     /// </summary>
     bool mover ( float iDeltaX, float iDeltaY  )
    {
        if (goBg != null)
        {
            if (Mathf.Abs((goBg.transform.position.x + iDeltaX * iBgScaleX) - v3BgStartPOs.x) <= iBgDeltaX)
            {
                goBg.transform.position = new Vector3(goBg.transform.position.x + iDeltaX * iBgScaleX, goBg.transform.position.y, goBg.transform.position.z);
            }
            if (Mathf.Abs((goBg.transform.position.y + iDeltaY * iBgScaleY) - v3BgStartPOs.y) <= iBgDeltaY)
            {
                goBg.transform.position = new Vector3(goBg.transform.position.x, goBg.transform.position.y + iDeltaY * iBgScaleY, goBg.transform.position.z);
            }
        }
        if (goFg != null)
        {
            // Foreground and middle layers use a strict < against their limits, while the
            // background uses <=.
            if (Mathf.Abs((goFg.transform.position.x + iDeltaX * iFgScaleX) - v3FgStartPOs.x) < iFgDeltaX)
            {
                goFg.transform.position = new Vector3(goFg.transform.position.x + iDeltaX * iFgScaleX, goFg.transform.position.y, goFg.transform.position.z);
            }
            if (Mathf.Abs((goFg.transform.position.y + iDeltaY * iFgScaleY) - v3FgStartPOs.y) < iFgDeltaY)
            {
                goFg.transform.position = new Vector3(goFg.transform.position.x, goFg.transform.position.y + iDeltaY * iFgScaleY, goFg.transform.position.z);
            }

        }
        if (goSt != null)
        {
            if (Mathf.Abs((goSt.transform.position.x + iDeltaX * iStScaleX) - v3StStartPOs.x) < iStDeltaX)
            {
                goSt.transform.position = new Vector3(goSt.transform.position.x + iDeltaX * iStScaleX, goSt.transform.position.y, goSt.transform.position.z);
            }
            if (Mathf.Abs((goSt.transform.position.y + iDeltaY * iStScaleY) - v3StStartPOs.y) < iStDeltaY)
            {
                goSt.transform.position = new Vector3(goSt.transform.position.x, goSt.transform.position.y + iDeltaY * iStScaleY, goSt.transform.position.z);
            }
        }

        return false;
    }
}
