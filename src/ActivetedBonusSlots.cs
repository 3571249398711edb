using UnityEngine;

public class ActivetedBonusSlots : MonoBehaviour
{
	[HideInInspector]
	public bool isFree;

	/// <summary>
	/// Every slot starts free when the scene starts.
	/// </summary>
	void Start ()
	{
		isFree = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
