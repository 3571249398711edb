/*
 * Stores a polygon as vertex offsets from the object's position and tests whether a 2D point lies
 * inside it using even-odd ray crossing; the gizmo callbacks are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class polygonDrawer : MonoBehaviour {
	
	public bool polygonVisible = true;
	public string polygonName = "";
	public Color polygonColor = Color.white;
	public int vertexCount = 3;
	public List<Vector3> nodes = new List<Vector3> {
		Vector3.zero,
		Vector3.zero
	};
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnDrawGizmos(){
	}
	void OnDrawGizmosSelected(){
	}

	public bool CheckInside( Vector2 point ) {
		// A point at the origin is always reported as outside.
		if(   point ==  Vector2.zero)
			return false;

		point.x -= transform.position.x;
		point.y -= transform.position.y;

		int j = nodes.Count - 1;
		bool res = false;
		for (int i=0; i<nodes.Count; i++) {
			if (nodes[i].y < point.y && nodes[j].y >= point.y
				||  nodes[j].y < point.y && nodes[i].y >= point.y) {
				// Each edge that straddles the point's y and crosses left of it flips res, so an
				// odd count means inside. For example, with square (0,0),(2,0),(2,2),(0,2) and
				// point (1,1), only the x=0 edge counts, so the result is true.
				if (nodes[i].x + (point.y - nodes[i].y) / (nodes[j].y - nodes[i].y) * (nodes[j].x - nodes[i].x) < point.x) {
					res = !res;
				}
			}
			j = i;
		}
		return res;
	}
	
	
}
