/*
 * Counts live instances in a static: Start adds one and OnDestroy removes one.
 */
using UnityEngine;

public class JurdiayCounter : MonoBehaviour {

	public static int length = 0;

	void Start () {
		length++;
	}

	void OnDestroy() {
		length--;
	}
}
