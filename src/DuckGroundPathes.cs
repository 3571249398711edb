/*
 * Finds where a vertical line at a given x meets a polyline of points shifted by this object's
 * position, and uses the zero vector to mean no hit.
 */
using UnityEngine;
using System.Collections.Generic;

public class DuckGroundPathes : MonoBehaviour 
{
	public float pathScale = 0.88f;
	public string pathName;
	public bool pathVisible = true;
	public Color pathColor = Color.black;
	public int pointsCount = 2;
	public List<Vector3> points = new List<Vector3>() {Vector3.zero, Vector3.zero};
	public Vector3[] v3points;
	private Vector3 v3start = Vector3.zero;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	public Vector3 Check(Vector3 v3)
	{		
		if(v3.x==0) return Vector3.zero;
		
		List<Vector3> points3d = new List<Vector3>(points.ConvertAll(c=>c+transform.position));
		
		
		int pointscount = points3d.Count;
		v3points = new Vector3[pointscount];
		
		for(int i=0;i<pointscount-1;i++)
		{
			// Each segment is assumed to run left to right; an x outside it leaves that slot zero,
			// and the last slot is never written.
			if(v3.x<points3d[i].x || v3.x>points3d[i+1].x)
			{
				v3points[i] = Vector3.zero;
			}
			else{				
	
				// This is the line through the segment's two ends, evaluated at v3.x: for (0,0) to
				// (10,5) and x 4, y = -((0 - 0) + (0 - 5)*4)/10 = 2.
				float y=-1f*(
					  (points3d[i].x*points3d[i+1].y - points3d[i+1].x*points3d[i].y) 
					+ (points3d[i].y - points3d[i+1].y)*v3.x) 
					/ (points3d[i+1].x-points3d[i].x);
				
				v3points[i].x = v3.x;
				v3points[i].y = y;
				v3points[i].z = points3d[i].z;

			}
		}
		
		// Kept so the gizmo can draw a line from the query point to each hit.
		v3start = v3;
		
		foreach(Vector3 v3calc in v3points)
		{
			if(v3calc!=Vector3.zero){
				return v3calc;
			}
		}
		
		return Vector3.zero;
	
	}
	
	void OnDrawGizmos()
	{
		if(v3points!=null)
		{
			Gizmos.color = Color.blue;
			
			foreach(Vector3 v3 in v3points)
			{
				if(v3==Vector3.zero) continue;
				Gizmos.DrawLine(v3start, v3);
			}
		}
	}
}
