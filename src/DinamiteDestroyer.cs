using UnityEngine;

/// <summary>
/// After life seconds, 0.5 by default, spawns the bang at this position and removes the dynamite.
/// </summary>
public class DinamiteDestroyer : MonoBehaviour {
	public GameObject bang;
	public float life = 0.5f;

	// Use this for initialization
	void Start () 
	{
		Invoke("BangMe", life);
	}

	void BangMe()
	{
		GameObject banger = Instantiate(bang) as GameObject;
		banger.transform.position = transform.position;
		Destroy(this.gameObject);
	}

	void DestroyObj()
	{
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
