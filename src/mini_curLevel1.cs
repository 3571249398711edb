using UnityEngine;

public class mini_curLevel1 : MonoBehaviour
{

	void Awake()
	{
		Config.currentLevel = Config.SCENE_LEVEL_FERM_MINI_01;
		// Gravity is scaled up by a factor of 100 from Unity's default 9.8, to match world units
		// measured in pixels.
		Physics.gravity = new Vector3(0.0f, -980.0f, 0.0f);
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}
}
