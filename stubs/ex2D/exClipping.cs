// Stand-in for ex2D's exClipping: a clipping area that keeps the planes and materials clipped to it.
using System.Collections.Generic;
using UnityEngine;

public class exClipping : exPlane
{
	public Rect clippedRect;
	public List<exPlane> planeInfoList = new List<exPlane>();
	public List<Material> clipMaterialList = new List<Material>();

	public void AddPlane (exPlane plane)
	{
		if (plane != null && !planeInfoList.Contains(plane))
			planeInfoList.Add(plane);
	}
}
