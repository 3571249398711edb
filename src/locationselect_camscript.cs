/*
 * Drives a horizontal picker of five location boards. Start builds the boards inside a container
 * and centres the current location at world x 0, and Update turns mouse drags into container
 * moves. On release, ScrollItemVelocity tweens the container so the nearest board in the drag
 * direction lands on x 0, and a new press stops that tween. isTouchMove and isAutoscroll are
 * shared by Update, the snap and IsCanClick, and they block clicks while the row is moving. The
 * back and shop buttons drop and bounce into place on start, and HideButtons slides them out.
 */
using UnityEngine;
using System;

public class locationselect_camscript : MonoBehaviour {

	public GameObject prefab;
	
	public GameObject goContainer;
	public GameObject goCaption;
	
	/// <summary>
	/// Boards in location order. Index 0 is the leftmost board and index 4 the rightmost, and
	/// Scrolling uses these two as its limits.
	/// </summary>
	GameObject[] goLocations;
	
	GameObject _buttonBackGO, _buttonShopGO;
	
	bool bMousePressed;
	Vector3 v3Old;
	
	/// <summary>
	/// isTouchBegin holds from press to release. isTouchMove turns on only once the pointer has
	/// moved more than 2 units from where the drag was last checked.
	/// </summary>
	bool isTouchBegin = false;
	public bool isTouchMove = false;
	Vector3 prevTouchPosition;
	Vector3 prevScrollPosition;
	/// <summary>
	/// Last nonzero per-frame x movement of the pointer, so a release after the pointer has stopped
	/// still knows which way the drag went.
	/// </summary>
	float direction = 0;
	float prevScrollDirection = 0;
	bool isAutoscroll = false;
	
	
	void ShowButtons()
	{
		// The saved resting heights become the tween targets after both buttons are dropped 149.8
		// below them, so the buttons bounce back up into place.
		float tpy = _buttonBackGO.transform.position.y;
		float ssy = _buttonShopGO.transform.position.y;
		
		_buttonBackGO.transform.position = new Vector3(_buttonBackGO.transform.position.x, _buttonBackGO.transform.position.y - 149.8f, _buttonBackGO.transform.position.z);
		_buttonShopGO.transform.position = new Vector3(_buttonShopGO.transform.position.x, _buttonShopGO.transform.position.y - 149.8f, _buttonShopGO.transform.position.z);
		
		iTween.MoveTo( _buttonBackGO, iTween.Hash("time",	1.25f,
												 "delay",	0.2f,
												 "islocal", true, 
												  "x", 		_buttonBackGO.transform.position.x,
												  "y", 		tpy,
												  "EaseType", "easeOutElastic"
											   	));
		
		iTween.MoveTo( _buttonShopGO, iTween.Hash("time",	1.25f,
												 "delay",	0.2f,
												 "islocal", true, 
												  "x", 		_buttonShopGO.transform.position.x,
												  "y", 		ssy,
												  "EaseType", "easeOutElastic"
											   	));
	}
	
	//Hide button
	public void HideButtons()
	{
		iTween.MoveTo( _buttonBackGO, iTween.Hash("time",		0.4f,
												 "delay",	0f,
												 "islocal", true, 
												  "x", 		_buttonBackGO.transform.position.x,
												  "y", 		_buttonBackGO.transform.position.y - 149.8f,
												  "EaseType", "easeInBack"
											   	));
		
		iTween.MoveTo( _buttonShopGO, iTween.Hash("time",		0.4f,
												 "delay",	0f,
												 "islocal", true, 
												  "x", 		_buttonShopGO.transform.position.x,
												  "y", 		_buttonShopGO.transform.position.y - 149.8f,
												  "EaseType", "easeInBack"
											   	));
	}
		
	// Use this for initialization
	void Start () {
		bMousePressed = false;
		
		goContainer 	= gameObject.transform.FindChild("container").gameObject;
		goCaption 		= gameObject.transform.FindChild("board").gameObject;
		
		_buttonBackGO 	= gameObject.transform.FindChild("button_back").gameObject;
		_buttonShopGO 	= gameObject.transform.FindChild("button_shop").gameObject;
		
		exSprite exSpr = goCaption.GetComponent<exSprite>();
		// Prepare Texture
		Texture2D textureSource = Resources.Load(exSpr.atlas.name) as Texture2D;
		exSpr.renderer.material.mainTexture = textureSource;
		
		goLocations = new GameObject[5];
		
 		for( int i = 1; i <= 5; i++ ) {
              	goLocations[i-1] = Instantiate(prefab) as GameObject;
			
			LocationBoard_prefab tempScript = goLocations[i-1].GetComponent<LocationBoard_prefab>();
			tempScript.iLocationNumber = i;
			tempScript.SetTexture(textureSource);
			
			goLocations[i-1].transform.parent 		= goContainer.transform;
			// Boards sit 500 apart, at local x -500, 0, 500, 1000 and 1500.
			goLocations[i-1].transform.localPosition = new Vector3(-500 + 500 * (i-1), 0, -1);
		}
		
		// Offsets the container so the current location's board lands at world x 0. For location 3
		// the container goes to -500, and board 3 at local 500 sums to 0.
		goContainer.transform.position = new Vector3(500 - 500 * (Config.getCurrentLocation()-1), goContainer.transform.position.y, goContainer.transform.position.z);
		
		ShowButtons();
	}
	
	
	/// <summary>
	/// Moves the container by delta, clamped so the first board never passes right of x 0
	/// (container x 500) and the last board never passes left of x 0.
	/// </summary>
	void Scrolling(float delta) {
		if (goContainer.transform.position.x + delta > 500) {
			delta = -goLocations[0].transform.position.x;
			goContainer.transform.position = new Vector3(500, goContainer.transform.position.y, goContainer.transform.position.z);
			return;
		} else if (goLocations[4].transform.position.x + delta <  0) {
			delta = -goLocations[4].transform.position.x;
			goContainer.transform.position = new Vector3(goContainer.transform.position.x + delta, goContainer.transform.position.y, goContainer.transform.position.z);
			return;
		}
		
		goContainer.transform.position = new Vector3(goContainer.transform.position.x + delta, goContainer.transform.position.y, goContainer.transform.position.z);
	}
	
