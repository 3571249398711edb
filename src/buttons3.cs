/*
 * touchableItem button that swells to 110% of its scale on press and springs back on release,
 * passing itself to the assigned down and up callbacks. The up callback runs from the iTween
 * completion message, so it fires springTime after release, and isTouchDown blocks repeated
 * presses until then.
 */
using UnityEngine;

public class buttons3 : touchableItem {

    public delegate void ClickHandler(buttons3 self = null);

    public ClickHandler doDownAction,
        doUpAction;
    public bool dontPlaySoundEffect = false;


    Vector3 origScale;
    bool isTouchDown;

    public float springTime = 0.2f;

    protected override void touchUp() {
        base.touchUp();

        if (!dontPlaySoundEffect) {
            bgMusicController.instance.PlayEffect(AudioEffect_.effect_buttonPress);
        }
        // origScale stays zero until a press records it. With zero, no tween runs, so neither
        // ScaleAnimationCompleted nor doUpAction runs either.
        if (origScale != Vector3.zero) {
            iTween.ScaleTo(gameObject, iTween.Hash("scale", origScale,
                                                    "time", springTime,
                                                    "oncompletetarget", gameObject,
                                                    "oncomplete", "ScaleAnimationCompleted"));
        }
    }

    /// <summary>
    /// iTween calls this through the oncomplete message when the scale-back tween finishes.
    /// </summary>
    void ScaleAnimationCompleted() {
        isTouchDown = false;
        if (doUpAction != null) {
            doUpAction(this); }
    }

    protected override void touchDown() {
        if (isTouchDown) {return;}
        base.touchDown();
        // Read before the enlarge tween so the release returns to the pre-press scale, for example
        // 1 → 1.1 → 1.
        origScale = transform.localScale;
        if (origScale != Vector3.zero) {
            iTween.ScaleTo(gameObject, origScale * 1.1f, springTime);
        }
        if (doDownAction != null) {
            doDownAction(this); }
        isTouchDown = true;
    }

    protected override void touchOutsideWithoutRelease() {
        base.touchOutsideWithoutRelease();
        if (origScale != Vector3.zero) {
            iTween.ScaleTo(gameObject, origScale, springTime);
            // Also runs touchUp, so dragging off the button still plays the sound and fires
            // doUpAction after the tween.
            touchUp();
        }
    }

    protected virtual void OnDestroy() {
        // Drops the references to the assigned handlers.
        doDownAction = null;
        doUpAction = null;
    }
}
