/*
 * Scrolls the background layers to the left. Each movingParalax holds a chain of tile instances:
 * every frame each tile moves left by the layer speed and its y follows the camera y scaled by
 * heightParalax percent. CheckParalaxObject then drops tiles far off the left edge and appends new
 * ones until the chain reaches past the right bound. New "middle" tiles get castle objects, and
 * new "bottom" tiles may spawn a bonus. StopParalaxMove eases all speeds to zero, while
 * SetGameOver and SetPause freeze movement outright.
 */
using UnityEngine;
using System.Collections.Generic;

public class winterBL15_movingParalax:MonoBehaviour {
    public GameObject goPointTL;
    public GameObject goPointBR;
    public GameObject goAim;
    public GameObject goObjectContainer;

    public List<movingParalax> _objectMP;
    public List<GameObject> _objectCastles;
    public List<GameObject> _objectHolms;
    public List<GameObject> _objectForest;

    private GameObject staticObjectGO;

    private bool isGameOver = false;
    private bool isFirstObject = true;

    public void SetGameOver(){
        isGameOver = true;
    }

    /// <summary>
    /// Pause and game over share one flag, so SetPause(false) also resumes after SetGameOver. Only
    /// the most recently placed static object is told about the pause.
    /// </summary>
    public void SetPause(bool flag){
        isGameOver = flag;
        staticObjectGO.GetComponent<winterBL15_ObjectCreator>().SetGamePause(flag);
    }

