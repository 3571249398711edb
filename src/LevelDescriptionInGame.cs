/*
 * Adds the in-game version of the briefing pop-up. Close can also return to the maps menu. The
 * centre buttons load the farm bonus scene or open the shop. Next fades to black and checks for a
 * video only on the listed interlude levels before the base Next runs. The class keeps its own tap
 * flag, separate from the base class's private one, so each flag accepts one press.
 */
using UnityEngine;

public class LevelDescriptionInGame : LevelDescription
{	
	bool isButtonTap = false;
	protected override void CloseButtonClicked()
	{
		if(isButtonTap)
			return;
		isButtonTap = true;
		
		// When the description container sits at x 0, the close also switches to the maps menu;
		// otherwise only the base close runs.
		if((int)descriptionContainer.transform.localPosition.x != 0) {
			base.CloseButtonClicked();
		} else {
			base.CloseButtonClicked();
			Config.CURRENT_MENU_SCENE = _MenuScenes.mapsMenu;
			GameFerma.instance.gotoMainMenu("openMapsMenu");
		}
	}
	
	protected override void LeftCenterButtonClicked()
	{		
		if(isButtonTap)
			return;
		isButtonTap = true;
		
		base.CloseButtonClicked();
		
		// Sets the loader flag and the target scene, then loads the intermediate SceneLoader
		// scene.
		BundleStreemLoader.doNotUnloadResources = true;
		SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_BONUS;
		Application.LoadLevel("SceneLoader");
	}
	
	protected override void RightCenterButtonClicked()
	{
		if(isButtonTap)
			return;
		isButtonTap = true;
		
		// CloseButtonClicked2 checks the base class's flag, so it still runs after this class's
		// flag has been set.
		CloseButtonClicked2();
		Config.CURRENT_MENU_SCENE = _MenuScenes.shopMenu;
		GameFerma.instance.gotoMainMenu("openMainMenu");
	}

	void OnNextButtonClickedAction(){
		BundleStreemLoader.doNotUnloadResources = true;
		base.OnNextButtonClicked();		
	}
	
	void OnNextButtonClicked()
	{        
		// Only levels 8, 16, 25 and 45 look for a video. Other levels clear isNeedPlayVideo and
		// continue directly.
		if(LevelDescription.levelNumber == 8 || LevelDescription.levelNumber == 16 || 
			LevelDescription.levelNumber == 25 || LevelDescription.levelNumber == 45) //levels for performance interlude
		{
			if(!PlayVideo()) {
				OnNextButtonClickedAction();
			}
		} else {
			isNeedPlayVideo = false;
			OnNextButtonClickedAction();
		}
	}
	private bool PlayVideo()
	{
		string strVideoUrl = string.Empty;
		bool videoWasShowed = false;
		if(_prefab_VideoPlayer ==null)
		{ //old variant. One video on level
			videoWasShowed = VideoController.PlayVideoByLevel(levelNumber); 
			if(videoWasShowed) {
				return false; // if video was showed
			}
		} else { // new variant: many videos by quest
			strVideoUrl = VideoController.PlayVideoByLevelUrl(levelNumber);
			if(strVideoUrl != string.Empty) {
				videoWasShowed = true;
			}
		}
		if(strVideoUrl == string.Empty) {
			return videoWasShowed; // if video was showed
		}
		GameObject obj = Instantiate(_prefab_VideoPlayer) as GameObject;	
		obj.GetComponent<VideoPlayer_Controller>().actionOnHideComplete = OnNextButtonClickedAction;
		obj.GetComponent<VideoPlayer_Controller>().PlayVideoByName(strVideoUrl);
		
		return videoWasShowed;
	}
	
	protected override void NextButtonClicked()
	{			
		if(isButtonTap)
			return;
		isButtonTap = true;

		if (GameFerma.instance != null) 
			GameFerma.instance.black.animation.Play("GUIFadeIn");
		
		iTween.MoveTo(this.gameObject, iTween.Hash("y", -720, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "islocal", true, "ignoretimescale", ignoreTimescale));		
		// The continuation runs 0.55 s later, just after the 0.5 s slide-out ends.
		dontTouchPlane = false;
		Invoke("OnNextButtonClicked", 0.55f);
	}		
}
