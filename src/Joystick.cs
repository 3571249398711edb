/*
 * Shows a joystick at a touch point and keeps its knob within MAX_RADIUS of the base. Show records
 * the start screen position that later UpdateCenter calls measure from.
 */
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public float MAX_RADIUS;
	public Transform center;
	public Transform bg;
	private float koef = 1;
	private Vector2 joyOffset;	  //左边 中心点校正

	private void Start()
	{
		Hide();
	}

	void Update () { }

	public void UpdateCenter(Vector2 newPos)
	{
		Vector2 pos = (newPos - joyOffset) * koef;
		float r = Mathf.Sqrt(pos.x * pos.x + pos.y * pos.y);
		float fi = Mathf.Atan2(pos.y, pos.x);
		
		// Beyond the radius the knob keeps the drag angle but sits on the rim: a drag of (3,4)
		// with MAX_RADIUS 2.5 puts it at (1.5,2).
		if (r > MAX_RADIUS) 
		{
			center.localPosition = new Vector3(Mathf.Cos(fi) * MAX_RADIUS, Mathf.Sin(fi) * MAX_RADIUS, 0);
		}
		else 
		{
			center.localPosition = new Vector3(pos.x, pos.y, 0);
		}
	}

	public void Show(Vector3 pos, Vector2 screenPos)
	{
		joyOffset = screenPos;

		this.transform.position = new Vector3(pos.x, pos.y, -490);
		bg.gameObject.SetActive(true);
		center.gameObject.SetActive(true);

	}
	
	public void Hide()
	{
		bg.gameObject.SetActive(false);
		center.gameObject.SetActive(false);
	}
}
