/*
 * Records the current level in Config on Awake.
 */
using UnityEngine;

public class mini_curLevel : MonoBehaviour
{
	void Awake()
	{
		Config.currentLevel = Config.SCENE_LEVEL_FERM_MINI_02;
	}

	void Start()
	{
	}

	void Update()
	{
	}
}
