/*
 * A progress bar attached to the main camera. It slides down into place on Start, and SetScale is
 * fed a 0..1 value that stretches the line and moves the marker along a fixed local range. HideBar
 * slides the bar back up and destroys it when the tween completes.
 */
using UnityEngine;

public class BearBar : MonoBehaviour {
    public GameObject scalebleLine;
    public GameObject progressConteiner;

    /// <summary>
    /// Local x span for progressConteiner: SetScale maps 0 to -115 and 1 to 146, so 0.5 lands at
    /// -115 + 261 * 0.5 = 15.5.
    /// </summary>
    float minX = -115.0f;
    float maxX = 146.0f;

	// Use this for initialization
	void Start ()
    {
        transform.parent = Camera.main.transform;
        // Starts 200 units above the final local y so the easeOutBack tween slides it down into
        // view.
        transform.localPosition = new Vector3(0, Config.HEIGHT / 2.0f + 200f, 80.0f);
        iTween.MoveTo(
            gameObject,
            iTween.Hash(
                "y", Config.HEIGHT/2.0f,
               "time", 0.5f,
               "islocal", true,
               "easetype", iTween.EaseType.easeOutBack
            )
        );
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void SetScale(float val)
    {
        scalebleLine.transform.localScale = new Vector3(val, 1, 1);
        progressConteiner.transform.localPosition = new Vector3(
            minX + (maxX - minX) * val, progressConteiner.transform.localPosition.y, progressConteiner.transform.localPosition.z);
    }

    public void HideBar()
    {
        // Moves back to the same start height, and only then calls FinishGame on this object to
        // destroy it.
        iTween.MoveTo(
            gameObject,
            iTween.Hash(
               "y", Config.HEIGHT / 2.0f + 200f,
               "time", 0.5f,
               "islocal", true,
               "easetype", iTween.EaseType.easeInBack,
               "oncomplete","FinishGame",
               "oncompletetarget", gameObject
            )
        );
    }

    void FinishGame()
    {
        Destroy(gameObject);
    }
}
