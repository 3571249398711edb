/*
 * Mouse-driven button that polls the left mouse button every frame and raycasts from the main
 * camera. It invokes doDownAction on press or doUpAction on release when the nearest hit collider
 * is this object's own transform.
 */
using UnityEngine;

public class buttons2 : MonoBehaviour {

    public delegate void ClickHandler();
    public ClickHandler doDownAction,
                        doUpAction;

	void Start () {
	
	}

	public virtual	void Update () {

        #region click processing
        if (Input.GetMouseButtonDown(0)) {
            //checking mouse
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // Physics.Raycast reports the nearest collider, so another collider in front blocks
            // the press. The object needs a 3D collider, and Camera.main must exist.
            if (Physics.Raycast(ray, out hit)) {
				//вычисленный обьект является текущим обьетом на котором призошло событие??
                if (hit.transform != transform) {
                    // A hit on another object returns from Update, which also skips the release
                    // check for this frame.
                    return;
                }
                if (doDownAction != null) {
                    doDownAction();
                }
            }
        }

        // Checked independently of the press, so a release over the button fires doUpAction even
        // if the press began elsewhere.
        if (Input.GetMouseButtonUp(0)) {
            //checking mouse
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit)) {
                if (hit.transform != transform) {
                    return;
                }
                if (doUpAction != null) {
                    doUpAction();
                }

            }
        }
        #endregion
    }
}
