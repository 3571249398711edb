/*
 * Builds the level select board for one location. Start localizes the top caption and loads its
 * atlas texture. It then spawns fifteen level tiles in three rows of five under goBoard, giving
 * each tile its level number and the shared texture. The Back and Shop buttons slide in with the
 * same drop-and-spring tween the briefing screen uses, and HideButtons drops them again. Both
 * button methods need Start to have found the buttons first.
 */
using UnityEngine;

public class levelselect_camscript : MonoBehaviour
{
	public GameObject prefabs;
	public GameObject goTextCaption;
	public GameObject goBoard;
	
	private GameObject _buttonBackGO;
	private GameObject _buttonShopGO;

    /// <summary>
    /// Records each button's height, drops it 149.8 units, then springs it back over 1.25 s after a
    /// 0.2 s delay.
    /// </summary>
    private void ShowButtons()
    {
        float defPosY0 = _buttonBackGO.transform.position.y;
        float defPosY1 = _buttonShopGO.transform.position.y;
 
        _buttonBackGO.transform.position = new Vector3(
            _buttonBackGO.transform.position.x,
            _buttonBackGO.transform.position.y - 149.8f, 
            _buttonBackGO.transform.position.z);
 
		_buttonShopGO.transform.position = new Vector3(
			_buttonShopGO.transform.position.x, 
			_buttonShopGO.transform.position.y - 149.8f, 
			_buttonShopGO.transform.position.z);
			
        iTween.MoveTo(_buttonBackGO, iTween.Hash(
                    "time", 1.25f,
                    "delay", 0.2f,
                    "islocal", true, 
                    "x", 
                    _buttonBackGO.transform.position.x, 
                    "y", 
                    defPosY0, 
                    "EaseType", 
                    "easeOutElastic"));
					
		iTween.MoveTo(_buttonShopGO, iTween.Hash(
                    "time", 1.25f,
                    "delay", 0.2f,					           
                    "islocal", true, 
                    "x", 
                    _buttonShopGO.transform.position.x, 
                    "y", 
                    defPosY1, 
                    "EaseType", 
                    "easeOutElastic"));
    }
    /// <summary>
    /// Drops both buttons 149.8 units from their current height over 0.4 s.
    /// </summary>
    public void HideButtons()
    {
        iTween.MoveTo(_buttonBackGO, iTween.Hash(
                "time", 0.4f,
                "delay", 0f,
                "islocal", true, 
                "x", _buttonBackGO.transform.position.x, 
                "y", _buttonBackGO.transform.position.y - 149.8f,
                "EaseType", "easeInBack"));
				
		iTween.MoveTo(_buttonShopGO, iTween.Hash(
                "time", 0.4f,
                "delay", 0f,			           
                "islocal", true, 
                "x", _buttonShopGO.transform.position.x, 
                "y", _buttonShopGO.transform.position.y - 149.8f,
                "EaseType", "easeInBack"));
    }	
	
	// Use this for initialization
	void Start ()
	{	
		_buttonBackGO = gameObject.transform.FindChild("button_back").gameObject;
		_buttonShopGO = gameObject.transform.FindChild("button_shop").gameObject;
		
		
		if(goTextCaption == null)
		{
			goTextCaption = GameObject.Find("top_title");
		}
		
		
        exSprite exCaptionSprite;
		
		exCaptionSprite = goTextCaption.GetComponent<exSprite>();
		// This texture is loaded by the caption atlas name and is also handed to every tile, so
		// the tiles' sprites must live in the same atlas.
		Texture2D result = Resources.Load((exCaptionSprite.atlas).name) as Texture2D;
		
		if(exCaptionSprite != null)
		{
			// The caption sprite name ends in the current language code.
			exCaptionSprite.SetSprite(exCaptionSprite.atlas, exCaptionSprite.atlas.GetIndexByName("SelectLevelMenu_LevelSelect_" + Config.getCurrentLang()), false);
			exCaptionSprite.renderer.material.mainTexture = result;
		}
		
		for(int i = 1; i <= 3; i++)
		{
			for(int j = 1; j <= 5; j++)
			{
				GameObject go;
				go = Instantiate(prefabs) as GameObject;					
				// Numbers the tiles row by row, so row i = 2, column j = 3 gives (2 - 1) * 5 + 3 =
				// 8. The number and texture are set before the tile's Start runs, which is where
				// it reads them.
				go.GetComponent<levelselect_one_level_prefab>().iLevelNumber = ((i-1)*5 + j);
				go.GetComponent<levelselect_one_level_prefab>().SetTexture(result);
				// The x position is -145 * (3 - j), giving -290, -145, 0, 145 and 290 across a
				// row. The y position is 175, 25 and -125 for rows 1 to 3, and z is -2 so the
				// tiles sit in front of the board.
				go.transform.position = new Vector3(-145*(3-j), 175-150*(i-1), -2);
				// Parenting after placing keeps the world position just set.
				go.transform.parent = goBoard.transform;
			}
		}
		
        ShowButtons();
	}
	
	// Update is called once per frame
	void Update ()
	{
		;
	}	
}
