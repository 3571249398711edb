using UnityEngine;
using ex2D;

public class langHelper : MonoBehaviour {
	public string spriteName;
	// Use this for initialization
	void Start () {
		if (spriteName != null && spriteName != string.Empty )
		{
			exSprite sprite = gameObject.GetComponent<exSprite>();
			if ( sprite != null )
			{
				// The sprite is looked up as name plus "_" plus the current language code in the
				// same atlas.
				sprite.SetSprite ( sprite.atlas, sprite.atlas.GetIndexByName( spriteName+"_"+Config.getCurrentLang() ), false );
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
