using UnityEngine;

public class InitLevelName : MonoBehaviour {
    public string levelName;

	// Use this for initialization
	void Awake () {
        // Textures are swapped before the level name check, so they change even when the name is
        // unset.
        SpriteTexturesController.ChangeAllTexturesInScene();
        if (this.levelName == string.Empty) {
            Config.Log("You need set level name in InitLevelName");
            return;
        }
        Config.currentLevel = this.levelName;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
