/*
 * Base for settings submenus. Start pops the buttons array in with a staggered iTween scale
 * animation, and DoDestroy shrinks the buttons out the same way before destroying the object after
 * a delay.
 */
using UnityEngine;


public class SettingsNextLevelMenu : MonoBehaviour {
    public GameObject[] buttons;


    protected virtual void Start() {
        ShowButtons();
    }

    public virtual void DoDestroy(float delay = 1.0f) {
        HideButtons();
        // With the default 1 s delay, up to five buttons finish shrinking before the object is
        // removed, since button i ends at 0.6 + i * 0.1 s.
        Destroy(gameObject, delay);
    }

    protected void ShowButtons() {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingsMenuShow);
        // Button i starts (i + 1) * 0.1 s in and grows over 0.5 s from zero to its current scale.
        // With three buttons they start at 0.1, 0.2 and 0.3 s, and the last ends at 0.8 s.
        for (int i = 0; i < buttons.Length; i++) {
            iTween.ScaleFrom(buttons[i], iTween.Hash(
                "time", .5f,
                "delay", (i + 1) * .1f,
                "islocal", true,
                "x", 0f,
                "y", 0f,
                "EaseType", "easeOutBack"
                )
            );
        }
    }

    protected void HideButtons() {
        for (int i = 0; i < buttons.Length; i++) {
            iTween.ScaleTo(buttons[i], iTween.Hash(
                "time", .5f,
                "delay", (i + 1) * .1f,
                "islocal", true,
                "x", 0f,
                "y", 0f,
                "EaseType", "easeInBack"
                )
            );
        }
    }
}
