/*
 * Holds a prefab reference on an object, set from code and hidden in the inspector.
 */
using UnityEngine;

public class PrefabPath : MonoBehaviour {

	[HideInInspector]
	public GameObject prefab;
}
