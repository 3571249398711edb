/*
 * Loads a bullet prefab from Resources by bangResourceName, caching it, and on each Fire spawns
 * one and tweens it to the given point. Start's LoadObj pass only loads, since isPreload blocks
 * spawning until that pass ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponBuletresources : MonoBehaviour
{
    //нужно задать!!!!!!!!!
    public string bangResourceName;
    GameObject bulet;
    Vector3 _pos;

    UnityEngine.Object prefabObj;
    bool isPreload = true;
    // Use this for initialization
    void Start()
    {
        _pos = new Vector3(0, 0, -501);

        StartCoroutine(LoadObj(bangResourceName));
    }

    public void Fire(Vector3 pos)
    {
        
        _pos = pos;
        StartCoroutine(LoadObj(bangResourceName));
    }


    private IEnumerator LoadObj(string path)
    {
        if (prefabObj == null)
        {
            yield return null;
            prefabObj = Resources.Load(path);
        }

        if (!isPreload)
        {

            bulet = (Instantiate(prefabObj) as GameObject);
            bulet.transform.position = Camera.main.transform.position + (new Vector3(GameFerma.cameraWight3d / 2f, -1f * (Config.HEIGHT) / 2f, 0));
            // Only x and y of the target are used; the bullet starts at the offset camera position
            // and ends at z 0 after 0.2 seconds.
            iTween.MoveTo(bulet, iTween.Hash("x", _pos.x, "y", _pos.y, "z", 0, "time", 0.2));
        }
        isPreload = false;
    }
}
