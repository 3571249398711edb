/*
 * Fades this object's sprite in and out at random intervals and makes its stars shine while it is
 * visible. Start schedules a fade-in after a random wait between minTime and maxTime. Update
 * raises alpha from 0 to 1 over fullAnimTime seconds and then calls StartShine. StartShine starts
 * each star's animation with that star's delay and schedules the fade-out one second after the
 * longest delay. When the fade-out ends, a new random wait begins, so the cycle repeats. The
 * fadeIn and fadeOut flags and startTime carry the state between the Invoke callbacks and Update.
 */
using UnityEngine;

[System.Serializable]
public class MapWellStarStruct
{
	public string name;
	public GameObject star;
	public float delay;
}

public class MapAnimationWell : MonoBehaviour {
	public float minTime;
	public float maxTime;
	public MapWellStarStruct[] stars;
	
	private float startTime;
	private exSprite sprite;
	private float fullAnimTime = 1.0f;
	
	private bool fadeIn;
	private bool fadeOut;
	
	public void StartShine() {
		// This local shadows the maxTime field, so the upper bound of the random wait in
		// StartRandomAnimation is not changed here.
		float maxTime=0;
		foreach (MapWellStarStruct useStar in stars) {
			if (maxTime < useStar.delay)
				maxTime = useStar.delay; // ищем максимальный delay
			MapStarAnimation animStar = useStar.star.GetComponent<MapStarAnimation>();
			animStar.maxTime = useStar.delay;
			animStar.minTime = useStar.delay;
			animStar.DelayGen(); // генерируем время и запускаем анимацию
			animStar.maxTime = -1f;
			animStar.minTime = -1f;
		}
		// Example: star delays of 0.5 and 2 give a fade-out invoked 3 seconds after shining
		// starts.
		maxTime+=1; // timehideWell
		Invoke("PlayFadeOutAnimation",maxTime);
	
	}

	void PlayFadeInAnimation() {
		startTime = Time.time;
		fadeIn = true;
	}
	
	void PlayFadeOutAnimation() {
		startTime = Time.time;
		fadeOut = true;
	}
	
	void StartRandomAnimation() {
		float waitTime = Random.Range(minTime, maxTime);
		Invoke ("PlayFadeInAnimation", waitTime);
	}
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<exSprite>();
		StartRandomAnimation();
	}
	
	// Update is called once per frame
	void Update () {
		if (fadeIn) {
			if (Time.time - startTime < fullAnimTime) {
				sprite.color = new Color(
										sprite.color.r, 
										sprite.color.g, 
										sprite.color.b,
										Mathf.Lerp(0.0f, 1.0f, (Time.time - startTime) / fullAnimTime));
			}
			else {
				sprite.color = new Color(
										sprite.color.r, 
										sprite.color.g, 
										sprite.color.b,
										1.0f);
				fadeIn = false;
				StartShine ();
			}
		}
		else if (fadeOut) {
			if (Time.time - startTime < fullAnimTime) {
				sprite.color = new Color(
										sprite.color.r, 
										sprite.color.g, 
										sprite.color.b,
										Mathf.Lerp(1.0f, 0.0f, (Time.time - startTime) / fullAnimTime));
			}
			else {
				sprite.color = new Color(
										sprite.color.r, 
										sprite.color.g, 
										sprite.color.b,
										0.0f);
				fadeOut = false;
				StartRandomAnimation();
			}
		}
	}
}
