using UnityEngine;

public class mini_curLevel2 : MonoBehaviour {
	
	void Awake()
	{
		Config.currentLevel = Config.SCENE_LEVEL_FERM_MINI_03;
		
		// Gravity is set in scene units, so physics in this scene falls at about 980 units per
		// second squared.
		Physics.gravity=new Vector3(0,-980,0);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