    void Awake(){
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// Uses child points named PointObject_01 to PointObject_03, and on the first platform only
    /// point 03 gets an object.
    /// </summary>
    private void AddStatickObject(GameObject platform){
        for (int i = 1; i <= 3; i++){
            int rand = Random.Range(0, 125);
            GameObject pointGO = platform.transform.FindChild(string.Format("PointObject_{0:00}", i)).gameObject;
            if (pointGO != null){
                if (isFirstObject && i < 3){
                    continue;
                }
                rand = 20;
                if (rand < 50){
                    int rands = Random.Range(0, _objectCastles.Count);
                    staticObjectGO = Instantiate(_objectCastles[rands]) as GameObject;
                }else{
                    int rands = Random.Range(0, _objectHolms.Count);
                    staticObjectGO = Instantiate(_objectHolms[rands]) as GameObject;
                }
                staticObjectGO.transform.parent = platform.transform;
                staticObjectGO.transform.localPosition = pointGO.transform.localPosition;
            }
        }
        isFirstObject = false;
    }

    private float timeToStop = 0f;
    /// <summary>
    /// The stop is timed from Time.fixedTime, and Update interpolates from that moment.
    /// </summary>
    public void StopParalaxMove(float time){
        timeToStop = time;
        isBeginStop = true;
        beginStopTime = Time.fixedTime;
    }

    private void AddBonusObject(GameObject bottomGO){
        // Bonuses appear only between 3 and 25 seconds and between 35 and 45 seconds after the
        // level loads.
        if ((Time.timeSinceLevelLoad > 3f && Time.timeSinceLevelLoad < 25f)
            || (Time.timeSinceLevelLoad > 35f && Time.timeSinceLevelLoad < 45f)
            ){
            bottomGO.GetComponent<winterBL15_bonusGenerator>().BonusGeneration();
        }
    }

    private void CheckParalaxObject(movingParalax tmpMP){
        GameObject objectLast;
        // Walks backwards so RemoveAt does not shift tiles not yet visited. A tile is removed once
        // its right point is more than 500 units left of the top-left bound.
        for (int i = tmpMP.object_list.Count - 1; i >= 0; i--){
            objectLast = tmpMP.object_list[i];
            if ((objectLast.transform.FindChild("PointRight").transform.position.x) <= (goPointTL.transform.position.x - (500))){
                Destroy(objectLast);
                tmpMP.object_list.RemoveAt(i);
            }
        }

        float lastPL = 0f;
        float lastPR = 0f;
        float lastPC = 0f;
        float addPC = 0f;

        do{
            if (tmpMP.object_list.Count > 0){
                Vector3 vPL = tmpMP.object_list[tmpMP.object_list.Count - 1].transform.FindChild("PointLeft").transform.position;
                lastPL = vPL.x;
                Vector3 vPR = tmpMP.object_list[tmpMP.object_list.Count - 1].transform.FindChild("PointRight").transform.position;
                lastPR = vPR.x;
                Vector3 vPC = tmpMP.object_list[tmpMP.object_list.Count - 1].transform.position;
                lastPC = vPC.x;
            }
            // Keeps adding while the last tile's right point is short of 250 units past the
            // bottom-right bound; with an empty list all three values stay 0, so the first tile is
            // centred at 0.
            if (!(lastPR >= (goPointBR.transform.position.x + (250)))){
                GameObject objectNew;
                objectNew = Instantiate(tmpMP.prefab_objectGO) as GameObject;
                Vector3 vObj = objectNew.transform.FindChild("PointLeft").transform.localPosition;
                Vector3 vObj2 = objectNew.transform.FindChild("PointRight").transform.localPosition;
                // Mirrored layers flip each new tile against the previous one. When flipped, the
                // left and right points swap so they still mark the left and right edges, and the
                // centre and left values are taken from the new tile.
                if (tmpMP.needRevers && tmpMP.object_list.Count > 0){
                    objectNew.transform.localScale = new Vector3((-1) * tmpMP.object_list[tmpMP.object_list.Count - 1].transform.localScale.x, objectNew.transform.localScale.y, objectNew.transform.localScale.z);
                    if (objectNew.transform.localScale.x < 0){
                        objectNew.transform.FindChild("PointLeft").transform.localPosition  = vObj2;
                        objectNew.transform.FindChild("PointRight").transform.localPosition = vObj;
                    }

                    Vector3 vPC = objectNew.transform.position;
                    lastPC = vPC.x;
                    Vector3 vPL = objectNew.transform.FindChild("PointLeft").transform.position;
                    lastPL = vPL.x;
                }
                tmpMP.object_list.Add(objectNew);

                // Places the new tile so its left point meets the previous right point: with
                // lastPR 400, centre 0 and left point at -150, the tile goes to 550 and its left
                // point lands at 400.
                objectNew.transform.position = new Vector3((lastPR + lastPC - lastPL), objectNew.transform.position.y, objectNew.transform.position.z);
                objectNew.transform.parent = goObjectContainer.transform;

                // startPosition keeps only the newest tile's position, and Update uses its y for
                // every tile in the layer.
                tmpMP.startPosition = new Vector3(objectNew.transform.position.x, objectNew.transform.position.y, objectNew.transform.position.z);

                if (tmpMP.name == "middle"){
                    AddStatickObject(objectNew);
                }else if (tmpMP.name == "bottom"){
                    AddBonusObject(objectNew);
                }

                SpriteTexturesController.ChangeTexturesAllChild(objectNew);
                continue;
            }
            break;
        }while (lastPR < (goPointBR.transform.position.x + (250)));
    }

    private bool isBeginStop = false;
    private float beginStopTime = 0f;
    void Start () {
        foreach (movingParalax tmpMP in this._objectMP){
            this.CheckParalaxObject(tmpMP);
        }
    }
	
	void Update () {
        if(isGameOver){
            return;
        }
        foreach (movingParalax tmpMP in this._objectMP){
            if (tmpMP.prefab_objectGO == null){
                continue;
            }
            foreach (GameObject go in tmpMP.object_list){
                float newPosX = 0f;
                float newPosY = 0f;
                float newPosZ = 0f;
                float moveSpeed = tmpMP.moveSpeed;
                if(isBeginStop){
                    // The speed falls linearly: a speed of 300 at 2.5 s into a 5 s stop gives 150,
                    // and because Lerp clamps, it stays at 0 from 5 s on.
                    moveSpeed = Mathf.Lerp(tmpMP.moveSpeed, 0f, (Time.fixedTime-beginStopTime)/timeToStop);
                }
                newPosX = go.transform.position.x - moveSpeed * Time.deltaTime;
                // y is the layer's base plus the camera y times heightParalax percent, so a value
                // of 50 moves the layer half as much as the camera.
                newPosY = tmpMP.startPosition.y + Camera.main.transform.position.y*tmpMP.heightParalax/100;
                newPosZ = go.transform.position.z;
                go.transform.position = new Vector3(newPosX, newPosY, newPosZ);
            }
            this.CheckParalaxObject(tmpMP);
        }
    }
}
