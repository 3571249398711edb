/*
 * Menu button whose sprite and default behaviour come from its _ButtonTypes value. Start picks the
 * atlas sprite for the type and routes the inherited up callback to buttonProcessing, which runs
 * the optional Action delegate or else navigates. Inside the "MenusAll" scene it navigates through
 * the main camera's MenuAll_cameraScript. From "levelcomplete_menu" it sets
 * SceneLoader.sceneNameToLoad and Config.CURRENT_MENU_SCENE before loading the "SceneLoader"
 * scene. Navigation is refused while a popup, a tutorial or a camera scene change is in progress.
 */
using UnityEngine;

public class buttons_prefab : buttons3 {

    public _ButtonTypes buttonType;
    [HideInInspector]
	public exAtlas _atlas;

    public delegate void DoAction();

    /// <summary>
    /// When set, this replaces the type-based navigation entirely.
    /// </summary>
    public DoAction Action;
	
	void Start () {//при старте устанавливаем кнопкам текстуры соответствующие типу
      	SetPict();
        // Overwrites any doUpAction assigned before Start, so custom behaviour should go through
        // Action instead.
        doUpAction = buttonProcessing;
	}

    //устанавливаем текстуры кнопкам в зависимости от типа
	public void SetPict()
	{
		// Without an exSprite or an atlas, the sprite is left unchanged.
		exSprite sprite = gameObject.GetComponent<exSprite>();
		//если обьект атласа загружен
		if(sprite!=null && sprite.atlas!=null)
		{
			switch(buttonType)
			{				
				case _ButtonTypes.buttonBack:
                    // Back reuses the forward sprite, mirrored horizontally.
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_forward"));
                    sprite.HFlip();
				break;
				
				case _ButtonTypes.buttonShop:	
					sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_shop"));
				break;

                case _ButtonTypes.buttonVideo:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_video"));
				break;

                case _ButtonTypes.buttonSettings:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_settings"));
				break;

                case _ButtonTypes.buttonCampain:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_campain"));
				break;

                case _ButtonTypes.buttonReplay:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_replay"));
				break;

                case _ButtonTypes.buttonForward:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_forward"));
				break;

                case _ButtonTypes.buttonTrophy:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_trophy"));
                    // Moves the optional "outline" child by (8, -7, 0) in world space. SetPict
                    // adds this offset on every call, so calling it again shifts the outline
                    // again.
                    Transform outline = transform.FindChild("outline");
                    if (outline != null) {
                      outline.position += new Vector3(8,-7,0);  
                    } 
				break;

                case _ButtonTypes.buttonFB:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_fb"));
				break;

                case _ButtonTypes.buttonTW:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_tw"));
				break;

                case _ButtonTypes.buttonCRISTALL:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_cristall"));
				break;

                case _ButtonTypes.buttonFB2:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_fb2"));
				break;

                case _ButtonTypes.buttonTW2:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_tw2"));
				break;

                case _ButtonTypes.buttonGC:
                    sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName("button_gc"));
				break;
					
			}
		}
	}

    //обработка игровых кнопок (загрузка уровней)
    void LoadLevel(_ButtonTypes buttonType) {
        //проверяем не отрыто ли окно и не больше одного окна уже открыто
        if (PopUp_SuperClass.isPopUpDisplayedNow) {
            // Each guard returns before CrystalPlugin.DeactivateOffers, so a refused tap changes
            // nothing.
            return;
        }

        if (Tutorial.isShowing) {
            return;
        }

        MenuAll_cameraScript cameraScript = null;
        cameraScript = (MenuAll_cameraScript)Camera.main.GetComponent("MenuAll_cameraScript");
        // cameraScript is null unless the main camera has MenuAll_cameraScript. The "MenusAll"
        // branches below call it without a check, so that scene's camera must carry the component.
        if (cameraScript != null && cameraScript.GetisChangeScene()) {
            return;
        }
        // Runs for every type that passes the guards. Types with no case below, such as buttonFB
        // or buttonGC, do nothing else.
        CrystalPlugin.DeactivateOffers();
        switch (buttonType) {				
			case _ButtonTypes.buttonBack:
                // Behaviour depends on the loaded scene name; in any other scene this case does
                // nothing.
                if (Application.loadedLevelName == "MenusAll") {
                  cameraScript.PrevMenuShow();
                }
                else if (Application.loadedLevelName == "levelcomplete_menu") {
                    // Sets which scene and which submenu to open, then goes through the
                    // "SceneLoader" scene.
                    SceneLoader.sceneNameToLoad = Config.SCENE_MENU_ALL;
                    Config.CURRENT_MENU_SCENE = _MenuScenes.selectLevelMenu;
                    Application.LoadLevel("SceneLoader");
                }
			break;
			
			case _ButtonTypes.buttonShop:
                if (Application.loadedLevelName == "MenusAll") {
                    cameraScript.MenuShow(_MenuScenes.shopMenu);
				}
                else if (Application.loadedLevelName == "levelcomplete_menu") {
                    SceneLoader.sceneNameToLoad = Config.SCENE_MENU_ALL;
                    Config.CURRENT_MENU_SCENE = _MenuScenes.shopMenu;
                    Application.LoadLevel("SceneLoader");
                }
			break;

            case _ButtonTypes.buttonVideo:
                if (Application.loadedLevelName == "MenusAll") {
                    cameraScript.MenuShow(_MenuScenes.videoMenu);
                }

            break;

            case _ButtonTypes.buttonSettings:
                if (Application.loadedLevelName == "MenusAll") {
                    cameraScript.MenuShow(_MenuScenes.settingsMenu);
                }

            break;

            case _ButtonTypes.buttonCampain:
                if (Application.loadedLevelName == "MenusAll") {
                    cameraScript.MenuShow(_MenuScenes.mapsMenu);
                }
            break;

            case _ButtonTypes.buttonForward:
                if (Application.loadedLevelName == "MenusAll") {

                    cameraScript = (MenuAll_cameraScript)Camera.main.GetComponent("MenuAll_cameraScript");
                    cameraScript.isNeedShowPopUpMenuInMaps = true;
                    cameraScript.MenuShow(_MenuScenes.mapsMenu);
                }
                else if (Application.loadedLevelName == "levelcomplete_menu") {
                    // Advances the level first, so level 4 becomes 5, then targets the briefing
                    // menu.
                    Config.setCurrenLevel(Config.getCurrenLevel()+1);
                    SceneLoader.sceneNameToLoad = Config.SCENE_MENU_ALL;
                    Config.CURRENT_MENU_SCENE = _MenuScenes.briefingMenu;
                    Application.LoadLevel("SceneLoader");
                }
            break;

            case _ButtonTypes.buttonTrophy:
                if (Application.loadedLevelName == "MenusAll") {
                    cameraScript.MenuShow(_MenuScenes.trophyMenu);
                }

            break;

            case _ButtonTypes.buttonReplay:
                if (Application.loadedLevelName == "MenusAll") {
                    cameraScript.ForvardBreifingMenuShow();
            	}else if (Application.loadedLevelName == "levelcomplete_menu") {
                    // From "levelcomplete_menu", replay loads the current level's game scene
                    // directly through the loader.
                    LoadLevelInGame();
                }
            break;
			
			}
	}

    void LoadLevelInGame() {
        print("Config.getCurrentLocation() " + Config.getCurrentLocation());
        // Location 1 selects SCENE_LEVEL_FERM and any other location selects SCENE_LEVEL_WINTER.
        // Levels 5, 10 and 15 then override that with the three MINI scenes regardless of
        // location, so location 2 at level 10 loads SCENE_LEVEL_FERM_MINI_02.
        SceneLoader.sceneNameToLoad = Config.getCurrentLocation() == 1 ?
                                        Config.SCENE_LEVEL_FERM:
                                        Config.SCENE_LEVEL_WINTER;
        //if we need run mini game (because statrt level in mini game):
        if(Config.getCurrenLevel() == 5) {
            SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_MINI_01;
        }
        if(Config.getCurrenLevel() == 10) {
            SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_MINI_02;
        }
        if(Config.getCurrenLevel() == 15) {
            SceneLoader.sceneNameToLoad = Config.SCENE_LEVEL_FERM_MINI_03;
        }
        Application.LoadLevel("SceneLoader");
    }

    /// <summary>
    /// Assigned to doUpAction in Start, so it runs after the buttons3 release spring animation; the
    /// buttons3 argument is not used.
    /// </summary>
    void buttonProcessing(buttons3 _self) {
        if (Action != null) {
            Action();
        } else {
            LoadLevel(buttonType);
        }
    }
}
