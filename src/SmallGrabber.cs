using UnityEngine;

/// <summary>
/// The small grabber's shared state: how many came, and whether none of them was killed.
/// </summary>
public class SmallGrabber : MonoBehaviour
{
	public static int grabberCounter = 0;
	public static bool grabberIsNotKilled = true;
}
