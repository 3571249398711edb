/*
 * Holds a single inspector-assigned GameObject reference in the child field.
 */
using UnityEngine;

public class CounteinerWithOneChildren : MonoBehaviour {
	public GameObject child;
}
