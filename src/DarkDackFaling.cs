/*
 * Drops a sprite to the ground with a spin. It wraps itself in a new empty parent, spawns a
 * feather effect, and tweens the parent down to the nearest ground point. Update slides the parent
 * sideways and spins the sprite. When the tween ends, OnFailingComplete stops the fall and plays
 * the end animation, and Update later removes the object once it has left the camera view.
 * Entering the death rectangle mid-fall swaps the sprite for fog. Destroying the sprite also
 * destroys its parent.
 */
using UnityEngine;

public class DarkDackFaling : MonoBehaviour 
{
    public GameObject fogPrefab;
    public GameObject lastFeatherPrefab;
    public bool needAddFireForce;
	public string[] endAnimations;
	private float speedX;

    private float flourY = -180;
    private float failingTime = 0.5f;
	private float lastTime, totalTime;

	public GameObject particles;
	
    private Vector2 deathZone_1 = new Vector2(471, 1141);
    private Vector2 deathZoneY_1 = new Vector2(145, -96);
	
	private bool isComplete;
	private Transform camTr;
	
	private Transform container;
	
	private bool isFaling;
	private void Start()
	{
		// The parent lets the tween move y while Update moves the parent's x and rotates the
		// child.
		container = new GameObject().transform;
		container.transform.position = transform.position;
		transform.parent = container;
		
		camTr = Camera.main.transform;
		
		GameObject ferma = Instantiate(lastFeatherPrefab) as GameObject;
        ferma.transform.position = container.position;
        ferma.transform.localScale = transform.localScale;

        flourY = BonusDuplicator.FindNearestGroundPoint(transform.position, false, false).position.y;
		// The drift direction is opposite the sign of the horizontal scale: a positive scale
		// drifts left.
		speedX = transform.localScale.x > 0 ? -220 : 220;
		
		
		// The target y is flourY plus z/3. For example, y 100, z 30 and flourY -180 give a move of
		// -270, ending at -170.
		iTween.MoveBy(container.gameObject, iTween.Hash(
              "y", flourY - container.position.y + container.position.z / 3,
              "easetype", iTween.EaseType.easeInCubic,
              "time", failingTime,
              "oncomplete", "OnFailingComplete",
              "oncompletetarget", gameObject));	
		isFaling = true;
	}

    private void OnFailingComplete()
    {
        isFaling = false;
        transform.eulerAngles = new Vector3(0, 0, 0);

        GetComponent<exSpriteAnimation>().Play("end");
    }

	private void Update() {
		
		if (!isFaling) {
			
			particles.particleSystem.Stop();
			
			lastTime += Time.deltaTime;
            totalTime += Time.deltaTime;
			
			// After landing, the off-screen check runs only every half second, and removal also
			// needs more than 5 seconds in total.
			if(lastTime < 0.5f) return;
			
			lastTime = 0;
			
            if (totalTime > 5)
            {
                if (transform.position.y < camTr.position.y - Config.HEIGHT / 2 - 100 ||
                    Mathf.Abs(transform.position.x - camTr.position.x) > GameFerma.cameraWight3d / 2 + 100)
                {
                     Destroy (gameObject);
                }
            }
			return;
		}
		
		// Speed is speedX/failingTime times |scale.x|. With scale 2 that is -220/0.5*2, which is
		// -880 units per second.
		float newPosX = container.position.x + speedX / failingTime * Time.deltaTime *
            Mathf.Abs(transform.localScale.x);


		container.position = new Vector3(newPosX, container.position.y,
            container.position.z);
        // The spin is 180/0.5, which is 360 degrees per second, so the sprite makes one full turn
        // over the fall.
        gameObject.transform.Rotate(new Vector3(0, 0, 1), 180 / failingTime * Time.deltaTime * (transform.localScale.x > 0 ? 1 : -1));

        if (transform.position.x > deathZone_1.x)
        {
            if (transform.position.x < deathZone_1.y)
            {
                if (transform.position.y < deathZoneY_1.x)
                {
                    if (transform.position.y > deathZoneY_1.y)
                    {
                        GameObject ferma = Instantiate(fogPrefab) as GameObject;
                        ferma.transform.position = container.position;
						ferma.transform.localScale = gameObject.transform.localScale;
                        Destroy(gameObject);
                    }
                }
            }
        }
	}

    private void OnBang()
    {
        PrefabPath prefab = GetComponent<PrefabPath>();
        if(prefab!=null) {
			
            Debug.LogWarning("!!! chenk here");
            BonusDuplicator.giveBonusNackedDuck(transform.position, gameObject.transform.localScale.x, gameObject);
            Destroy(gameObject);

        } else {
			GameObject ferma = Instantiate(fogPrefab) as GameObject;
	        ferma.transform.position = transform.position;
			ferma.transform.localScale = transform.localScale;
		}
    }

	void OnDestroy() {
		Destroy(container.gameObject);
	}
}
