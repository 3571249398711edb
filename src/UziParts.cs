using UnityEngine;

public class UziParts : MonoBehaviour {
	public GameObject patronPrefab;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Each event adds a new cartridge under this object; FermaUziPatron removes it.
	/// </summary>
	void _OnAddPatron()
	{
		GameObject patron = Instantiate(patronPrefab) as GameObject;
		patron.transform.parent = this.gameObject.transform;
	}
}
