/*
 * Fades the attached exSprite in from alpha 0 to 1 over timeToFullColor seconds of real time,
 * keeping its RGB.
 */
using UnityEngine;

public class alpaDuplicator : MonoBehaviour {
    exSprite exS;
    float startTime;
    public float timeToFullColor = 0.3f;
	void Start () {
        exS = this.gameObject.GetComponent<exSprite>();
        if (exS != null)
        {
            exS.color = new Color(exS.color.r, exS.color.g, exS.color.b, 0);            
        }
        startTime = Time.realtimeSinceStartup;
	}
	
	void Update () {
        if (exS != null)
        {
            // Lerp clamps its input, so 0.15 s of 0.3 gives alpha 0.5, and the alpha stays at 1
            // afterwards.
            exS.color = new Color(exS.color.r, exS.color.g, exS.color.b, Mathf.Lerp(0, 1, (Time.realtimeSinceStartup - startTime) / timeToFullColor));
        }
	}
}
