/*
 * Makes a star twinkle in a loop. After a random delay it grows from zero to endScale while fading
 * in and turning, then shrinks back while fading out, then waits again. iTween drives scale and
 * rotation and chains the steps through its oncomplete callbacks. Update fades the sprite's alpha
 * over the same half-second windows, timed from startTime.
 */
using UnityEngine;

public class MapStarAnimation : MonoBehaviour {

	public float endScale;
	
	public float minTime;
	public float maxTime;
		
	private exSprite sprite;
	
	/// <summary>
	/// Length of a full cycle; growing and shrinking each take half of it, 0.5 seconds.
	/// </summary>
	private float fulAnimTime = 1f;
	
	private float startTime;
	
	private bool isFadeIn;
	private bool isFadeOut;
	
	void AnimationEnd(){
		DelayGen();	
	}

	void AnimationBack(){
		
		startTime = Time.time;
		
		isFadeIn = false;
		isFadeOut = true;
		
		iTween.ScaleTo(gameObject,  iTween.Hash("x", 0, "y", 0, "z", 0, "time", fulAnimTime/2, "islocal", true, "EaseType", iTween.EaseType.linear, "oncomplete","AnimationEnd"));
		
	}
	void AnimationStart(){
		
		startTime = Time.time;
		
		isFadeIn = true;
		isFadeOut = false;
		
		iTween.ScaleTo(gameObject,  iTween.Hash("x", endScale, "y", endScale, "z", endScale, "time", fulAnimTime/2, "islocal", true, "EaseType", iTween.EaseType.linear,  "oncomplete","AnimationBack"));
		// iTween counts this amount in full turns, so the star turns 45 degrees over the whole
		// second.
		iTween.RotateBy(gameObject, iTween.Hash("z",(1f/8),"time",fulAnimTime,"islocal",true, "EaseType", iTween.EaseType.linear));
	}
	
	public void DelayGen(){
		
		// A negative minTime switches the cycle off.
		if (minTime < 0)
			return;
		
		float time = Random.Range(minTime, maxTime);
		
		Invoke("AnimationStart",time);
	}
	
	// Use this for initialization
	void Start () {
	
		sprite = gameObject.GetComponent<exSprite>();
		gameObject.transform.localScale = new Vector3(0,0,0);
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0f);
		
		DelayGen();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if (isFadeIn){
		 
			if (Time.time - startTime < fulAnimTime/2)
			{
				// Example: 0.25 seconds into the fade-in, alpha is 0.25 / 0.5 = 0.5.
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, Mathf.Lerp(0f, 1, (Time.time - startTime)/(fulAnimTime/2)));
			} else {
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1);
				isFadeIn = false;
			}
		} 
		
		
		if (isFadeOut){
		
			if (Time.time - startTime < fulAnimTime/2)
			{
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, Mathf.Lerp(1, 0f, (Time.time - startTime)/(fulAnimTime/2)));
			} else {
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
				isFadeOut = false;
			}
		}
		
	}
}
