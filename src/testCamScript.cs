using UnityEngine;

/// <summary>
/// Hides the object named "text" and shows it again two seconds later, logging whether it was
/// found.
/// </summary>
public class testCamScript : MonoBehaviour {
	GameObject go;

	// Use this for initialization
	void Start () {
		go = GameObject.Find("text");
		if(go)
			go.SetActive(false);
		
		Invoke("test", 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void test()
	{
		if(go)
		{
			Debug.Log("111");
			go.SetActive(true);
		}
		else
		{
			Debug.Log("222");
		}
	}
}
