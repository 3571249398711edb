/*
 * On Awake, shows the atlas sprite named strButtonName on this object's exSprite and places the
 * object at position, with z fixed at MENU_ITEMS_Z_DEPH. It logs whether an atlas was assigned.
 */
using UnityEngine;

public class defaultMenuItem : MonoBehaviour {
	private const int MENU_ITEMS_Z_DEPH = 99;

	public exAtlas atlas;
	public string strButtonName;
	public Vector2 position;
	
	void Awake () {
	
		if (atlas)
		{
			Debug.Log("OK loading atlas");
			
			exSprite thisImage = (exSprite)GetComponent("exSprite");
			
			// Without an exSprite, the position is left unchanged as well.
			if (thisImage)
			{
				thisImage.SetSprite(atlas,atlas.GetIndexByName(strButtonName));
				
				transform.position = new Vector3(position.x, position.y, MENU_ITEMS_Z_DEPH);
			}
				
		} else 
		{
			Debug.Log("error loading atlas");
		}
	}

	void Start () {
	
	

	}
	
	void Update () {
	}


	void OnDestroy()
	{
	}
}
