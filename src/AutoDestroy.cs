/*
 * Destroys its own GameObject liveTime seconds after Start runs.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	public float liveTime = 5f;

	void Start () {
		Invoke("destroyScratch", liveTime);
	}
	
	void destroyScratch() {
		Destroy(gameObject);
	}
}