	void ScrollItemVelocity(float speed, float direction) {
		if(direction == 0) {
			direction = prevScrollDirection;
		}
		prevScrollDirection = direction;
		
		double targetPos;
		
		// The loop finds the nearest board on each side of x 0. A board exactly at 0 means the row
		// is already snapped, so autoscroll ends there.
		int leftIndex = -1;
		int rightIndex = -1;
		float leftMax = -99999;
		float rightMin = 99999;
			
		
		// Find most closed item
		for( int i = 0; i < 5; i++ ) {
			float tempScrollPos = goLocations[i].GetComponent<exSprite>().transform.position.x;
			if (tempScrollPos < 0) { // Left side
				if (tempScrollPos > leftMax) {
					leftMax = tempScrollPos;
					leftIndex = i;
				}
			} else if (tempScrollPos > 0) { // Right side
				if (tempScrollPos < rightMin) {
					rightMin = tempScrollPos;
					rightIndex = i;
				}
			} else if (tempScrollPos == 0) {
				isAutoscroll = false;
				return; // Scroll complete
			}
		}
		
		// A leftward drag snaps to the nearest board on the right, otherwise to the nearest on the
		// left, so the row keeps moving the way it was thrown.
		if (direction < 0) { // To Left
			targetPos = rightMin;
		} else {
			targetPos = leftMax;
		}
		
		
		int MAXSPEED = 1000;
				
		
		
		// A zero or very slow release speed (under 50) is replaced by 1000 in the drag direction,
		// so short flicks still snap briskly.
		if(speed == 0) {
			if (direction < 0) {
				speed = -MAXSPEED;
			} else { 
				speed = MAXSPEED;
			}
		} else if(System.Math.Abs(speed) < 50) {
			if (speed > 0) {
				speed = MAXSPEED;
			} else { 
				speed = -MAXSPEED;
			}
		}
		
		// Duration is distance over speed, since the *2 and *0.5 cancel. A board at 200 with speed
		// 1000 snaps in 0.2 seconds.
		double inTime = System.Math.Abs( (targetPos / speed * 2) * 0.5);			
			
		// The tween shifts the container by -targetPos, which brings the chosen board to x 0.
		// While isAutoscroll is set, IsCanClick reports false.
		isAutoscroll = true;
		// Animate
         	iTween.MoveTo( goContainer, iTween.Hash(
								"name", "ScrollItemVelocity",
                                       	"time", inTime, 
           								"islocal", true ,
                                		"x", goContainer.transform.position.x - targetPos,
                                		"y", goContainer.transform.position.y,
                                		"EaseType", "easeOutSine",
	                               	  	"oncomplete", "ScrollItemVelocityComplete",
	                               	  	"oncompletetarget", gameObject
							)
               );
	}
	
	void ScrollItemVelocityStop()
	{
		iTween.StopByName(goContainer, "ScrollItemVelocity");
	}
	
	/// <summary>
	/// Lets board clicks through only when the row is neither being dragged nor snapping.
	/// </summary>
	public bool IsCanClick()
	{
		if(!isTouchMove && !isAutoscroll) {
			return true;
		} else {
			return false;
		}
	}
	
	// Update is called once per frame
	void Update () {		
		if( goContainer == null )
			return;
		
		Vector2 screenPos = (Vector2)Input.mousePosition;
		
		if( gameObject == null )
			return;
		
		// Uses this object's z as the depth, so the pointer is converted into the same plane as
		// the picker.
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y,
			gameObject.GetComponent<Transform>().position.z));
		
		float tempDirection = worldPos.x - prevTouchPosition.x;
		if(tempDirection != 0) {
			direction = tempDirection;
		}
		
		if(isTouchBegin) {
			// The 2-unit threshold separates a tap from a drag, so small jitter on a click does
			// not scroll the row.
			if((Mathf.Abs(prevScrollPosition.x - worldPos.x) > 2) || (Mathf.Abs(prevScrollPosition.y - worldPos.y) > 2)) {
				isTouchMove = true;
			}
			
		    if(isTouchMove) {
				prevScrollPosition = worldPos;
				// The per-frame pointer delta is applied as is, so the row follows the finger
				// distance exactly.
				Scrolling(tempDirection);
			}
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			// A new press stops any running snap so the finger takes over at once.
			ScrollItemVelocityStop();

			direction = 0;
			isTouchBegin = true;
			isTouchMove = false;
			prevScrollPosition = worldPos;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			isTouchBegin = false;
			isTouchMove = false;

			// Release velocity in units per second. Moving 10 units in a 0.02 second frame gives
			// 500.
			ScrollItemVelocity(tempDirection/Time.deltaTime, direction);
		}
		
		// Stored last, so the next frame's delta is measured from this frame's pointer position.
		prevTouchPosition = worldPos;
	}
}
