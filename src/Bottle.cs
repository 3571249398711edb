/*
 * Detaches a bottle from its parent, tweens it to a point offset from nearestPoint when one is
 * set, and spawns a fire effect below its last position when the bottle is destroyed.
 */
using UnityEngine;

public class Bottle : MonoBehaviour {
	public Transform nearestPoint;
	public GameObject firePrefab;

	// Use this for initialization
	void Start () 
	{
		// Unparenting means the tween is no longer carried along by a moving parent.
		gameObject.transform.parent = null;
		if(nearestPoint)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", nearestPoint.position.x + 30f, "y", nearestPoint.position.y + 150f, "time", 1f, "delay", 0f));
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnDestroy()
	{
		GameObject fireExplose = Instantiate(firePrefab) as GameObject;
		fireExplose.transform.position = new Vector3(transform.position.x + 40f, transform.position.y - 160f, transform.position.z);
	}
}
