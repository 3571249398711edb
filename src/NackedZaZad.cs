/*
 * Slides the object sideways while it falls and replaces it with a fog object once it enters a
 * fixed zone.
 */
using UnityEngine;

public class NackedZaZad : MonoBehaviour {
	
	public GameObject featherPrefab;
	public GameObject fogPrefab;
	public ParticleSystem particle;
	
	private float flourY;
	private float speedX;
	private bool isFaling = false;
	
	
	private Vector2 deathZone_1 = new Vector2 (571.0f, 1041.0f);
	private Vector2 deathZoneY_1 = new Vector2 (145.0f, -96);
	private float failingTime = 0.6f;


	void Start () {
		Init ();
	}

	private void Init() {
		
		// Moves against its facing: a positive x scale gives -420. The particle start size grows
		// with the absolute scale.
		speedX = transform.localScale.x > 0 ? -420 : 420;
		particle.startSize *= Mathf.Abs(transform.localScale.x);
		isFaling = true;
	}
	
	private void OnFailingComplete(){
		isFaling = false;
		transform.eulerAngles  = new Vector3 (0.0f, 0.0f, 0.0f);
		GetComponent<exSpriteAnimation>().Play("end");
	}
	
	void Update () 
	{
		if(isFaling){
			// Speed is divided by failingTime and scaled by size: 420 / 0.6 = 700 units per second
			// at scale 1.
			float newTwinkX = transform.position.x + speedX / failingTime * Time.deltaTime * Mathf.Abs(transform.localScale.x);
			
			
			transform.position = new Vector3(newTwinkX , transform.position.y, transform.position.z);
			
			// The zone is x in (571, 1041) and y in (-96, 145); deathZoneY_1 holds the upper y
			// bound first.
			if(transform.position.x > deathZone_1.x && transform.position.x < deathZone_1.y
			   &&
			   transform.position.y < deathZoneY_1.x && transform.position.y > deathZoneY_1.y
			){
				
				GameObject tempObj = Instantiate(fogPrefab) as GameObject; 
				tempObj.transform.position = transform.position ;
				tempObj.transform.localScale = gameObject.transform.localScale;
				Destroy(gameObject);
			}
		}
	}
	




	/// <summary>
	/// Spawns fog at the same place and scale but leaves this object alive.
	/// </summary>
	void OnBang(){

		GameObject tempObj = Instantiate(fogPrefab) as GameObject; 
		tempObj.transform.position = transform.position;
		tempObj.transform.localScale = gameObject.transform.localScale;

	}
}
