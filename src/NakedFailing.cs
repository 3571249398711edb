/*
 * Drops a duck to the nearest ground point while drifting it sideways, then plays its end
 * animation. Start wraps the object in a container, which carries the drop and drift while the
 * object itself tilts. Entering a fixed x band, or receiving OnBang, replaces it with fog or a
 * bonus; OnDestroy also removes the container.
 */
using UnityEngine;

public class NakedFailing : NakedDuck_Parent 
{

	
	public GameObject fogPrefab;
	public GameObject bang_lostFeatherPrefab;

	private float speedX;
	private float flourY  = -180.0f;
	private bool isFaling = true;
	private Vector3 bangOffset = new Vector3(-327.0f, -58.0f, 0.0f);
	private float failingTime = 0.6f;

	[HideInInspector]
	public GameObject nackedDuckPrefab;
	
	private Vector2 deathZone_1 = new Vector2 (471.0f, 1141.0f);

	private GameObject nakedConteiner;
	
	void  Start () 
	{
		GameObject tempObj = Instantiate(bang_lostFeatherPrefab) as GameObject;
		tempObj.transform.localScale = gameObject.transform.localScale;
		tempObj.transform.position = gameObject.transform.position;

		Transform hit = BonusDuplicator.FindNearestGroundPoint(transform.position,false, false);
		// The landing height is 25 below the nearest ground point, and the container takes that
		// point's z.
		flourY = hit.position.y - 25.0f;
		

		nakedConteiner = new GameObject("nakedConteiner");
		nakedConteiner.transform.position = transform.position;
		// Reparenting keeps the drop tween and the drift on the container while the tilt tween
		// acts on the duck, so the two don't write the same transform.
		transform.parent = nakedConteiner.transform;
		transform.localPosition = new Vector3( 0, 0, 0);
		nakedConteiner.transform.position = new Vector3(transform.position.x, transform.position.y, hit.position.z);

		this.speedX = transform.localScale.x > 0 ? -300 : 300;
		// Tilts to 55 degrees, or -55 when the x scale is negative, over 0.6 / 1.3 ≈ 0.46 s. The
		// drop lasts 0.6 s and adds a third of the container's z to its distance.
		iTween.RotateTo(this.gameObject, iTween.Hash("z",(gameObject.transform.localScale.x > 0) ? 55 : -55, "easetype", iTween.EaseType.easeOutQuint, "time", failingTime / 1.3 ) );
		iTween.MoveBy(this.nakedConteiner, iTween.Hash("y", flourY - nakedConteiner.transform.position.y + nakedConteiner.transform.position.z / 3f , "easetype", iTween.EaseType.easeOutQuad , "time", failingTime ,"oncomplete", "OnFailingComplete",  "oncompletetarget" , this.gameObject ));
	}

	void OnFailingComplete(){
		isFaling = false;
		transform.eulerAngles  = new Vector3 (0.0f, 0.0f, 0.0f);
		GetComponent<exSpriteAnimation>().Play("end");
	}




	void Update () 
	{
		if(isFaling){
			// Drifts at 300 / 0.6 = 500 units per second until OnFailingComplete; inside x
			// 471..1141 it turns to fog.
			float newTwinkX = nakedConteiner.transform.position.x + speedX / failingTime * Time.deltaTime;
			nakedConteiner.transform.position = new Vector3(newTwinkX , nakedConteiner.transform.position.y, nakedConteiner.transform.position.z);
			if(nakedConteiner.transform.position.x > deathZone_1.x && nakedConteiner.transform.position.x < deathZone_1.y){
				GameObject tempObj = Instantiate(fogPrefab) as GameObject; 
				tempObj.transform.position = nakedConteiner.transform.position ;
				tempObj.transform.localScale = gameObject.transform.localScale;

				Destroy(gameObject);
			}
		}
	}

	void OnDestroy () {
		Destroy(nakedConteiner);
	}


	void OnBang(){
		if (!isNeedCreateBonus) {
			GameObject tempObj = Instantiate(fogPrefab) as GameObject; 
			// Fog appears 327 units against the x scale's sign, scaled by it, and 58 below the
			// container.
			tempObj.transform.position = nakedConteiner.transform.position + new Vector3(-327.0f*transform.localScale.x, -58.0f, 0f );
			tempObj.transform.localScale = gameObject.transform.localScale;
			Destroy(gameObject);
		} else {
			BonusCreator ();
			Destroy(gameObject);
		}
	}
}
