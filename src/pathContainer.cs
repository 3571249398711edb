/*
 * Registers each direct child that has a pathHelper as a path on the FlyingDuplicator of go,
 * passing its y and z position, speed and name, and sets the helper's visibility from
 * alwaysShowPathes. It runs at Start and, when Config._DEBUG and updateInRunTime are both true,
 * again every updateTimeout seconds.
 */
using System;
using UnityEngine;

public class pathContainer : MonoBehaviour
{
    public bool alwaysShowPathes = false;
    public GameObject go;
    FlyingDuplicator duplicator;
    float timeOut;
    public bool updateInRunTime = true;
    public float updateTimeout = 0.5f;

	// Use this for initialization
	void Start ()
    {
        UpdatePathes();
	}

    // Update is called once per frame
    void Update()
    {
        if (Config._DEBUG && updateInRunTime)
        {
            timeOut += Time.deltaTime;
            if (timeOut > updateTimeout)
            {
                UpdatePathes();
                timeOut = 0;
            }
        }
    }

    void UpdatePathes()
    {
        if (go != null)
        {
            duplicator = go.GetComponent<FlyingDuplicator>();
            if (duplicator == null) { return; }

            foreach (Transform path in transform)
            {
                pathHelper component = path.gameObject.GetComponent<pathHelper>();

                if (component != null)
                {
                    component.isShow = alwaysShowPathes;
                    // Such children must have way_ in their name, else an exception stops the loop
                    // and later paths are not added.
                    if (!path.gameObject.name.Contains("way_"))
                    {
                        throw new Exception("Путь кривойы");
                    }
                    duplicator.addPath(path.position.y, path.position.z, component.speed, path.gameObject.name);
                }
            }
        }
    }
}
