/*
 * Editor gizmo that draws a horizontal line of length 2 * pathLenth centred on the object, so 4000
 * units for the default 2000. The line is always drawn while the object is selected and otherwise
 * only when isShow is set.
 */
using UnityEngine;

public class pathHelper : MonoBehaviour {
	public float pathLenth;
	public Color lineColor;
	public bool isShow;
	public float speed;
	/// <summary>
	/// Constructor defaults, which Unity replaces with serialized inspector values when the
	/// component loads.
	/// </summary>
	public pathHelper()
	{
		if(pathLenth==0)
		{pathLenth = 2000;}
		
		lineColor = new Color();
		lineColor = Color.green;
		
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnDrawGizmos()
	{
		if (isShow)
		{
			Gizmos.color = lineColor;
			Gizmos.DrawRay(transform.position, Vector3.left*pathLenth);
			Gizmos.DrawRay(transform.position, Vector3.right*pathLenth);
		}
	}
	
	void OnDrawGizmosSelected() 
	{
		Gizmos.color = lineColor;
		Gizmos.DrawRay(transform.position, Vector3.left*pathLenth);
		Gizmos.DrawRay(transform.position, Vector3.right*pathLenth);
	}
}
