/*
 * Drags a vertical list of items with the pointer and, after release, glides it to the nearest
 * segmentH boundary. Start builds a world rectangle from a BoxCollider, and a press only counts
 * inside it. While held, Update sends each frame's pointer delta through Scrolling to ScrollItems,
 * which moves scrollConteiner within limits set by the highest and lowest items. On release,
 * Update sets a velocity and GetDistance's snap offset, and later frames step the container until
 * that offset is used up. SetArrayItems must supply the list before anything can move.
 */
using UnityEngine;
using System.Collections.Generic;


public class Scroling : MonoBehaviour 
{
	/// <summary>
	/// Vertical pointer travel from the press point, in world units, that must pass before a drag
	/// starts.
	/// </summary>
	public float sensetivityScroll;
	public GameObject scrollConteiner;
	public GameObject tapRecogniceZone;

	private MessageBox mb;
	/// <summary>
	/// Height of one item slot; after release the container's local y snaps to a multiple of it.
	/// </summary>
	public float segmentH = 200;
	public float borderUP = 50;
	/// <summary>
	/// Extra travel ScrollItems allows past both rest limits while dragging.
	/// </summary>
	public float scrolingDelta = 100;
	public int maxItemsInScreen = 2;

	private Rect rectCabinet;

	private bool bMousePressed = false;

	private Vector3 v3OldPos = new Vector3();
	private Vector3 v3StartPos;
	
	[HideInInspector]
	public float scrollVelocity;
	[HideInInspector]
	public float distance;

	/// <summary>
	/// Start of the current stroke; it is reset when the pointer pauses, so release divides only by
	/// the time since then.
	/// </summary>
	private float timeTouchBegin = 0;
	/// <summary>
	/// Sign of the last pointer move, 1 for down and -1 for up; it picks the default release
	/// velocity.
	/// </summary>
	private float direction = 0;
	[HideInInspector]
	public bool isTouchMove = false;
	
	private List<GameObject> arrayShelf;
	private float audioStartTime;

	void Awake()
	{
		// Coasting steps are per frame and not scaled by Time.deltaTime, so glide speed depends on
		// this rate.
		Application.targetFrameRate = 60;
	}
	
	private bool IsScrollUpper()
	{
		if(arrayShelf == null)
			return false;
		
		if(arrayShelf.Count == 0)
			return false;
		
		GameObject top = arrayShelf[0];
		float topBorder = borderUP;
		
		return top.transform.position.y < topBorder;
	}
	
	/// <summary>
	/// The rest line is borderUP minus (min(Count, maxItemsInScreen) - 1) segments, e.g. 50 - 200 =
	/// -150 with the defaults and two or more items.
	/// </summary>
	private bool IsScrollBotter()
	{
		if(arrayShelf == null)
			return false;
		
		if(arrayShelf.Count == 0)
			return false;
		
		GameObject botter = arrayShelf[arrayShelf.Count - 1];
		float botBorder;

		if(arrayShelf.Count > maxItemsInScreen - 1)
			botBorder = borderUP - segmentH * (maxItemsInScreen - 1);
		else
			botBorder = borderUP - segmentH * (arrayShelf.Count - 1);

		return botter.transform.position.y > botBorder;
	}
	
	/// <summary>
	/// Example: local y 130, segmentH 200 gives 70 for negative velocity and -130 otherwise. A
	/// remainder within 0.5 of a full segment counts as already aligned.
	/// </summary>
	private float GetDistance(float scrollVelocity)
	{
		float localPosY = scrollConteiner.transform.localPosition.y % segmentH;
		if(localPosY == 0)
			return 0;

		float dis;
		if(scrollVelocity < 0)
			dis = segmentH - scrollConteiner.transform.localPosition.y % segmentH;
		else
			dis = -scrollConteiner.transform.localPosition.y % segmentH;

		if(Mathf.Abs(Mathf.Abs(dis) - segmentH) < 0.5f)
			dis = 0;

		return dis;
	}
	
