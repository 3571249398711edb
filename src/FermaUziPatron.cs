using UnityEngine;

/// <summary>
/// A spawned cartridge that destroys itself from an animation event.
/// </summary>
public class FermaUziPatron : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void _OnDestroy()
	{
		Destroy(this.gameObject);
	}
}
