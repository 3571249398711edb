/*
 * Opens and closes the in-game description and level-complete popups, each instantiated from a
 * prefab, parented to the main camera and kept to at most one copy by its field. OpenLevelComplete
 * first ends the game on the scene's Main object for a few named bonus scenes and saves duplicated
 * bonuses when a roller exists. It then shows a localized result text and only two seconds later
 * creates the complete popup. Closing clears the field so the popup can be opened again.
 */
using UnityEngine;

public class PopupsInGame : MonoBehaviour {

    public GameObject levelCompletePrefab;
    private LevelComplite levelComplete;
    public exSpriteFont centerText;

    public GameObject levelDesctiptionPrefab;
    private LevelDescription levelDesctiption;

	// Use this for initialization
	void Start () {
        centerText.gameObject.SetActive(false);
	}

    public void OpenLevelDesctiption()
    {
        if (levelDesctiption != null)
            return;

        GameObject newObj = Instantiate(levelDesctiptionPrefab as GameObject) as GameObject;
        levelDesctiption = newObj.GetComponent<LevelDescription>();

        // Placed 35 units ahead along the camera's local z, so the popup moves with the view.
        levelDesctiption.transform.parent = Camera.main.transform;
        levelDesctiption.transform.localPosition = new Vector3(0, 0, 35);
    }

    public void CloseLevelDesctiption()
    {
        // This destroys the popup's GameObject and clears the field.
        if (levelDesctiption != null) Destroy(levelDesctiption.gameObject);
        levelDesctiption = null;
    }

    /// <summary>
    /// isLose defaults to true. LevelComplite.TimeIsOut is set here, before the popup exists, so
    /// the popup that AddCompletePopup creates can read it.
    /// </summary>
    public void OpenLevelComplete(bool isLose = true)
    {
        if (Application.loadedLevelName == "winter_bonus-level-05")
        {
            GameObject.Find("Main").GetComponent<winterBL05_main>().SetGameOver();
        }
        else if (Application.loadedLevelName == "winter_bonus-level-10")
        {
            GameObject.Find("Main").GetComponent<winterBL05_main>().SetGameOver();
            GameObject.Find("Main").GetComponent<winterBL10_angreeCreator>().SetGameOver();
        }
        else if (Application.loadedLevelName == "space-bonus-level-10")
        {
            GameObject.Find("Main").GetComponent<spaceBL10_main>().SetGameOver();
        }
        else if (Application.loadedLevelName == "space-bonus-level-15")
        {
            GameObject.Find("Main").GetComponent<winterBL05_main>().SetGameOver();
        }

        if (BonusDuplicator._slotsRoller != null) BonusDuplicator._slotsRoller.SaveBonuses();

        if (isLose)
        {
            centerText.text = Localization.GetText("LEVEL_DONE_FAIL");
            LevelComplite.TimeIsOut = true;
        }
        else
        {
            centerText.text = Localization.GetText("LEVEL_DONE_SUCSSES");
            LevelComplite.TimeIsOut = false;
        }
        centerText.gameObject.SetActive(true);
        centerText.animation.Play();
        // Invoke looks the method up by its name, so renaming AddCompletePopup silently stops the
        // popup from appearing.
        Invoke("AddCompletePopup", 2f);
    }

    private void AddCompletePopup()
    {
        if (levelComplete != null)
            return;

        GameObject newObj = Instantiate(levelCompletePrefab as GameObject) as GameObject;
        levelComplete = newObj.GetComponent<LevelComplite>();

        levelComplete.transform.parent = Camera.main.transform;
        levelComplete.transform.localPosition = new Vector3(0,-60, 30);
    }

    public void CloseLevelComplete()
    {
        if (levelComplete != null) Destroy(levelComplete.gameObject);
        levelComplete = null;
    }
}
