using UnityEngine;

public class pathTest : MonoBehaviour
{
	GameObject goBlack;

	// Use this for initialization
	void Start ()
	{
		goBlack = new GameObject("BlackPlane");
		
		if(goBlack == null)
		{
			return;
		}
		
		
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Draws a red 50 unit ray along the object's local left in the editor.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Vector3 direction = transform.TransformDirection(Vector3.left) * 50;
		Gizmos.DrawRay(transform.position, direction);
	}

	void OnDrawGizmosSelected()
	{
	}


}
