using UnityEngine;

/// <summary>
/// One icon of a weapon roller with its ammunition circle.
/// </summary>
[System.Serializable]
public class RullerIconProperies
{
	public string name;
	public GameObject icon;
	public GameObject circle;
	public bool isRobot;
}
