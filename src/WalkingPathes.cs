using UnityEngine;

/// <summary>
/// A spline path for walking ducks, its walk time, and an object whose animation starts with each duck.
/// </summary>
[System.Serializable]
public class WalkingPathes
{
	public GameObject spline;
	public float duration;
	public GameObject startAnimAlso;
}
