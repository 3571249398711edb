/*
 * Moves a joystick knob: SetOffset adds scaled drag deltas to a stored offset and places the
 * center object there, clamped to a circle of radius 40.
 */
using UnityEngine;

public class spaceBL05_Jostic : MonoBehaviour 
{
	public	GameObject	_centerGO;
	Vector2	joyOffset;
	float	MAX_RADIUS	=	40f;
	float	koef	=	1;
	
	public void	SetOffset(Vector2 offset)
	{
		joyOffset	+=	offset * koef;
		var radius		=	Mathf.Sqrt(joyOffset.x*joyOffset.x+joyOffset.y*joyOffset.y);
		// Cos holds the angle in radians; when the offset is past the limit it is pulled back
		// along this angle, so (60,80) with radius 100 becomes (24,32) and later drags start from
		// the rim.
		var Cos			=	Mathf.Atan2(joyOffset.y,joyOffset.x);
		if(radius > MAX_RADIUS)
		{
			_centerGO.transform.localPosition	=	new Vector3(Mathf.Cos(Cos)*MAX_RADIUS, Mathf.Sin(Cos)*MAX_RADIUS, 0);
			joyOffset			=	new Vector2(Mathf.Cos(Cos)*MAX_RADIUS, Mathf.Sin(Cos)*MAX_RADIUS);
		}
		else
		{
			_centerGO.transform.localPosition	=	new Vector3(joyOffset.x, joyOffset.y, 0);
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		_centerGO.transform.localPosition	=	new Vector3(0, 0, 0);
		joyOffset							=	new Vector2(0, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
