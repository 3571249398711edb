/*
 * Exit button that goes straight back to the main menu: a tap inside its collider fades in the
 * black plane, shows the loading text, and loads main_menu shortly after.
 */
using UnityEngine;

public class exitButtonProcessing2 : MonoBehaviour {

    private ferma_bonus_level_01 mainScript;

    public GameObject blackPlane;
    public GameObject loading;

	// Use this for initialization
	void Start () {

    }

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mouseInPixel = Input.mousePosition;
            if (gameObject != null)
            {
                Vector3 realTap = Camera.main.ScreenToWorldPoint(new Vector3(mouseInPixel.x, mouseInPixel.y, gameObject.GetComponent<Transform>().position.z));

                // The hit rectangle matches the collider's size, centred on the button position,
                // in world units.
                Rect exitRect = new Rect(gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x / 2, gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y / 2, gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y);
                if (exitRect.Contains(realTap))
                {
                    OnMouseProcessing();
                }
            }
        }
	}

    public void Exit()
    {
        if (blackPlane != null)
        {
            blackPlane.SetActive(true);
            blackPlane.animation.Play();
        }

        if (loading != null)
        {
            loading.SetActive(true);
        }

        // Loads after 0.51 seconds so the fade can play first.
        Invoke("gotoNextLevel", 0.51f);
    }

    private void gotoNextLevel()
    {
        Application.LoadLevel("main_menu");
    }



    private void OnMouseProcessing()
    {
        Exit();
    }
}
