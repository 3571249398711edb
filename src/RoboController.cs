using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class RoboController : MonoBehaviour
{
}
