using UnityEngine;

/// <summary>
/// The reload event plays the hand's reload clip.
/// </summary>
public class PlazmagunParts : MonoBehaviour {
	public exSpriteAnimation hand;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}


	void _OnReload()
	{
		hand.Play("reload");
	}
}
