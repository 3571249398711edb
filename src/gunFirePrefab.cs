/*
 * Moves a shot sprite along the Bezier curve on the same GameObject, shrinking it toward endScale,
 * and destroys it at the curve's end. Callers set the start, then the end; setting the end builds
 * the curve's points and caches their count. Update then steps a fractional index through those
 * points each frame.
 */
using UnityEngine;
using System;

public class gunFirePrefab : MonoBehaviour {

    public Vector3 startPos;
    public Vector3 endPos;
    public float endScale = 0.25f;


    Bezier _trajectory;
    float pointNum;
    float pointCount;

    public float _moveSpeed = 5.0f;

    bool isDestroy;

    /// <summary>
    /// Both start-side control points get the same value. SetEndPos must come after this, because
    /// the point array is built only there, once all four points are assigned.
    /// </summary>
    public void SetStartPos(Vector3 val) {
        if (_trajectory == null) {
            _trajectory = gameObject.GetComponent<Bezier>();
        }
        startPos = val;
        _trajectory.P0 = startPos;
        _trajectory.P1 = startPos;
    }


    public void SetEndPos(Vector3 val) {
        if (_trajectory == null) {
            _trajectory = gameObject.GetComponent<Bezier>();
        }
        endPos = val;
        _trajectory.P2 = endPos;
        _trajectory.P3 = endPos;
        _trajectory.CreateVectorArray();

        pointCount = _trajectory.GetPointCount();
    }

    public void SetEndScale(float val) {
        endScale = val;
    }

    public void SetSpeed(float val) {
        _moveSpeed = val;
    }
	
    // Use this for initialization
    void Start() {

	}
	
    // Update is called once per frame
    void Update() {

        // Keeps the end-of-path work from running twice if Update runs again before the deferred
        // Destroy takes effect.
        if (isDestroy) {
            return;
        }

        if (pointNum >= pointCount) {
            // On that one scene, the level script is given the last curve point as the place where
            // the shot landed.
            if (Application.loadedLevelName == "winter_bonus-level-15")
                GameObject.Find("winter-bonus-level-15").GetComponent<winterBL15_main>().OnFireEnd(_trajectory.GetPoint(Convert.ToInt32(pointCount - 1)));
            Destroy(gameObject);
            isDestroy = true;
            return;
        }

        // Scale falls linearly from 1 at the first point to endScale at the last. With endScale
        // 0.25 and 100 points, index 50 gives 1 - 0.75/100*50 = 0.625.
        float scaleCoord = 1.0f - (1.0f - endScale) / pointCount * pointNum;

        Vector3 newPosition = _trajectory.GetPoint(Convert.ToInt32(pointNum));

        gameObject.transform.localPosition = new Vector3(newPosition.x, newPosition.y, newPosition.z);
        gameObject.transform.localScale = new Vector3(scaleCoord, scaleCoord, scaleCoord);

        // The index advances 100 points per second per unit of speed, so speed 5 over a 0.02 s
        // frame moves 10 points.
        pointNum += 100.0f * (_moveSpeed) * (float)Time.deltaTime;
    }
}
