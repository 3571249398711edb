/*
 * Blast effect that grows to 1.5 scale, kills every flying bird and destroys every angry duck on
 * the map, adding each duck's score.
 */
using UnityEngine;

public class  BonusBombBang: MonoBehaviour {
	
	public GameObject killDuckPrefab;
	Transform camTr;
	
	void Awake () {
        camTr = Camera.main.transform;
	}
	
	void Update(){
		
	}
	
	public void KillAllOnMap()
    {
        transform.localScale = new Vector3(1.5f,1.5f,1.5f);
        foreach (Bird d in FlyingDuplicator.ducksInGame)
        {
            // Every bird is killed whatever its remaining lives, and no source prefab is passed.
            d.bang(killDuckPrefab,false,null,false);
        }
		if(AngryDuplicator._angryDucksInGame!=null)
		{
	        foreach (GameObject go in AngryDuplicator._angryDucksInGame)
	        {
				TopPanel.addScore(go.GetComponent<AngryDuck>().score);
	            GameObject g = (GameObject)Instantiate(AngryDuplicator._bangPrefab);
	            g.transform.parent = go.transform.parent;
	            g.transform.localPosition = go.transform.localPosition;
	            Destroy(go);
	        }
		}
    }
}
