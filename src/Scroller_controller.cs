/*
 * Drags scrollContainer along one axis inside a viewport marked by pointLeft, pointRight, pointTop
 * and pointBottom, then lets it coast after release. The owner first gives the content box through
 * SetScrollPosition (its centre relative to the container) and SetScrollSize. Scrolling cuts any
 * step that would pull a content edge inside its marker. Update tracks a press inside the zone and
 * builds a drag velocity. On release it turns that velocity into a coasting distance, or sends
 * OnElementClick to eventObject when the pointer never moved.
 */
using UnityEngine;

public class Scroller_controller : MonoBehaviour {
	
	public GameObject scrollContainer;
	public enum _SCROLL_TYPE { horisontal = 0, vertical = 1}
	public _SCROLL_TYPE scrollType;
	public GameObject pointLeft = null;
	public GameObject pointRight = null;
	public GameObject pointTop = null;
	public GameObject pointBottom = null;
	public GameObject eventObject = null;
	
	/// <summary>
	/// Content size and centre, set by the owner; zero until then.
	/// </summary>
	private Vector3 scrollSize;
	private Vector3 scrollPositionCenter;
	
	private bool bMousePressed;
	/// <summary>
	/// True once the pointer has moved during the current press.
	/// </summary>
	private bool isMoving;
	/// <summary>
	/// Multiplier that turns the release velocity into the starting coast distance; values of 1 or
	/// more leave no coasting.
	/// </summary>
	public float scrollMoment = 0.75f;
	
	private Vector3 v3OldPos;
	
	/// <summary>
	/// Sums the drag during a press; at release it is divided by the press duration to get units
	/// per second.
	/// </summary>
	private Vector2 scrollVelocity;
	/// <summary>
	/// Starts at velocity × scrollMoment, and each coast step is added to it until it reaches the
	/// velocity.
	/// </summary>
	private float distance;
	private float timeTouchBegin;
	
	/// <summary>
	/// Sign of the last non-zero drag step, used by the vertical release fallback.
	/// </summary>
	private float direction;
	
	public void SetScrollSize (Vector3 size)
	{
		scrollSize = size;	
	}
	
	public void SetScrollPosition (Vector3 point)
	{
		scrollPositionCenter = point;	
	}
	
	public void MoveToLeft ()
	{
		float delta;
		
		float ls_lbx = scrollContainer.transform.localPosition.x + scrollPositionCenter.x - scrollSize.x/2;
		// For example, a content left edge at -300 with the marker at -200 moves the container 100
		// to the right.
		delta = pointLeft.transform.localPosition.x - ls_lbx;
		scrollContainer.transform.position = new Vector3(scrollContainer.transform.position.x + delta, scrollContainer.transform.position.y, scrollContainer.transform.position.z);
	}
	
	public void MoveToRight ()
	{
		float delta;
		
		float ls_rbx = scrollContainer.transform.localPosition.x + scrollPositionCenter.x + scrollSize.x/2;
		delta = pointRight.transform.localPosition.x - ls_rbx;
		scrollContainer.transform.position = new Vector3(scrollContainer.transform.position.x + delta, scrollContainer.transform.position.y, scrollContainer.transform.position.z);
	}
	
