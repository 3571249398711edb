/*
 * Pops up a score label. SetScore writes "+value" into the MapString, cancels any pending shrink
 * and scales the object to half size over 0.1 seconds. The completion callback then queues a
 * shrink to zero after one second. Start hides the label by setting its scale to zero.
 */
using UnityEngine;

public class scoreAnim_topPanel : MonoBehaviour 
{
	bool isHide = false;
	
	void OnScaleToComplete()
	{
		isHide = true;
		iTween.ScaleTo(
						gameObject,
						iTween.Hash(
									"name", "scaleOut",
									"delay", 1f,
									"time", 0.1f,
									"islocal", true, 
									"x", 0d, 
									"y", 0d, 
									"z", 0d, 
									"easetype", iTween.EaseType.linear, 
									"oncomplete", "OnScaleOutComplete",
									"oncompletetarget", gameObject
									)
						);
	}
	
	public void	SetScore(int val)
	{
		gameObject.GetComponent<MapString>().text = "+" + val.ToString();
		if(isHide)
		{
			// Stopping the named shrink lets a new score restart the pop instead of being hidden
			// by the earlier timer.
			iTween.StopByName("scaleOut");
		}
		isHide = false;
		iTween.ScaleTo(
						gameObject,
						iTween.Hash(
									"time", 0.1f,
									"islocal", true, 
									"x", 0.5, 
									"y", 0.5, 
									"z", 0.5, 
									"easetype", iTween.EaseType.linear, 
									"oncomplete", "OnScaleToComplete",
									"oncompletetarget", gameObject
									)
						);
	}

	// Use this for initialization
	void Start () 
	{
		gameObject.transform.localScale = new Vector3(0,0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
