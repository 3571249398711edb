/*
 * Cycles the bet multiplier button through 1, 2, 5 and 10 on each click and shows the matching
 * sprite on the "rate" object. Each new value is copied into ferma_bonus_level_01.iRate on the
 * main camera, when that script is found.
 */
using UnityEngine;

//
//  Данный скрипт управляет кнопками ставок
//
public class rateProcessing : MonoBehaviour 
{
	const float scaleFactor = 1.1f;

	public int iInitialRate;

    int iRate;

    /// <summary>
    /// This is static and shared by all buttons; Start sets it back to true. While it is false,
    /// clicks are ignored.
    /// </summary>
    public static bool canProcess = true;

	ferma_bonus_level_01 mainScript;

	// Use this for initialization
	void Start () 
    {
		mainScript = (Camera.main.GetComponent("ferma_bonus_level_01") as ferma_bonus_level_01);

        iRate = iInitialRate;

        if (mainScript != null)
        {
            mainScript.iRate = iRate;
        }

        canProcess = true;
	}

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 v2TouchPos = (Vector2)Input.mousePosition;
            Vector3 v3TouchPos = Camera.main.ScreenToWorldPoint(new Vector3(v2TouchPos.x, v2TouchPos.y, this.gameObject.transform.position.z));

            // The click box is the BoxCollider size centred on the button's world position.
            Rect rect = new Rect(   this.gameObject.transform.position.x - this.gameObject.GetComponent<BoxCollider>().size.x / 2,
                                    this.gameObject.transform.position.y - this.gameObject.GetComponent<BoxCollider>().size.y / 2,
                                    this.gameObject.GetComponent<BoxCollider>().size.x,
                                    this.gameObject.GetComponent<BoxCollider>().size.y
                                );

            if (rect.Contains(v3TouchPos))
            {
                OnMouseProcessing();
            }
        }
    }

    void OnMouseProcessing() 
    {
        infoSheetProcessing infoSheetProcessingScript = (infoSheetProcessing)FindObjectOfType(typeof (infoSheetProcessing));
        // Clicks do nothing while an info sheet is open.
        if (infoSheetProcessingScript != null && infoSheetProcessingScript.gameObject.activeSelf)
        {
            return;
        }

        if (!canProcess)
        {
            return;
        }


        // 0 counts as 1, so the cycle runs 1 → 2 → 5 → 10 → 1. Any other value is left unchanged,
        // but its sprite is still looked up.
        if (iRate == 1 || iRate == 0)
        {
            iRate = 2;
        }
        else if (iRate == 2)
        {
            iRate = 5;
        }
        else if (iRate == 5)
        {
            iRate = 10;
        }
        else if (iRate == 10)
        {
            iRate = 1;
        }

        // The sprite name is built from the rate. For example, rate 5 selects
        // BonusLevelWell_x5_Button.
        string sprName= string.Format("BonusLevelWell_x{0}_Button", iRate);

        exSprite spScript = GameObject.Find("rate").GetComponent<exSprite>();
        spScript.SetSprite(spScript.atlas, spScript.atlas.GetIndexByName(sprName), false);

        if (mainScript != null)
        {
            mainScript.iRate = iRate;
        }
    }

    /// <summary>
    /// Sets one of the four allowed rates and shows its sprite. It does not copy the rate to
    /// mainScript.
    /// </summary>
    public bool setRate(int newRate)
    {
        if (newRate != 1 && newRate != 2 && newRate != 5 && newRate != 10)
        {
            // такую ставку не поставишь.
            return false;
        }

        iRate = newRate;

        string sprName = string.Format("BonusLevelWell_x{0}_Button", iRate);

        exSprite spScript = GameObject.Find("rate").GetComponent<exSprite>();
        if (spScript != null)
        {
            spScript.SetSprite(spScript.atlas, spScript.atlas.GetIndexByName(sprName), false);
        }

        return true;
    }

    void OnMouseDown()
    {

    }

    void OnMouseUp()
    {

    }
}
