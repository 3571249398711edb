/*
 * Drives a falling sprite. OnStartFalling or OnStartFallingWithFireForce starts the fall, and each
 * tweens the sprite down to the ground point found in Start, where a feather effect is also
 * spawned. When the tween ends, OnStartComplete either turns the sprite into fog at once if
 * isNeedCreateBonus is false, or marks it complete so Update can later remove it off screen.
 * Update also drifts it left when needAddFireForce is set. During a plain fall, it swaps the
 * sprite for fog inside the death rectangle.
 */
using UnityEngine;

public class FallingDuck_1 : NakedDuck_Parent
{
    public GameObject fogPrefab;
    public GameObject lastFeatherPrefab;
    public bool needAddFireForce;
    public string[] endAnimations1;

    private float flourY = -180;
    
    private float lastTime, totalTime;
    
    private Vector2 deathZone_1 = new Vector2(471, 1141);
    private Vector2 deathZoneY_1 = new Vector2(145, -96);
	
	private bool isComplete;
	private Transform camTr;
	
	private bool isFaling;

    private void Start()
    {
		camTr = Camera.main.transform;
        GameObject ferma = Instantiate(lastFeatherPrefab) as GameObject;
        ferma.transform.position = transform.position;
        ferma.transform.localScale = transform.localScale;

        flourY = BonusDuplicator.FindNearestGroundPoint(transform.position, false, false).position.y;
    }
    

    private void OnStartFalling()
    {
		isFaling = true;
        iTween.MoveBy(gameObject, iTween.Hash(
              "y", flourY - transform.position.y + transform.position.z / 3,
              "easetype", iTween.EaseType.easeInCubic,
              "time", 0.45f,
              "oncomplete", "OnStartComplete",
              "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Unlike OnStartFalling, this does not set isFaling, so the death-rectangle check in Update
    /// stays off for this fall.
    /// </summary>
    private void OnStartFallingWithFireForce()
    {
        iTween.MoveBy(gameObject, iTween.Hash(
              "y", flourY - transform.position.y + transform.position.z / 3,
              "easetype", iTween.EaseType.easeInBack,
              "time", 0.6f,
              "oncomplete", "OnStartComplete",
              "oncompletetarget", gameObject));
    }

    private void MoveByX() 
	{
		print (transform.position.x);
    }

    private void OnStartComplete() 
	{
        // With no bonus to create, the sprite ends here as fog. Otherwise it stays, and the
        // off-screen check in Update takes over.
        if (!isNeedCreateBonus)
        {
            iTween.Stop(gameObject);
            GameObject ferma = Instantiate(fogPrefab) as GameObject;
            ferma.transform.position = transform.position;
            ferma.transform.localScale = transform.localScale;

            Destroy(gameObject);
            return;
        }
		
		isComplete = true;	
    }

    /// <summary>
    /// Runs BonusCreator and then destroys the sprite, whatever its fall state.
    /// </summary>
    private void OnBang()
    {
        BonusCreator();
        Destroy(gameObject);
    }
    
    
    
    private void Update()
    {
		if(isComplete) {
			
			lastTime += Time.deltaTime;
            totalTime += Time.deltaTime;
			
			// Once complete, checks run every 0.05 seconds. Removal needs more than 5 seconds
			// elapsed and a position over 100 units below or beside the camera view.
			if(lastTime < 0.05f) return;
			lastTime = 0;
			
            if (totalTime > 5)
            {
                if (transform.position.y < camTr.position.y - Config.HEIGHT / 2 - 100 ||
                    Mathf.Abs(transform.position.x - camTr.position.x) > GameFerma.cameraWight3d / 2 + 100)
                {
                     Destroy (gameObject);
                }
            }
		}
        else if (needAddFireForce)
        {
            // Both branches are negative, so the drift is always toward smaller x, at 500 or 300
            // units per second times |scale.x|.
            float newPosX = transform.position.x + (transform.localScale.x > 0 ? -500 : -300) * Time.deltaTime *
                Mathf.Abs(transform.localScale.x);

            transform.position = new Vector3(newPosX, transform.position.y,
                transform.position.z);
        }
		
		if(isFaling) {
	        if (transform.position.x > deathZone_1.x)
	        {
	            if (transform.position.x < deathZone_1.y)
	            {
	                if (transform.position.y < deathZoneY_1.x)
	                {
	                    if (transform.position.y > deathZoneY_1.y)
	                    {
	                        GameObject ferma = Instantiate(fogPrefab) as GameObject;
	                        ferma.transform.position = transform.position;
	                        ferma.transform.localScale = transform.localScale;
	
	                        Destroy(gameObject);
	                    }
	                }
	            }
	        }
		}
    }
}
