using UnityEngine;

public class FermaInit : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // Marks the farm scene as the current level before other scripts read it in Start.
        Config.currentLevel = Config.SCENE_LEVEL_FERM;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
