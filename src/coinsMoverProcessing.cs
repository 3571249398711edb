/*
 * Shows the coin-flow animation and plays its sound. When CoinsAnimationEnded runs, it hides the
 * coins and notifies the camera's ferma_bonus_level_01 script, but only if Start found that
 * script.
 */
using UnityEngine;

public class coinsMoverProcessing : MonoBehaviour {
    private ferma_bonus_level_01 mainScript;

	// Use this for initialization
	void Start () {
        mainScript = Camera.main.GetComponent("ferma_bonus_level_01") as ferma_bonus_level_01;
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void CoinsAnimationEnded()
    {
        if(mainScript != null)
        {
            gameObject.renderer.enabled = false;
            mainScript.CoinsAnimationEnded();
        }
    }

    public void startCoinsMOvement()
    {
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_wellCoinsFlow);
        
       gameObject.renderer.renderer.enabled = true;
        
        gameObject.GetComponent<exSpriteAnimation>().Play("coins_anim");
    }
}
