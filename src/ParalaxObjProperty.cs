using UnityEngine;

/// <summary>
/// A parallax layer and its size in world units.
/// </summary>
[System.Serializable]
public class ParalaxObjProperty
{
	public GameObject parlaxObject;
	public float width;
	public float height;
}
