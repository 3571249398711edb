/*
 * Scales this GUITexture's pixel inset once at start by screen height over 640, so a
 * 1280-pixel-tall screen doubles it.
 */
using UnityEngine;

public class GUIResizer : MonoBehaviour {
	private float SIZE_K;

	void Start () {
		this.SIZE_K = Screen.height / 640.0f;

		this.guiTexture.pixelInset = new Rect(
			this.guiTexture.pixelInset.x * SIZE_K,
			this.guiTexture.pixelInset.y * SIZE_K,
			this.guiTexture.pixelInset.width * SIZE_K,
			this.guiTexture.pixelInset.height * SIZE_K
		);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
