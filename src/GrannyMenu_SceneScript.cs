/*
 * Runs the granny room's entry and exit. On start it hooks the back button, creates one black
 * overlay from a prefab and fades it out, and shows the resource panel, with its star container
 * only when the loaded level is "Map". Pressing back, or Escape, hides the back buttons and fades
 * the overlay in after a quarter second. After MenuAll_cameraScript.BLACK_LAYER_TIME it loads
 * "SceneLoader" with "MenusAll" queued and the main menu selected.
 */
using UnityEngine;

public class GrannyMenu_SceneScript : MonoBehaviour
{	
	public buttons_prefab backButtons;
	
	public GameObject _prefab_BlackLayers;
	
	public GameObject _resourceMenuGO;
	public GameObject _backGroundGO;
	
	private GameObject _blackLayerGO;
	
	void OnMainMenu()
	{
		Config.CURRENT_MENU_SCENE = _MenuScenes.mainMenu;
		SceneLoader.isShowTutorial=false;
		
		Config.CURRENT_MENU_SCENE = _MenuScenes.mainMenu;
		SceneLoader.sceneNameToLoad = "MenusAll";		
		Application.LoadLevel("SceneLoader");
	}
	
	void OnButtonBack()
	{
		backButtons.gameObject.GetComponent<startJumper>().DoHide();
		// The fade-in reads _blackLayerGO, so CreateBackLayer in Start must have run before any
		// back press.
		Invoke("AnimationBlackIn",0.25f);
		Invoke("OnMainMenu",MenuAll_cameraScript.BLACK_LAYER_TIME);
	}
	
		public void AnimationBlackIn()
	{
		Animation blackAnim = _blackLayerGO.GetComponent<Animation>() as Animation;
		blackAnim.Play("GUIFadeIn");
	}
	public void AnimationBlackOut()
	{
		Animation blackAnim = _blackLayerGO.GetComponent<Animation>() as Animation;
		blackAnim.Play("GUIFadeOut");
	}
	
	public void CreateBackLayer()
	{
		// A second call keeps the existing overlay instead of creating another.
		if(_blackLayerGO!=null)
		{
			return;
		}
		
		_blackLayerGO = Instantiate(_prefab_BlackLayers) as GameObject;
		_blackLayerGO.transform.position = new Vector3(0.5f,0.5f,-1);
	}
	
	void Start(){
		backButtons.Action=OnButtonBack;
		
		CreateBackLayer();
		AnimationBlackOut();
		
		if(_resourceMenuGO != null)
		{
			_resourceMenuGO.GetComponent<ResourceMenu_Position>().ShowSimple();			
			if(Application.loadedLevelName=="Map")
			{
				_resourceMenuGO.GetComponent<ResourceMenu_Position>().StarContainerGO.SetActive( true);
			}
			else
			{
				_resourceMenuGO.GetComponent<ResourceMenu_Position>().StarContainerGO.SetActive( false);
			}	
			
		}
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnButtonBack();
			return;
		}
	}
}
