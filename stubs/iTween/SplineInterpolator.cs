// Stand-in for the spline interpolator script: the shared freeze flag, and the curve through a list of points.
using UnityEngine;

public class SplineInterpolator : MonoBehaviour
{
	// While set, every SplineController stands still.
	public static bool isFreezed;

	// Point at t (0..1) on a Catmull-Rom curve through all the points, each segment an equal share of t.
	internal static Vector3 Point(Vector3[] p, float t)
	{
		int n = p.Length - 1;
		if (n <= 0 || t <= 0) return p[0];
		if (t >= 1) return p[n];
		float f = t * n;
		int i = (int)f;
		f -= i;
		Vector3 p0 = p[i > 0 ? i - 1 : 0], p1 = p[i], p2 = p[i + 1], p3 = p[i + 2 <= n ? i + 2 : n];
		return (p1 * 2 + (p2 - p0) * f + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (f * f) + (p1 * 3 - p0 - p2 * 3 + p3) * (f * f * f)) * 0.5f;
	}
}
