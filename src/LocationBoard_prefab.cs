/*
 * Draws one location board and opens its location on click. On start it reads whether the location
 * is unlocked, picks the numbered active or not-active duck sprite, and applies the texture from
 * SetTexture. For locations 2 to 5 it also shrinks and lowers the picture. On each left-button
 * release it tests the click against the board's collider rect. An unlocked location is stored as
 * current and the select-level menu is shown, while a locked location 3 loads its bonus level
 * through the scene loader.
 */
using UnityEngine;

public class LocationBoard_prefab : MonoBehaviour {
	
	public GameObject goLocationPict;
	public int    iLocationNumber;

	bool   bLocationStatus;
	
	Texture2D       texture;
	
	/// <summary>
	/// Must be called before Start, which is the only place the texture is applied to the sprite's
	/// material.
	/// </summary>
	public void SetTexture(Texture2D _texture){
		texture =_texture;
	}

	void Start () 
	{
		if ( goLocationPict == null )
		{
			goLocationPict = gameObject.transform.FindChild("duck").gameObject;
		}
		
		if ( iLocationNumber > 0 )
		{
			bLocationStatus = Config.getLocationStatus( iLocationNumber );
			
			string _suf;
			
			if ( bLocationStatus == true )
			{
				_suf = "_active";
			}
			else
			{
				_suf = "_not-active";
			}
			
			exSprite sp = goLocationPict.GetComponent<exSprite>();
			if (sp != null){
				// The sprite name uses the number padded to two digits; e.g. unlocked location 3
				// gives LocationSelectMenu_Duck_03_active.
				sp.SetSprite(sp.atlas , sp.atlas.GetIndexByName( "LocationSelectMenu_Duck_" + string.Format( "{0:00}", iLocationNumber ) + _suf ),false);
				sp.renderer.material.mainTexture=texture;
			}
			
			if ( iLocationNumber > 1 )
			{
				// Boards after the first are scaled to 92% in x and y; locations 2, 3, 4 and 5 are
				// then lowered by 28, 16, 16 and 10 units.
				goLocationPict.transform.localScale = new Vector3(goLocationPict.transform.localScale.x*.92f, goLocationPict.transform.localScale.y*.92f, goLocationPict.transform.localScale.z);
			
				if ( iLocationNumber == 2 )
				{
					goLocationPict.transform.position = new Vector3( goLocationPict.transform.position.x, goLocationPict.transform.position.y - 28, goLocationPict.transform.position.z);
				}
				else if ( iLocationNumber == 3 )
				{
					goLocationPict.transform.position = new Vector3( goLocationPict.transform.position.x, goLocationPict.transform.position.y - 16, goLocationPict.transform.position.z);				
				}
				else if ( iLocationNumber == 4 )
				{
					goLocationPict.transform.position = new Vector3( goLocationPict.transform.position.x, goLocationPict.transform.position.y - 16, goLocationPict.transform.position.z);								
				}
				else if ( iLocationNumber == 5 )
				{
					goLocationPict.transform.position = new Vector3( goLocationPict.transform.position.x, goLocationPict.transform.position.y - 10, goLocationPict.transform.position.z);								
				}
			}
		} // if ( iLocationNumber > 0 )
	}
	
	void Update () 
	{
		if ( Input.GetMouseButtonUp( 0 ) )
		{
			Vector2 v = Input.mousePosition;
			Vector3 vPosition = Camera.main.ScreenToWorldPoint(new Vector3(v.x, v.y, 
			                                                               gameObject.GetComponent<Transform>().position.z));
			
			// The rect is centred on the board's position with the collider's size, ignoring the
			// collider's center offset and the object's scale.
			Rect rVisibleCollider = new Rect( gameObject.GetComponent<Transform>().position.x - gameObject.GetComponent<BoxCollider>().size.x/2,
			                                 gameObject.GetComponent<Transform>().position.y - gameObject.GetComponent<BoxCollider>().size.y/2,
			                                 gameObject.GetComponent<BoxCollider>().size.x,
			                                 gameObject.GetComponent<BoxCollider>().size.y);
			
			// Also requires the world origin inside the rect, so only the board that covers the
			// origin reacts, and a row neither dragged nor scrolling.
			if ( rVisibleCollider.Contains( vPosition ) && rVisibleCollider.Contains( Vector3.zero ) && ((locationselect_camscript)FindObjectOfType(typeof(locationselect_camscript))).IsCanClick() )
			{
				if ( bLocationStatus == true )
				{
					Config.setCurrenLocation( iLocationNumber );
					GameObject goMainCamera=GameObject.Find("Main Camera");
					MenuAll_cameraScript mcs=goMainCamera.GetComponent<MenuAll_cameraScript>();
					mcs.MenuShow( _MenuScenes.selectLevelMenu);
				}
				else if ( iLocationNumber == 3 )
				{
					Config.CURRENT_MENU_SCENE = _MenuScenes.levelCompleteMenu; 
					SceneLoader.sceneNameToLoad = "space_bonus-level-05";
					Application.LoadLevel("SceneLoader");
				}
				
			}
	
		}
	}
}
