/*
 * Back button for the level driven by ferma_bonus_level_01. A tap inside its collider or the
 * Escape key plays the button animation once, and OnAnimationEnd then asks that script to exit.
 */
using UnityEngine;

public class exitButtonProcessing : MonoBehaviour {

    private ferma_bonus_level_01 mainScript;
    [HideInInspector]
    public bool bNeedProcessing;
	private bool isExitTap;

	// Use this for initialization
	void Start () {
        mainScript = Camera.main.GetComponent("ferma_bonus_level_01") as ferma_bonus_level_01;

        bNeedProcessing = true;
	}
	
	// Update is called once per frame
	void Update () {

        // Input is ignored while the tutorial is showing or processing is turned off.
        if(!bNeedProcessing || Tutorial.isShowing) return;

        if(Input.GetMouseButtonDown(0)) {
            Vector2 mouseInPixel = Input.mousePosition;
            Vector3 realTap = Camera.main.ScreenToWorldPoint(new Vector3(mouseInPixel.x, mouseInPixel.y, gameObject.GetComponent<Transform>().position.z));

            Rect exitRect = new Rect(gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x/2, gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y / 2, gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y);
            if(exitRect.Contains(realTap)) {
                OnMouseProcessing();
            }
        }

		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnMouseProcessing();
		}
	}

    private void OnMouseProcessing()
    {
		infoSheetProcessing script = FindObjectOfType(typeof(infoSheetProcessing)) as infoSheetProcessing;
		// No exit while an info sheet is open.
		if(script != null && script.gameObject.activeSelf)
			return;

		// Repeat taps or key presses are ignored once the exit has started.
		if(isExitTap)
			return;
		isExitTap = true;
		
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_wellButtonBack);

        // Disables the handle so it cannot be used during the exit.
        GameObject.Find("handle").GetComponent<handleProcessing>().bNeedProcessing = false;

        exSpriteAnimation goExSpriteAnimation = gameObject.GetComponent<exSpriteAnimation>();
        if(goExSpriteAnimation != null) {
            goExSpriteAnimation.PlayDefault();
        }
    }

    private void OnAnimationEnd()
    {
        // Re-enables input and hands the exit to the main script, which Start looked up on the
        // main camera.
        bNeedProcessing = true;
        if(mainScript != null)
            mainScript.Exit();
    }
}
