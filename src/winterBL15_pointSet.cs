/*
 * Sets the scroll bounds from the camera's half extents: top-left at (-w/2, h/2 + 250) and
 * bottom-right at (w/2, -h/2 - 300). A size of 384 and an aspect of 4/3 give (-512, 634) and (512,
 * -684).
 */
using UnityEngine;

public class winterBL15_pointSet:MonoBehaviour {
    public GameObject goPointTL;
    public GameObject goPointBR;

    void Awake(){
        float camheight = 2f * Camera.main.orthographicSize;
        float camwidth = camheight * Camera.main.aspect;
        
        camheight = camheight/2;
        camwidth = camwidth/2;
        goPointTL.transform.position = new Vector3(-camwidth, camheight+250f, 0);
        goPointBR.transform.position = new Vector3(camwidth, -camheight-300f, 0);
    }

    void Start () {
    
    }
	
	void Update () {
    
    }
}
