/*
 * Spawns one randomly chosen bonus prefab at a randomly chosen spawn point, parented under this
 * object.
 */
using UnityEngine;

public class winterBL15_bonusGenerator:MonoBehaviour {
    
    public GameObject[] bonusPrefab;
    public GameObject[] point;

    public void BonusGeneration(){
        // Integer Random.Range excludes the maximum, so each index is valid whenever the arrays
        // are non-empty.
        int randPoint = Random.Range(0, point.Length);
        int randBonus = Random.Range(0, bonusPrefab.Length);
        GameObject go = Instantiate (bonusPrefab[randBonus]) as GameObject;
        go.transform.position = point[randPoint].transform.position;
        go.transform.parent = gameObject.transform;
    }

	void Start () {
	
	}
	
	void Update () {
	
	}
}
