/*
 * Swings the object back and forth along x with iTween; each move starts when the previous one
 * completes, and time scale is ignored.
 */
using UnityEngine;

public class linearXMover : MonoBehaviour {

    public float deltaX = 30f;
    public float deltaTime = 0.5f;
    public bool symmetric = true;
    public iTween.EaseType type = iTween.EaseType.linear;    
    bool mpovoL2R = true;
	void Start () {
        iTween.MoveAdd(gameObject, iTween.Hash("x", deltaX, "time", deltaTime, "easetype", type, "oncomplete", "moveDone", "ignoretimescale", true));
	}

    void moveDone()
    {
        // Symmetric swings cover 2 deltaX in 2 deltaTime, so from x 0 the object goes to 30, -30,
        // 30; otherwise it goes to 30, 0, 30.
        iTween.MoveAdd(gameObject, iTween.Hash("x", (symmetric ? 2 : 1) * (!mpovoL2R ? 1 : -1) * deltaX, "time", (symmetric ? 2 : 1) * deltaTime, "easetype", type, "oncomplete", "moveDone", "ignoretimescale", true));    
        mpovoL2R = !mpovoL2R;
    }

}
