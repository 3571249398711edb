/*
 * Spawns and scores the angry objects of the MINI_10 level, alongside winterBL05_main on the same
 * GameObject. Each spawn is delayed by a zero-time iTween tween whose oncomplete calls
 * AngreeCreate. Shots arrive through OnGunFire with the main script's aim rectangle. AngryDestroy
 * removes an object and schedules the next spawn, plus a yeti run when a tree number has been set.
 */
using UnityEngine;
using System.Collections.Generic;

public class winterBL10_angreeCreator : MonoBehaviour {

    public GameObject _prefab_Angry;
    public List<winterBL05_unitStuct> _unitTypeList;

    public List<GameObject> _angreePointList;
    public List<GameObject> _angreePointTreeList;

    List<GameObject> angryObjects;

    int treeNum = -1;
    bool isTreeCreate;

    bool isGameOver;
    bool isGamePause;

    public void SetGameOver() {
        isGameOver = true;
        SetGamePause(true);
    }

    public void SetGamePause(bool flag) {
        isGamePause = flag;
    }

    public void SetTreeNum(int num) {
        isTreeCreate = true;
        treeNum = num;
    }


    public void OnGunFire(Vector3 pos, GunProperties prop, Rect aimRect) {
        // Walks from the end, so an entry removed during the loop does not shift the ones still to
        // check.
        for (int i = angryObjects.Count - 1; i >= 0; i--) {
            if (aimRect.Contains(angryObjects[i].transform.position)) {
                winterBL15_angryObject scpt = angryObjects[i].GetComponent<winterBL15_angryObject>();
                // Score comes from the unit type whose move clip matches the object's animation.
                // The kill is reported on every hit, before damage is applied.
                foreach (winterBL05_unitStuct unit in _unitTypeList)
                    if (unit._exMove == scpt.animationObject) { GetComponent<winterBL05_main>().IncreaseScore((int)unit._score); break; }
                GameCompleteController.DuckKilled(_prefab_Angry, null, false);
                scpt.SetDamage(prop.power);
                if (prop.isForOneTarget) return;
            }
        }
    }

    public void AngryDestroy(GameObject obj) {
        Destroy(obj);
        angryObjects.Remove(obj);
        //create tree
        if (treeNum != -1 && isTreeCreate) {
            treeNum = -1;
            isTreeCreate = false;

            float randTime = Random.Range(50, 90) / 10.0f;
            iTween.ScaleBy(gameObject, iTween.Hash("time", 0, "delay", randTime, "islocal", true, "oncomplete", "CreateYetiRun"));
        }

        // The next angry object follows 2.0 to 2.9 s after every removal.
        float randTime1 = Random.Range(20, 30) / 10.0f;
        iTween.MoveBy(gameObject, iTween.Hash("time", 0, "delay", randTime1, "islocal", true, "oncomplete", "AngreeCreate"));
    }


    void CreateYetiRun() {
        GetComponent<winterBL05_main>().CreateFlyObject();
    }


    public void AngreeCreate() {
        if (isGameOver) return;
        winterBL05_unitStuct unit = _unitTypeList[Random.Range(0, _unitTypeList.Count)];
        GameObject obj = Instantiate(_prefab_Angry) as GameObject;
        // The new object becomes a child of a random spawn point, placed at its origin.
        obj.transform.parent = _angreePointList[Random.Range(0, _angreePointList.Count)].transform;
        obj.transform.localPosition = Vector3.zero;
        winterBL15_angryObject scpt = obj.GetComponent<winterBL15_angryObject>();
        scpt.SetWeapon(unit._prefab_Weapon);
        scpt.SetAnimationObject(unit._exMove);
        scpt.SetBang(unit._prefab_Bang);
        scpt.SetBundleName(unit.bundleName);
        scpt.SetAtlasName(unit.AtlasName);
        scpt.startLoad();
        angryObjects.Add(obj);
    }

    // Use this for initialization
    void Start() {
        angryObjects = new List<GameObject>();
        // The first angry object appears 4.0 to 5.9 s after Start.
        float randTime1 = Random.Range(40, 60) / 10.0f;
        iTween.MoveBy(gameObject, iTween.Hash("time", 0, "delay", randTime1, "islocal", true, "oncomplete", "AngreeCreate"));
    }

    // Update is called once per frame
    void Update() {

    }
}
