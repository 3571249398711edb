/*
 * Returns to the previous menu when a left-button release lands inside the backButton sprite's
 * rectangle, and ignores input while a popup is shown.
 */
using UnityEngine;

public class MapBackButton : MonoBehaviour {
	
	public GameObject backButton;
	
	// Use this for initialization
	void Start () {
	}
	
	void backButtonClicked()
	{
		// Finds the camera object by the name "Main Camera" and reads its menu script, returning
		// early if that component is absent.
		MenuAll_cameraScript menu = GameObject.Find ("Main Camera").GetComponent<MenuAll_cameraScript>();
		if(menu == null){
			return;
		}
		menu.PrevMenuShow();
	}
	
	// Update is called once per frame
	void Update () {
		if(PopUp.shown){
			return;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			Vector3 touchPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(isTouched(backButton, touchPoint))
			{
				backButtonClicked();
			}			
		}
	}
	
	bool isTouched(GameObject obj, Vector3 touch)
	{
		Rect rect = getRectForSprite(obj);		
		return rect.Contains(touch);
	}
	
	Rect getRectForSprite(GameObject item) {
		
		// Example: at position (0,0) with width 2 and x scale 2, the rectangle spans x from -1 to
		// 3.
		Rect rect = new Rect(item.transform.position.x - item.GetComponent<exSprite>().width/2, 
							 item.transform.position.y - item.GetComponent<exSprite>().height/2,
							 item.GetComponent<exSprite>().width * Mathf.Abs(item.transform.localScale.x), 
							 item.GetComponent<exSprite>().height * Mathf.Abs(item.transform.localScale.y));
		return rect;
	}
}
