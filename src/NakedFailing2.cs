/*
 * Animates a plucked duck falling to the ground. On Start it spawns a feather burst and puts
 * itself under a new container. It then tilts, drops the container to just below the nearest
 * ground point and slides it sideways, away from the way it faces. After failingTime the sprite
 * levels out and plays its end animation. Crossing a fixed horizontal band while falling, or
 * receiving an OnBang message, replaces the duck with fog and destroys it; destroying it also
 * removes the container.
 */
using UnityEngine;

public class NakedFailing2 : MonoBehaviour {

	public GameObject fogPrefab;
	public GameObject bang_lostFeatherPrefab;
	
	private float flourY  = -180f;
	
	private float speedX;
	private GameObject nakedConteiner;
	private bool isFaling = true;
	
	[HideInInspector]public
	GameObject nackedDuckPrefab;
	
	//private
	private Vector3 bangOffset =  new Vector3(-327,-58,0);
	
	private float failingTime = 0.6f;
	
	/// <summary>
	/// Holds an x range: a falling container whose x lies strictly between 471 and 1141 turns into
	/// fog.
	/// </summary>
	private Vector2 deathZone_1 = new Vector2(471f, 1141f);

	void Start () {
        var inst = Instantiate(bang_lostFeatherPrefab) as GameObject;
        inst.transform.localScale = this.gameObject.transform.localScale;
        inst.transform.position = this.gameObject.transform.position;

	    // Rests a little below the nearest ground point, 25 units lower.
	    var groundPoint = BonusDuplicator.FindNearestGroundPoint(transform.position, false);
	    flourY = groundPoint.position.y - 25;

        nakedConteiner = new GameObject("nakedConteiner");
        nakedConteiner.transform.position = this.transform.position;
        // The horizontal drift and the iTween drop move the parent container, while the tilt
        // rotates the sprite itself.
        this.transform.parent = nakedConteiner.transform;
        this.transform.localPosition = new Vector3(0, 0, 0);
        nakedConteiner.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 300f);

        // Drifts left when facing right (positive x scale) and right otherwise, covering 300 units
        // over failingTime.
        speedX = (transform.localScale.x > 0) ? -300:300;
        iTween.RotateTo(this.gameObject, iTween.Hash("z", this.gameObject.transform.localScale.x > 0 ? 55:-55, "easetype", iTween.EaseType.linear, "time", failingTime/1.3));
        // The container falls to flourY; OnStartComplete is sent to this sprite and must exist on
        // it, or iTween reports a missing message.
        iTween.MoveTo (nakedConteiner, iTween.Hash("y", flourY, "easetype", iTween.EaseType.easeInCubic,"time", failingTime, "oncomplete", "OnStartComplete", "oncompletetarget", this.gameObject));

        Invoke("OnFailingComplete", failingTime);
	}

	private void OnFailingComplete () {
        isFaling = false;
        transform.eulerAngles = new Vector3(0, 0, 0);        
        this.GetComponent<exSpriteAnimation>().Play("end");
    }
	
	void Update () {
        if (!isFaling) return;
        // speedX/failingTime per second: 300 / 0.6 = 500 units per second.
        var newX = nakedConteiner.transform.position.x + speedX/failingTime * Time.deltaTime;
        nakedConteiner.transform.position = new Vector3(newX, nakedConteiner.transform.position.y, nakedConteiner.transform.position.z);
        
        if (nakedConteiner.transform.position.x > deathZone_1.x) {
            if (nakedConteiner.transform.position.x < deathZone_1.y) {
                var g = Instantiate(fogPrefab) as GameObject;
                g.transform.position = nakedConteiner.transform.position; 
                g.transform.localScale = this.gameObject.transform.localScale;   
                Destroy(this.gameObject);
            }
        }
	}
	
	private void OnDestroy () {
        Destroy(nakedConteiner);
    }
    
    private void OnBang () {
        var g = Instantiate(fogPrefab) as GameObject;
        // The fog's x offset is mirrored by the sprite's x scale, so it lands on the side the duck
        // faces.
        g.transform.position = nakedConteiner.transform.position+new Vector3(bangOffset.x*transform.localScale.x, bangOffset.y,0); 
        g.transform.localScale = this.gameObject.transform.localScale;        
        Destroy(this.gameObject);
    }
}