	/// <summary>
	/// Linear scan that keeps the first item on ties; the list must be non-empty, which ScrollItems
	/// checks first.
	/// </summary>
	private GameObject GetTopObject()
	{
		float topY = 0;
		int indx = 0;
		
		for(int i = 0; i < arrayShelf.Count; i++)
		{
			if(i == 0)
				topY = arrayShelf[i].transform.position.y;
			else
				if(arrayShelf[i].transform.position.y > topY)
			{
				topY = arrayShelf[i].transform.position.y;    		
				indx = i;
			}
		}
		return arrayShelf[indx];
	}
	
	private GameObject GetBottomObject()
	{
		float bottomY = 0;
		int indx = 0;
		
		for(int i = 0; i < arrayShelf.Count; i++)
		{
			if(i == 0)
				bottomY = arrayShelf[i].transform.position.y;
			else
				if(arrayShelf[i].transform.position.y < bottomY)
			{
				bottomY = arrayShelf[i].transform.position.y;    		
				indx = i;
			}
		}
		return arrayShelf[indx];
	}
	
	/// <summary>
	/// With the defaults both limits are -50 for two or more items. If the top item is at -30 and
	/// deltaY is -40, the step is cut to -20. Returns false when clamping leaves no movement.
	/// </summary>
	private bool ScrollItems(float deltaY)
	{
		if(arrayShelf == null)
			return false;

		deltaY *= -1;

		float topBorder = borderUP - scrolingDelta;
		float botBorder;

		if(arrayShelf.Count > maxItemsInScreen - 1)
			botBorder = borderUP - segmentH * (maxItemsInScreen - 1) + scrolingDelta;
		else
			botBorder = borderUP - segmentH * (arrayShelf.Count - 1) + scrolingDelta;

		if(arrayShelf.Count == 0)
			return false;
		
		GameObject topUser = GetTopObject();
		GameObject botterUser = GetBottomObject();
		
		if(topUser.transform.position.y + deltaY <= topBorder)
		{
			deltaY = topBorder -  topUser.transform.position.y;
			if(deltaY == 0)
				return false;
		}
		
		if(botterUser.transform.position.y + deltaY >= botBorder)
		{
			deltaY = botBorder -  botterUser.transform.position.y;
			if(deltaY == 0)
				return false;
		}
		
		// Moving the container shifts every item together, so the limits can be read from the
		// items' world y.
		scrollConteiner.transform.position = new Vector3(scrollConteiner.transform.position.x,
		                                                 scrollConteiner.transform.position.y + deltaY,
		                                                 scrollConteiner.transform.position.z);
		
		return true;
	}
	
	private void Scrolling(float delta)
	{
		if(delta == 0)
			return;
		
		ScrollItems(delta);
	}
	
	public void SetArrayItems(List<GameObject> items)
	{
		// Keeps the caller's list reference, so later changes to that list affect the limit
		// checks.
		arrayShelf = items;
	}
	
	void Start () 
	{
		// Rect x,y is the bottom-left corner: position plus collider center minus half its size;
		// the object's scale is not applied.
		rectCabinet = new Rect(tapRecogniceZone.transform.position.x + tapRecogniceZone.GetComponent<BoxCollider>().center.x - tapRecogniceZone.GetComponent<BoxCollider>().size.x/2 , 
		                       tapRecogniceZone.transform.position.y + tapRecogniceZone.GetComponent<BoxCollider>().center.y - tapRecogniceZone.GetComponent<BoxCollider>().size.y/2, 
		                       tapRecogniceZone.GetComponent<BoxCollider>().size.x , 
		                       tapRecogniceZone.GetComponent<BoxCollider>().size.y);
	}
	
