/*
 * Slides this sprite left with iTween to x = -(half the camera view width) - (its own width), then
 * destroys its GameObject when the move completes.
 */
using UnityEngine;

public class ShopHideButton : MonoBehaviour {

	public void HideButton()
	{
		float h = 2f * Camera.main.orthographicSize;
 		float w = h * Camera.main.aspect;
		float lenght = gameObject.GetComponent<exSprite>().width;
		iTween.MoveTo(gameObject, iTween.Hash("x", -w/2-lenght, "time", 0.35f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "Destroy"));
	}
	void Destroy()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
