// Stand-in for the Bezier curve script: the cubic curve from P0 to P3, sampled into points about one unit apart.
using UnityEngine;

public class Bezier : MonoBehaviour
{
	public Vector3 P0, P1, P2, P3;

	Vector3[] points;

	public void CreateVectorArray()
	{
		// The control polygon's length bounds the curve's, so points are at most a unit apart.
		float len = Vector3.Distance(P0, P1) + Vector3.Distance(P1, P2) + Vector3.Distance(P2, P3);
		int n = Mathf.Max(2, (int)len + 1);
		points = new Vector3[n];
		for (int i = 0; i < n; i++)
		{
			float t = (float)i / (n - 1), u = 1 - t;
			points[i] = P0 * (u * u * u) + P1 * (3 * u * u * t) + P2 * (3 * u * t * t) + P3 * (t * t * t);
		}
	}

	public int GetPointCount()
	{
		if (points == null) CreateVectorArray();
		return points.Length;
	}

	// Indexes past either end give the end point.
	public Vector3 GetPoint(int index)
	{
		int n = GetPointCount();
		return points[index < 0 ? 0 : index >= n ? n - 1 : index];
	}
}
