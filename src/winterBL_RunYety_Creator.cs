/*
 * Runs one yeti back and forth over a set of iTween paths, revealed through a shared exClipping.
 * Start creates the yeti, registers it as a Bird that cannot move on its own, and adds its sprites
 * and sprite fonts to the clip. OnMoveEnd then parks it off-screen and, after a short delay,
 * StartMove sends it along the next path. That path's completion calls OnMoveEnd again. Path order
 * follows a chain kept in yetiTreeCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class winterBL_RunYety_Creator : MonoBehaviour {

    public GameObject yetiPrefab;


    public List<GameObject> _trajectoryList;
    public exClipping clip;

    int yetiTreeCount = -1;


    /// <summary>
    /// Each exSprite and exSpriteFont under the object, the root included, adds its plane and its
    /// material to the clip.
    /// </summary>
    void AddMainObjectToClippingObject(GameObject mainObject) {
        exSprite[] allSprites = mainObject.GetComponentsInChildren<exSprite>();


        foreach (exSprite child in allSprites)
            AddObjectToClippingObject(child.gameObject);



        exSpriteFont[] allSpriteFonts = mainObject.GetComponentsInChildren<exSpriteFont>();

        foreach (exSpriteFont child in allSpriteFonts)
            AddObjectToClippingObject(child.gameObject);

    }

    void AddObjectToClippingObject(GameObject tmpObject) {
        exPlane pln = tmpObject.GetComponent<exPlane>();

        clip.AddPlane(pln);

        exSprite sprt = tmpObject.GetComponent<exSprite>();
        exSpriteFont sprtFont = tmpObject.GetComponent<exSpriteFont>();

        if (sprt != null) {
            clip.clipMaterialList.Add(sprt.renderer.material);
        }

        if (sprtFont != null) {
            clip.clipMaterialList.Add(sprtFont.renderer.material);
        }
    }

    /// <summary>
    /// Uses the same chain as winterBL05_main. State -1 gives a random path; 1 gives 0; 4 gives 5;
    /// 3 gives 3 (60%) or 4; 2 gives 1 (40%) or 2. The chosen path then sets the next state; for
    /// example, path 2 leads to state 3.
    /// </summary>
    int GetTraectoryNum(int treenum) {
        int randDist = 0;

        if (treenum == -1) {
            randDist = Random.Range(0, _trajectoryList.Count);
        }
        
        if (treenum == 1) {
            randDist = 0;
        }
        else if (treenum == 4) {
            randDist = 5;
        }
        else if (treenum == 3) {
            if (Random.Range(0, 100) < 60) {
                randDist = 3;
            }
            else {
                randDist = 4;
            }
        }
        else if (treenum == 2) {
            if (Random.Range(0, 100) < 40) {
                randDist = 1;
            }
            else {
                randDist = 2;
            }
        }

        if (randDist == 0) {
            yetiTreeCount = 2;
        }
        else if (randDist == 1) {
            yetiTreeCount = 1;
        }
        else if (randDist == 2) {
            yetiTreeCount = 3;
        }
        else if (randDist == 3) {
            yetiTreeCount = 2;
        }
        else if (randDist == 4) {
            yetiTreeCount = 4;
        }
        else if (randDist == 5) {
            yetiTreeCount = 3;
        }

        return randDist;
    }

    

    void OnMoveEnd(GameObject go) {

        go.transform.position = new Vector3(0,-1000, 0);

        // The tween on the creator acts only as a 2 or 3 s timer (integer Random.Range excludes 4)
        // that hands the yeti to StartMove.
        iTween.MoveTo(gameObject, iTween.Hash("delay", Random.Range(2, 4), "oncomplete", "StartMove", "oncompletetarget", gameObject, "oncompleteparams", go));
    }

    void StartMove(GameObject go) {

        // If the yeti was destroyed while waiting, the loop ends here.
        if (go == null) {
            return;
        }

        int treeNum = GetTraectoryNum(yetiTreeCount);

        GameObject path = _trajectoryList[treeNum];

        // Path points are looked up by the path object's name; the facing test below needs at
        // least two.
        Vector3[] pathToCheck = iTweenPath.GetPath(path.name);
        

        go.transform.position = pathToCheck[0];

        // A path heading left keeps a positive x scale, while one heading right mirrors the
        // sprite.
        if (pathToCheck[0].x > pathToCheck[1].x) {
            go.transform.localScale = new Vector3(Mathf.Abs(go.transform.localScale.x), go.transform.localScale.y, go.transform.localScale.z);
        }
        else {
            go.transform.localScale = new Vector3(Mathf.Abs(go.transform.localScale.x)*-1, go.transform.localScale.y, go.transform.localScale.z);
        }

        // Each run takes 2 s at constant speed, then returns to OnMoveEnd with the yeti.
        iTween.MoveTo(go, iTween.Hash("path", pathToCheck, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "OnMoveEnd", "oncompletetarget", gameObject, "oncompleteparams", go));



        // The clip moves to the path pair at y 70: paths 0 and 1 at x -680, paths 2 and 3 at 0,
        // and the rest at 680.
        if (treeNum < 2) {
            clip.transform.localPosition = new Vector3(-680, 70, 0);

        }
        else if (treeNum < 4) {
            clip.transform.localPosition = new Vector3(0, 70, 0);

        }
        else {
            clip.transform.localPosition = new Vector3(680, 70, 0);

        }
    }



    void Create() {
        // Create runs only from Start, so if the game is paused at that moment, no yeti is made.
        if (GameFerma.isPaused) {
            return;
        }
        if (_trajectoryList.Count == 0) {
            return;
        }


        GameObject obj = Instantiate(yetiPrefab) as GameObject;

        obj.transform.parent = GameObject.Find("Middle").transform;
        Bird sc = obj.GetComponent<Bird>();
        sc.canMove = false;
        FlyingDuplicator.ducksInGame.Add(sc);
        AddMainObjectToClippingObject(obj);
        // Starting with OnMoveEnd parks the yeti and delays its first run the same way as later
        // runs.
        OnMoveEnd(obj);
        return;
    }

    // Use this for initialization
    void Start() {
        Create();
    }

    // Update is called once per frame
    void Update() {

    }
}
