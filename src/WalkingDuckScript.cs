/*
 * Controls a duck walking along a spline. Taps take lives from it, and it dies when its lives run
 * out or when it is hit while frozen. While the shared freeze flag is set, it pauses its walk
 * animation and the spline movement. Destroying it also destroys its path object and removes it
 * from the duplicator's list of ducks in play.
 */
using UnityEngine;

public class WalkingDuckScript : MonoBehaviour {

	public GameObject path;	
	public static bool isFreezed;

    [HideInInspector]
    public exSpriteAnimation exAnimation;
	public GameObject ice;
	
	public float lifes = 7;

	private float bangYOffset = 50;

	void Start () {        
	    exAnimation = gameObject.GetComponent<exSpriteAnimation>();
	}

	void Update () {
        // Freezing only affects a duck that is playing move; its tap and bang animations keep
        // running.
        if (isFreezed && exAnimation.IsPlaying("move")) {	
			exAnimation.Pause();
			SplineInterpolator.isFreezed = true;
		} else if (!isFreezed && exAnimation.IsPlaying("move")){
			exAnimation.Resume();
			SplineInterpolator.isFreezed = false;
		}
	}

    public void bang (GameObject killPrefab) {
        exAnimation.Play("bang");
        var g = (GameObject)Instantiate(killPrefab);
        g.transform.position = this.gameObject.transform.position+ new Vector3(0, bangYOffset, 0);
        g.transform.localScale = this.gameObject.transform.localScale;
        TopPanel.addScore(TopPanel.scoreForWalking);
        BonusDuplicator.giveBonusForKill(this.gameObject);
    }

    public void tap(float firePower) {
        lifes-=firePower;
		// A frozen duck dies from any hit. Its lives are set to zero so that checkDuckFor skips it
		// from then on.
		if (lifes <= 0 || isFreezed) {
			lifes = 0;
			bang(Gun.deathWKPrefab);
		} else {
			exAnimation.Play("tap");
            if (Config.soundsIsOn) this.audio.Play();
		}		
    } 

    public void OnBangAnimationFinished () {

    }
    
    public void OnTapAnimationFinished () {
       // After a tap, the walk resumes only if the duck is still alive.
       if (lifes > 0) exAnimation.Play("move");
    }
    
    void OnDestroy () {
        Destroy(path);
        WalkingDuplicator._walkDucksInGame.Remove(this.gameObject);
    }

}
