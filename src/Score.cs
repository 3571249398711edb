/*
 * Shows the current level's stored high score, splitting levelNumber into world and in-world level
 * (45 → world 2, level 5).
 */
using UnityEngine;

public class Score : MonoBehaviour {
	
	
	void Awake () {	
		
		int worldID = LevelDescription.levelNumber / 20;
		int levelNomber = LevelDescription.levelNumber - 20 * worldID;
		GetComponent<exSpriteFont>().text = "" + Config.getLevelHightScore(levelNomber, worldID);
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
