/*
 * Shows a short upper-cased status message that scales in from 0.1 to 0.5 over 0.3 seconds and,
 * unless autoHide is false, scales back down two seconds later before its text is cleared.
 */
using UnityEngine;

public class StatusBar : MonoBehaviour {

    public exSpriteFont statusBarText;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void hideText()
    {
        iTween.ScaleTo(statusBarText.gameObject, new Vector3(0.1f, 0.1f, 0.1f), 0.3f);

        Invoke("Hide", 0.1f);
    }

    void Hide()
    {
        statusBarText.text = string.Empty;
    }

    public void showText(string text, bool autoHide = true)
    {
        statusBarText.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

        iTween.ScaleTo(statusBarText.gameObject, new Vector3(0.5f, 0.5f, 0.5f), 0.3f);

        statusBarText.text = string.Empty;         
        statusBarText.text = text.ToUpper();

        // Cancels every pending Invoke on this component, so an earlier hide never cuts a new
        // message short.
        CancelInvoke();
        if (autoHide)
            Invoke("hideText", 2);
    }
}
