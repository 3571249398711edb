/*
 * Schedules winterBL15_main's angry objects. At start each creator chooses one of its create
 * points. Once that point scrolls inside the camera's right edge, the creator waits its delay and
 * asks the main script to create an object there. Creators already on screen at start never fire.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class movingParalax {
    public string name;

    public GameObject prefab_objectGO;

    public float moveSpeed;
	public float heightParalax;

    public Vector3 startPosition;
    public bool needRevers;


    public List<GameObject> object_list;
}

public class winterBL15_ObjectCreator : MonoBehaviour {

    bool isTimerStart;

    public List<GameObject> objectCreatePoint;


    float timerStart;
    int pointNum;

    float camheight;
    float camwidth;


    bool isGamePause;

    public void SetGamePause(bool flag) {
        isGamePause = flag;
    }



    void Awake() {
        // Visible world size of the orthographic camera: size 5 at aspect 16/9 gives 10 by about
        // 17.8 units, so the right edge is camera x plus 8.9.
        camheight = 2f * Camera.main.orthographicSize;
        camwidth = camheight * Camera.main.aspect;
    }


    void OnStartCreate() {
        GameObject.Find("winter-bonus-level-15").GetComponent<winterBL15_main>().AngryCreate(objectCreatePoint[pointNum], gameObject);
    }

    // Use this for initialization
    void Start() {
        if (transform.position.x <= Camera.main.transform.position.x + camwidth / 2.0f) {
            pointNum = -1;
            return;
        }


        // A creator with no create points is disabled the same way.
        if (objectCreatePoint.Count == 0) {
            pointNum = -1;
        }
        else {
            pointNum = Random.Range(0, objectCreatePoint.Count);
            if (pointNum > objectCreatePoint.Count - 1) {
                pointNum = objectCreatePoint.Count - 1;
            }
        }

        // The delay of 1.0 to 3.9 s is fixed before the point comes into view.
        timerStart = Random.Range(10, 40) / 10.0f;
    }

    // Update is called once per frame
    void Update() {
        if (isGamePause) {
            return;
        }

        if (pointNum == -1) {
            return;
        }

        // isTimerStart ensures the Invoke happens only once per creator.
        if (!isTimerStart) {
            GameObject obj = objectCreatePoint[pointNum];
			
            if (obj.transform.position.x <= Camera.main.transform.position.x + camwidth / 2.0f) {
                isTimerStart = true;
                Invoke("OnStartCreate", timerStart);
            }
        }
    }
}
