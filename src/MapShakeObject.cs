/*
 * Bobs the object up and down forever: each tween moves local y to 5 or -5 over five seconds with
 * easing, and its completion starts the opposite tween.
 */
using UnityEngine;

public class MapShakeObject : MonoBehaviour {
	
	float shakeTime = 0.75f;
	
	void MoveUp()
	{
		iTween.MoveTo(gameObject,  iTween.Hash("local", true, "time", 5f, "y", 5f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "MoveDown"));
	}
	
	void MoveDown()
	{
		iTween.MoveTo(gameObject,  iTween.Hash("local", true, "time", 5f, "y", -5f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "MoveUp"));
	}
	
	// Use this for initialization
	void Start () {
	
		MoveUp();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