	private bool TouchContainsInZone (Vector3 point)
	{
		// Inclusive bounds, in world positions of the markers.
		if (point.x >= pointLeft.transform.position.x) {
			if (point.x <= pointRight.transform.position.x) {
				if (point.y >= pointBottom.transform.position.y) {
					if (point.y <= pointTop.transform.position.y) {
						return true;
					}
				}
			}	
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true when the step was cut to a marker, which the coasting code treats as a signal
	/// to stop.
	/// </summary>
	private bool Scrolling (float delta)
	{
		bool result = false;
		
		float ls_lbx = scrollContainer.transform.localPosition.x + scrollPositionCenter.x - scrollSize.x/2;
		float ls_rbx = scrollContainer.transform.localPosition.x + scrollPositionCenter.x + scrollSize.x/2;
		float ls_rbty = scrollContainer.transform.localPosition.y + scrollPositionCenter.y + scrollSize.y/2;
		float ls_lbty = scrollContainer.transform.localPosition.y + scrollPositionCenter.y - scrollSize.y/2;
		
		if (scrollType == _SCROLL_TYPE.horisontal) {
			if (pointLeft.transform.localPosition.x < ls_lbx + delta) {
				delta = pointLeft.transform.localPosition.x - ls_lbx;
				result = true;
			} else if (pointRight.transform.localPosition.x > ls_rbx + delta) {
				delta = pointRight.transform.localPosition.x - ls_rbx;
				result = true;
			}
			
			scrollContainer.transform.position = new Vector3(scrollContainer.transform.position.x + delta, scrollContainer.transform.position.y, scrollContainer.transform.position.z);
		} else if (scrollType == _SCROLL_TYPE.vertical) {
			if (pointTop.transform.localPosition.y > ls_rbty + delta) {
				delta = pointTop.transform.localPosition.y - ls_rbty;
				result = true;
			} else if (pointBottom.transform.localPosition.y < ls_lbty + delta) {
				delta = pointBottom.transform.localPosition.y - ls_lbty;
				result = true;
			}
			
			scrollContainer.transform.position = new Vector3(scrollContainer.transform.position.x, scrollContainer.transform.position.y + delta, scrollContainer.transform.position.z);
		}
		
		
		return result;
	}
	
	private float GetDistance ()
	{
		float result = 0.0f;
		
		if (scrollType == _SCROLL_TYPE.horisontal) {
			result = scrollVelocity.x * scrollMoment;
		} else if (scrollType == _SCROLL_TYPE.vertical) {
			result = scrollVelocity.y * scrollMoment;
		}

		return result;	
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 v3 = Input.mousePosition;
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(v3.x, v3.y, gameObject.GetComponent<Transform>().position.z));
		if (Input.GetMouseButtonDown(0)) {
			// Presses outside the zone are ignored entirely; no drag, coast or click follows.
			if (TouchContainsInZone(mousePos)) {
				bMousePressed = true;
				v3OldPos = mousePos;
				scrollVelocity = Vector2.zero;
				timeTouchBegin = Time.time;
			}
		} else if (Input.GetMouseButtonUp(0)) {
			if (bMousePressed)
			{
				if (scrollType == _SCROLL_TYPE.horisontal) {
					// Time is measured from the last still frame. For example, 120 units dragged
					// over 0.25 s gives 480.
					scrollVelocity.x = scrollVelocity.x / (Time.time - timeTouchBegin);
				} else if (scrollType == _SCROLL_TYPE.vertical) {
					scrollVelocity.y = scrollVelocity.y / (Time.time - timeTouchBegin);
					// A vertical release after a drag with zero velocity falls back to ±750 based
					// on the last drag direction.
					if ((scrollVelocity.y == 0) && isMoving) {
						if (direction > 0) {
							scrollVelocity.y = 750;
						} else {
							scrollVelocity.y = -750;
						}
					}
				}
				distance = GetDistance();
				// A zero distance clears both velocity parts, so no coasting starts.
				if (distance == 0) {
					scrollVelocity.x = 0.0f;
					scrollVelocity.y = 0.0f;
				}
				
				// A click needs no motion during the press and a release inside the zone.
				if ((distance == 0) && (!isMoving)) {
					if (TouchContainsInZone(mousePos)) {
						eventObject.SendMessage("OnElementClick", mousePos);
					}
				}
				
				bMousePressed = false;
				isMoving = false;
			}
		}
		
		if (bMousePressed) {
			if (scrollType == _SCROLL_TYPE.horisontal) {
				// Reversing direction restarts the sum from this frame's step, and a still frame
				// resets both the sum and the timer, so only the latest unbroken stroke sets the
				// fling speed.
				if (((scrollVelocity.x > 0) && (mousePos.x - v3OldPos.x < 0)) ||
					((scrollVelocity.x < 0) && (mousePos.x - v3OldPos.x > 0))) {
					scrollVelocity.x = mousePos.x - v3OldPos.x;
				} else if (mousePos.x - v3OldPos.x == 0) {
					timeTouchBegin = Time.time;
					scrollVelocity.x = 0;
				} else {
					scrollVelocity.x += mousePos.x - v3OldPos.x;
				}
				
				if (mousePos.x - v3OldPos.x != 0) {
					if (mousePos.x - v3OldPos.x > 0) {
						direction = 1;
					} else {
						direction = -1;
					}
					isMoving = true;
				}
				// The drag step is three quarters of the pointer motion at any frame rate.
				Scrolling((mousePos.x - v3OldPos.x) * 0.75f);
			} else {
				if (((scrollVelocity.y > 0) && (mousePos.y - v3OldPos.y < 0)) ||
					((scrollVelocity.y < 0) && (mousePos.y - v3OldPos.y > 0))) {
					scrollVelocity.y = mousePos.y - v3OldPos.y;
				} else if (mousePos.y - v3OldPos.y == 0) {
					timeTouchBegin = Time.time;
					scrollVelocity.y = 0;
				} else {
					scrollVelocity.y += mousePos.y - v3OldPos.y;
				}
				
				if (mousePos.y - v3OldPos.y != 0) {
					if (mousePos.y - v3OldPos.y > 0) {
						direction = 1;
					} else {
						direction = -1;
					}
					isMoving = true;
				}
				Scrolling((mousePos.y - v3OldPos.y) * 0.75f);	
			}
			v3OldPos = mousePos;
		} else if ((scrollVelocity.x != 0) || (scrollVelocity.y != 0)) {
			if ((scrollType == _SCROLL_TYPE.horisontal) && (scrollVelocity.x == 0)) {
				return ;
			} else if ((scrollType == _SCROLL_TYPE.vertical) && (scrollVelocity.y == 0)) {
				return ;
			}
			if (distance == 0) {
				return ;	
			}
			
			float t = 0.0f;
			float delta = 0.0f;
			
			if (scrollType == _SCROLL_TYPE.horisontal) {
				// With t = distance / velocity, each step is (velocity - distance) / 12, closing
				// 1/12 of the gap per frame. For example, velocity 480 with scrollMoment 0.75
				// starts at distance 360, steps 10, then 9.17 and so on, for about 120 units in
				// all.
				t = distance/scrollVelocity.x;
				delta = Mathf.Lerp(scrollVelocity.x / 12, 0, t);
			} else if (scrollType == _SCROLL_TYPE.vertical) {
				t = distance/scrollVelocity.y;
				delta = Mathf.Lerp(scrollVelocity.y / 12, 0, t);
			}
			
			// A step that would carry distance across zero is cut to land on zero, and the
			// velocity is cleared.
			if (((distance + delta < 0) && (distance > 0)) || ((distance + delta > 0) && (distance < 0))) {
				delta = -distance;
				if (scrollType == _SCROLL_TYPE.horisontal) {
					scrollVelocity.x = 0;
				} else if (scrollType == _SCROLL_TYPE.vertical) {
					scrollVelocity.y = 0;
				}
			}
			
			bool _res = Scrolling(delta);
			distance += delta;
			
			// Stops on a step under 0.01 or when Scrolling reached a marker.
			if (Mathf.Abs(delta) < 0.01 || _res) {
				delta = 0.0f;
				distance = 0.0f;
				scrollVelocity.x = 0.0f;
				scrollVelocity.y = 0.0f;
			}
		}
	}
}
