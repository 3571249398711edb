using UnityEngine;

/// <summary>
/// One weapon (or robot) of the level: its prefabs, fire power, magazine and place in the roller.
/// </summary>
[System.Serializable]
public class GunProperties
{
	public string name;
	public string resorceAssetName;
	public bool isEnabled;
	public bool isRobot;

	public GameObject gunPrefab;
	public GameObject iconPrefab;
	public GameObject rearSightPrefab;

	public float power = 1;
	public float targetSizeScale = 1;
	public float fireDelayTime;
	public bool isNonStopFire;
	public bool isForOneTarget;

	public int maxShoots = 1;				// меньше 0 - без перезарядки
	[HideInInspector]
	public int curShoots;					// выстрелов сделано, хранится при смене оружия
	public int switchIndex;					// порядок в списке оружия
}
