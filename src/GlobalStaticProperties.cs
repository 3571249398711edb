using UnityEngine;

public class GlobalStaticProperties : MonoBehaviour {
	
	/// <summary>
	/// True only while a GlobalStaticProperties object is alive in the scene.
	/// </summary>
	public static bool isNeedToGrow = false;
	// Use this for initialization
	void Start () {
		isNeedToGrow = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnDestroy()
	{
		isNeedToGrow = false;
	}
}
