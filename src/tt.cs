using UnityEngine;
using System.Xml.Serialization;

public class tt : MonoBehaviour
{
	public buttons_prefab pb;

	// Use this for initialization
	void Start ()
	{

		if(pb != null)
		{

		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	
	void ButtonProcess()
	{

	}
	
	void OnGUI()
	{
		// The Export button calls DoAction on each click.
		if(GUI.Button(new Rect(10, 10, 100, 30), "Export"))
		{
			DoAction();
		}
	}

	void DoAction()
	{


	}
}
