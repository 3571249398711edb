/*
 * Bobs the object up and down in a sine wave around its starting y. Motion starts after a
 * one-second delay, which does not count down while birds are frozen.
 */
using UnityEngine;

public class SinYMover : MonoBehaviour {
	
	private float totalTime = 0;
	public float speed = 1;
	public float distanceFromCenter = 20;
	private float interval = 1.0f;
	
	private float step;
	private float offsetY;
 
	void Start () {
		offsetY = this.transform.position.y;
	}

	
	void Update () {
		if (Time.timeScale == 0) return;
		if (!Bird.isFreezed) totalTime += Time.deltaTime;
		if (totalTime < interval) return;
		
		// The swing is scaled by the object's y scale; for example, distanceFromCenter 20 at scale
		// 2 gives ±40 units.
		var newY = offsetY + (Mathf.Sin(step) * distanceFromCenter*transform.localScale.y);
		transform.position = new Vector3(transform.position.x, newY, transform.position.z);
		step+=0.1f*speed;
	}
}
