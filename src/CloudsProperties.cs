using UnityEngine;

/// <summary>
/// A cloud and its drift speed.
/// </summary>
[System.Serializable]
public class CloudsProperties
{
	public GameObject cloud;
	public float speed;
}
