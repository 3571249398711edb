/*
 * Sprite that follows the camera, then slides off-screen and destroys itself.
 */
using UnityEngine;

public class mini_beekeeper_med : MonoBehaviour
{
    private GameObject _camera;
    public GameObject medBack;

    void Start()
    {
        _camera = GameObject.FindGameObjectWithTag("MainCamera");
        // After 3 seconds, OnStartHide starts the exit.
        Invoke("OnStartHide", 3);
        gameObject.transform.parent = _camera.transform;
    }

    void OnStartHide()
    {
        // The object moves down by twice Config.HEIGHT over 5 seconds while medBack stretches 3x
        // in y. The object is destroyed when the move ends, 8 seconds after Start.
        iTween.MoveBy(gameObject, iTween.Hash("y", -Config.HEIGHT * 2, "easetype", iTween.EaseType.easeInOutSine, "time", 5, "islocal", true));
        iTween.ScaleBy(medBack, iTween.Hash("y", 3.0f, "easetype", iTween.EaseType.easeInOutSine, "time", 3, "islocal", true));
        Invoke("DestroyMe", 5.0f);
    }

    void DestroyMe()
    {
        Destroy(gameObject);
    }

    void Update()
    {

    }
}
