/*
 * Handles the leave and restart actions of a bonus level. Each public handler starts the
 * "GUIFadeIn" animation on the black layer and uses Invoke to run a private method after a delay.
 * That method sets BundleStreemLoader.doNotUnloadResources and loads a scene; the main-menu and
 * completion paths first store the target name in SceneLoader.sceneNameToLoad and then load the
 * SceneLoader scene.
 */
using UnityEngine;

public class bonusLevel_pauseComplete : MonoBehaviour 
{
	public	GameObject	_blackLayerGO;
	
	public void OnGameComplete()
	{
		
	}
	public void OnMainMenu()
	{
		// When no black layer is assigned, the fade is skipped but the scene change is still
		// scheduled.
		if(_blackLayerGO != null)
		{
			_blackLayerGO.animation.Play("GUIFadeIn");
		}
		Invoke("MainMenu", 0.2f);
	}
	public void OnRestartLevel()
	{
		_blackLayerGO.animation.Play("GUIFadeIn");
		Invoke("RestartLevel", MenuAll_cameraScript.BLACK_LAYER_TIME);
	}
	void RestartLevel()
	{
		BundleStreemLoader.doNotUnloadResources = true;
		Config.LoadLevel(LevelDescription.levelNumber);
	}
	void GameComplete()
	{
		// Only these two scene names pick a target; any other name leaves sceneNameToLoad as it
		// was before SceneLoader loads.
		if(Application.loadedLevelName == "space_bonus-level-05")
		{
			SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_SPACE_BONUS;
		}
		else if(Application.loadedLevelName == "winter_bonus-level-15")
		{
			SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_WINTER_BONUS;
		}
		BundleStreemLoader.doNotUnloadResources = true;
		Application.LoadLevel("SceneLoader");
	}
	void MainMenu()
	{
		BundleStreemLoader.doNotUnloadResources = true;
		Config.CURRENT_MENU_SCENE = _MenuScenes.mainMenu;
		SceneLoader.sceneNameToLoad = "MenusAll";
		Application.LoadLevel( "SceneLoader" );
	}
	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
