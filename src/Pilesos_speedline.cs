/*
 * Deactivates its own object on OnEndAnimation, which lets Pilesos play the speedline again.
 */
using UnityEngine;

public class Pilesos_speedline : MonoBehaviour {

	void OnEndAnimation()
	{
		gameObject.SetActive(false);
	}
}
