/*
 * Hides the renderer until the TextureFromBundle on the same object calls UnScale by name, which
 * shows it again.
 */
using UnityEngine;

public class bang_lostFeatherDeadPixelFix : MonoBehaviour {
	
	private TextureFromBundle script_Texture;
	
	// Use this for initialization
	void Awake () {
		script_Texture = GetComponent<TextureFromBundle > ();
		// Without a TextureFromBundle, the renderer is left visible.
		if (script_Texture == null)
			return;
		renderer.enabled = false;
		script_Texture.eventGO = gameObject;
		script_Texture.eventFunction = "UnScale";
	}
	
	void UnScale () {
		renderer.enabled = true;
	}
	
	void Start () {
		
	}
	
	void Update () {
	
	}
}
