/*
 * Moves a flying duck sideways and upward and plays its hit animation. Start picks a direction
 * sign, either random or forced by onlyToLeft or onlyToRight, and mirrors the sprite when the sign
 * is positive. It then starts an iTween move of 4000 units along local x over 10 seconds, whose
 * onUpdate callback lifts the duck 300 units per second. SetTapAnim and OnTapAnimationFinished
 * switch between the tap and move animations.
 */
using UnityEngine;

public class mini_SimpleDuck : MonoBehaviour
{

	public bool onlyToLeft = false;
	public bool onlyToRight = false;

	public float Health
	{
		get
		{
			return health;
		}
		set
		{
			health = value;
		}
	}

	public float health = 1.0f;
	public float score = 60.0f;

	private bool isTap = false;

	public void SetTapAnim()
	{
		// Ignores taps while the tap animation plays; isTap is cleared only by
		// OnTapAnimationFinished.
		if(isTap)
		{
			return;
		}

		//проигрываем анимацию
		GetComponent<exSpriteAnimation>().Play("tap");

		//ставим флаг
		isTap = true;
	}

	void OnTapAnimationFinished()
	{
		GetComponent<exSpriteAnimation>().Play("move");
		isTap = false;
	}

	// Use this for initialization
	void Start ()
	{
		//Определить куда будет лететь
		int direct = UnityEngine.Random.Range(0, 100) < 50 ? -1 : 1;

		if(onlyToLeft == true)
		{
			direct = 1;
		}
		else if(onlyToRight == true)
		{
			direct = -1;
		}
		


		transform.eulerAngles = new Vector3(0, 0, 180.0f);

		//если вправо - отзеркалим
		if(direct > 0)
		{
			transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		}

		
		iTween.MoveBy(gameObject, iTween.Hash("x", (4000f) * direct,
		                                      "time", 10.0f,
		                                      "delay", 0,
		                                      "islocal", true,
		                                      "onupdate", "onUpdate",
		                                      "onupdatetarget", gameObject,
		                                      "easetype", iTween.EaseType.easeInOutQuad
		                                      ));
		
	}

	void onUpdate()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y + (300.0f * Time.deltaTime), transform.position.z);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
