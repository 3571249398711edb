/*
 * Spawns one copy of a prefab at this object's position and scale when the scene starts,
 * optionally silencing its AudioSource.
 */
using UnityEngine;

public class AddPrefabOnStart : MonoBehaviour {
	public GameObject prefab;
	public bool isRemoveSound = false;


	void Start () {
		GameObject go = (GameObject) Instantiate(prefab);
		go.transform.position = gameObject.transform.position;
		go.transform.localScale = gameObject.transform.localScale;
		if (isRemoveSound) {
			go.GetComponent<AudioSource>().enabled = false;
		}
	}
	
	void Update () {
	}
}
