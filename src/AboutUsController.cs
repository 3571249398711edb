/*
 * Scrolls its object upward every frame and lets the user drag it vertically while it is touched.
 * Start parks the object at y = -Screen.height / 2. Update then either follows the pointer's
 * vertical movement or, when released, moves up by speedUp per frame and respawns a copy once y
 * reaches 1850. touchDown and touchUp, overrides from touchableItem, switch between the two modes
 * and reset the drag anchor.
 */
using UnityEngine;

public class AboutUsController : touchableItem {
    private bool isTouched = false;
    public float speedUp = 10f;
    /// <summary>
    /// Last pointer position seen during a drag. Vector3.zero means none has been recorded yet, so
    /// the first drag frame only records a position and does not move the object.
    /// </summary>
    Vector3 touchStartPosition = Vector3.zero;

    private void Start () {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, -Screen.height / 2,
                                                    gameObject.transform.position.z);
	}

	protected override void Update () {
        base.Update();

        if (isTouched) {
            if (SystemInfo.deviceType == DeviceType.Desktop) {
                if (touchStartPosition == Vector3.zero) {
                    touchStartPosition = Input.mousePosition;
                } else {
                    // Moves by the pointer's vertical change since the previous frame: if the
                    // pointer goes from y 300 to 340, the object rises 40, and the anchor then
                    // advances to 340.
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x,
                                                                gameObject.transform.position.y +
                                                                (Input.mousePosition.y - touchStartPosition.y),
                                                                gameObject.transform.position.z);
                    touchStartPosition = Input.mousePosition;
                }
            } else {
                foreach (Touch t in Input.touches) {
                    if (t.phase == TouchPhase.Moved) {
                        if (touchStartPosition == Vector3.zero) {
                            touchStartPosition = t.position;
                            // Returns out of Update, so this frame applies no movement and any
                            // remaining touches are not examined.
                            return;
                        } else {
                            gameObject.transform.position = new Vector3(gameObject.transform.position.x,
                                                                        gameObject.transform.position.y +
                                                                        (t.position.y - touchStartPosition.y),
                                                                        gameObject.transform.position.z);
                            touchStartPosition = t.position;
                        }
                    }
                }
            }
        } else {
            // This is a per-frame step that is not scaled by Time.deltaTime, so the scroll speed
            // follows the frame rate.
            gameObject.transform.position += Vector3.up * speedUp;

            if (gameObject.transform.position.y >= 1850) {
                // The copy's own Start puts it back at -Screen.height / 2, so the scroll restarts
                // from below while this instance is removed.
                Instantiate(gameObject);
                Destroy(gameObject);
            }
        }
    }

    protected override void touchDown() {
        isTouched = true;
        // Clears the anchor so a new drag starts from where the pointer is now, not from where the
        // last drag ended.
        touchStartPosition = Vector3.zero;
    }

    protected override void touchUp() {
        isTouched = false;
    }
}
