/*
 * Places explosions by the same rules as WeaponBang but loads the prefab from Resources by
 * bangResourceName and caches it in prefabObj. Start runs a preload pass that only loads the
 * prefab; each Bang then stores position and scale in fields and starts LoadObj, which
 * instantiates and places the bang.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponBangResource : MonoBehaviour
{
    //нужно задать!!!!!!!!!
    public string bangResourceName;
    GameObject bang;
    Vector3 pos;
    float targetScale;

    UnityEngine.Object prefabObj;
    /// <summary>
    /// True only for the first LoadObj run, so the Start pass loads without spawning; every run
    /// sets it false at its end.
    /// </summary>
    bool isPreload = true;
	// Use this for initialization
	void Start ()
    {
        pos = new Vector3(0, 0, -501);

        StartCoroutine(LoadObj(bangResourceName));
	}
	
    public void Bang(Vector3 pos, GunTargetProps targetProps = null)
    {
        if (targetProps == null)
        {
            targetProps = new GunTargetProps(0.3f, 390);
        }
        this.pos = new Vector3(pos.x, pos.y, targetProps.z);
        targetScale = targetProps.scale;
        StartCoroutine(LoadObj(bangResourceName));
	}


    /// <summary>
    /// Reads pos and targetScale from fields rather than parameters, so placement uses the values
    /// stored by the most recent Bang at the moment the coroutine reaches them.
    /// </summary>
    private IEnumerator LoadObj(string path)
    {
        if (prefabObj == null)
        {
            // With nothing cached the load waits one frame; once cached, the coroutine runs to its
            // end within the StartCoroutine call.
            yield return null;
            prefabObj = Resources.Load(path);
        }

        if (!isPreload)
        {
            bang = (Instantiate(prefabObj) as GameObject);
            bang.transform.position = pos;
            // Same ordered region rules as WeaponBang: the first matching box sets scale and z,
            // and y of exactly 50 or -280 keeps z 390 and the prefab scale.
            if (pos.z == 390)
            {

                if (bang.transform.position.x > -380 && bang.transform.position.x < 30 && bang.transform.position.y > 138 && bang.transform.position.y < 380)
                {
                    bang.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 0);
                }
                else if (bang.transform.position.x > 500 && bang.transform.position.x < 1054 && bang.transform.position.y > -85 && bang.transform.position.y < 259)
                {
                    bang.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 0);
                }
                else if (bang.transform.position.y < 50 && bang.transform.position.y > -280)
                {
                    print("yard");
                    bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 0);
                    bang.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                }
                else
                {
                    if (bang.transform.position.y < -280)
                    {
                        print("front layer");
                        bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, -400);
                        bang.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    }
                    else if (bang.transform.position.y > 50)
                    {
                        bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 225);
                        bang.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    }
                }
            }
            else
            {
                // The props scale is applied as given, so a negative value mirrors the bang.
                bang.transform.localScale = new Vector3(targetScale, targetScale, targetScale);
                if (bang.transform.position.x > 500 && bang.transform.position.x < 1054 && bang.transform.position.y > -85 && bang.transform.position.y < 259)
                {

                    bang.transform.position = new Vector3(bang.transform.position.x, bang.transform.position.y, 0);
                }
            }
        }
        isPreload = false;
	}
}
