// Stand-in for the spline mover script: moves its object through the children of SplineRoot over Duration seconds.
using UnityEngine;

public class SplineController : MonoBehaviour
{
	public GameObject SplineRoot;
	public float Duration = 10;
	public OnEndCallback onEndComplete;

	Vector3[] nodes;
	float elapsed;
	bool ended;

	void Update()
	{
		if (ended || SplineRoot == null || SplineInterpolator.isFreezed) return;
		if (nodes == null)
		{
			// The nodes are the root's children in sibling order, read once when the move begins.
			Transform root = SplineRoot.transform;
			nodes = new Vector3[root.childCount];
			for (int i = 0; i < nodes.Length; i++) nodes[i] = root.GetChild(i).position;
		}
		elapsed += Time.deltaTime;
		float t = Duration > 0 ? elapsed / Duration : 1;
		if (nodes.Length > 0) transform.position = SplineInterpolator.Point(nodes, t);
		if (t < 1) return;
		ended = true;
		if (onEndComplete != null) onEndComplete(this);
	}
}