	void Update ()
	{
		// Returning here also skips coasting, so a glide pauses while a popup or tutorial shows.
		if(PopUp_SuperClass.isPopUpDisplayedNow || Tutorial.isShowing)
		{
			bMousePressed = false;
			return;
		}
		Vector2 mousePosition2d = (Vector2) Input.mousePosition;
		Vector3 mousePosition = Camera.main.ScreenToWorldPoint( new Vector3(
		                           mousePosition2d.x, 
		                           mousePosition2d.y, 
		                           gameObject.transform.position.z) );

		
		if(Input.GetMouseButtonDown(0))
		{										
			if(!rectCabinet.Contains(mousePosition))
				return;
			
			bMousePressed = true;
			isTouchMove = false;

			v3OldPos = mousePosition;
			v3StartPos = mousePosition;
			
			scrollVelocity = 0;
			timeTouchBegin = Time.time;
		}

		if(Input.GetMouseButtonUp(0))
		{
			if(!bMousePressed)
				return;

			bMousePressed = false;
			// Velocity holds pointer travel summed over the stroke, so this gives units per
			// second.
			if(Time.time - timeTouchBegin > 0)
				scrollVelocity /= (Time.time - timeTouchBegin);

			// A stroke that ended in a pause has zero velocity; 250 toward the last direction
			// still lets it snap.
			if(scrollVelocity == 0)
			{
				if(direction > 0)
					scrollVelocity = 250;
				else
					scrollVelocity = -250;
			}
			
			distance = GetDistance(scrollVelocity);

			// Past the top, the velocity flips but the distance keeps its earlier value; past the
			// bottom, the distance is recomputed.
			if(IsScrollUpper())
			{
				scrollVelocity = -250;
			}
			else if(IsScrollBotter())
			{
				scrollVelocity = 250;
				distance = GetDistance(scrollVelocity);
			}

			if(distance == 0)
				scrollVelocity = 0;
		}	
		
		if(bMousePressed)
		{
			// Motion during the first 0.1 s after a press or pause is held back, since v3OldPos is
			// not updated, and is applied on the first frame after.
			if(Time.time - timeTouchBegin < .1f)
				return;

			// Under the threshold, v3OldPos follows the pointer, so the drag starts without a
			// jump.
			if(Mathf.Abs(v3StartPos.y - mousePosition.y) < sensetivityScroll && !isTouchMove)
			{
				v3OldPos = mousePosition;
				return;
			}

			if(Mathf.Abs(mousePosition.y - v3OldPos.y) != 0)
			{
				if(!isTouchMove)
					if(audio != null)
						if(Time.time - audioStartTime > audio.clip.length)
							if(Config.soundsIsOn)
						{
							audio.Play();
							audioStartTime = Time.time;
						}
				isTouchMove = true;
			}
			
			// Reversing restarts velocity from this frame's delta, a pause zeroes it and restarts
			// the timer, and otherwise the delta accumulates.
			if((scrollVelocity > 0 && mousePosition.y - v3OldPos.y < 0) ||
			   (scrollVelocity < 0 && mousePosition.y - v3OldPos.y > 0))
				scrollVelocity = v3OldPos.y - mousePosition.y;
			else if(mousePosition.y - v3OldPos.y == 0)
			{
				timeTouchBegin = Time.time;
				scrollVelocity = 0;
			}
			else
				scrollVelocity += v3OldPos.y - mousePosition.y;
			
			
			if(mousePosition.y - v3OldPos.y != 0)
			{
				if(mousePosition.y - v3OldPos.y > 0)
					direction = -1;
				else
					direction = 1;
			}
			
			// The raw pointer delta moves the list one-to-one at any frame rate; ScrollItems flips
			// the sign back so the list follows the pointer.
			Scrolling(v3OldPos.y - mousePosition.y);
			
			v3OldPos = mousePosition;
			
		}
		else
		{
			if(scrollVelocity == 0 || distance == 0)
			{
				isTouchMove = false;
				return;
			}
			// Lerp clamps t to [0,1], so when distance and velocity have opposite signs each step
			// is velocity/20. Example: distance 70, velocity -250 gives steps of -12.5 until the
			// overshooting step becomes -distance.
			float dLerp = distance / scrollVelocity;
			float deltaY = Mathf.Lerp(scrollVelocity/20, 0, dLerp);
			if((distance + deltaY < 0 && distance > 0) || 
			   (distance + deltaY > 0 && distance < 0))
			{
				deltaY = -distance;
				scrollVelocity = 0;
			}
			
			Scrolling(deltaY);
			distance += deltaY;
		}
	}
}
