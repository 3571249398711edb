/*
 * Places the coin and star containers in the top-left and top-right corners of the orthographic
 * main camera's view and slides them in or out with iTween. ShowSimple snaps both containers to
 * their corners. ShowAnimation does the same and then animates them in from a y above those
 * corners, while HideAnimation moves them up from wherever they are. OnInit caches the camera
 * extents once, so later changes to the camera size or aspect are not picked up.
 */
using UnityEngine;

public class ResourceMenu_Position : MonoBehaviour {

    public GameObject StarContainerGO;
    public GameObject CoinsContainerGO;

    private float camH;
    private float camW;
    /// <summary>
    /// Inset in world units from the top edge; HideAnimation moves the containers by twice this
    /// value.
    /// </summary>
    int TOP_BORDER = 50;
    int SIDE_BORDER = 50;
    private bool isInit=false;
    void Awake()
    {
        
    }
	void Start () {
	
	}
    public void HideAnimation(float delay)
    {
        iTween.MoveBy(CoinsContainerGO, iTween.Hash("ignoretimescale", true, "y", TOP_BORDER*2, "time", 0.75f, "easetype", iTween.EaseType.easeOutBack, "delay", delay));
        iTween.MoveBy(StarContainerGO, iTween.Hash("ignoretimescale", true, "y", TOP_BORDER * 2, "time", 0.75f, "easetype", iTween.EaseType.easeOutBack, "delay", delay));
    
    }
    public void ShowAnimation(float delay)
    {
        OnInit();
        ShowSimple();
        // MoveFrom starts at this y and ends at the corner position ShowSimple just set.
        iTween.MoveFrom(CoinsContainerGO, iTween.Hash("ignoretimescale", true, "y", camH / 2 + TOP_BORDER, "time", 0.75f, "easetype", iTween.EaseType.easeOutBack, "delay", delay));
        iTween.MoveFrom(StarContainerGO, iTween.Hash("ignoretimescale", true, "y", camH / 2 + TOP_BORDER, "time", 0.75f, "easetype", iTween.EaseType.easeOutBack, "delay", delay));
    }
    public void ShowSimple() {
        OnInit();
        // For example, orthographicSize 384 and aspect 1.5 give camH 768 and camW 1152, so the
        // coins sit at camera x - 526 and y + 334; z is 12 in front of the camera.
        CoinsContainerGO.transform.position = new Vector3(Camera.main.transform.position.x - camW / 2 + SIDE_BORDER, Camera.main.transform.position.y + (camH / 2) - TOP_BORDER, Camera.main.transform.position.z + 12);
        StarContainerGO.transform.position = new Vector3(Camera.main.transform.position.x + camW / 2 - SIDE_BORDER, Camera.main.transform.position.y + (camH / 2) - TOP_BORDER, Camera.main.transform.position.z + 12);
        // Makes the coin container's parent a child of the camera, so it follows camera moves.
        CoinsContainerGO.transform.parent.gameObject.transform.parent=Camera.main.transform;
    
    }
    private void OnInit()
    {
        if (isInit)
            return;
        isInit = true;
        camH = Camera.main.orthographicSize * 2;
        camW = camH * Camera.main.aspect;
    }

	void Update () {
	
	}
}
