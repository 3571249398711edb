using UnityEngine;

/// <summary>
/// The death a gun gives to one kind of flying bird: the bird's prefab and the prefab left in its place.
/// </summary>
[System.Serializable]
public class DeathPrefabProperties
{
	public GameObject duck;
	public GameObject deathPrefab;
}
