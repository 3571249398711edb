using UnityEngine;

/// <summary>
/// Puts the first sprite of the atlas on the current gun's rear sight.
/// </summary>
public class Pricel : MonoBehaviour 
{
	public exAtlas atlas;
	// Use this for initialization
	void Start () 
	{
		if(atlas != null)
		{
			// Any exception here is swallowed, for example when there is no current gun or rear
			// sight yet.
			try
			{
		GunController._curentGun.GetComponent<Gun>().rearSight.gameObject.GetComponent<exSprite>().SetSprite(atlas, 0, false);
			}catch{}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
