// Stand-in for ex2D's exScreenPosition: holds an object's position in screen pixels.
using UnityEngine;

public class exScreenPosition : MonoBehaviour
{
	public float x;
	public float y;
}
