/*
 * Opens the info sheet on a click inside a box sized like the button's collider: hides the button,
 * switches the handle off and passes the button to the sheet's infoSheetProcessing. The static
 * flag is shared with the game and handle scripts, which switch it off during spins; a showing
 * tutorial also blocks clicks.
 */
using UnityEngine;
using System;

public class infoButtonClickProcessing : MonoBehaviour
{
	public GameObject goPaperSheet;
	
	public static Boolean bNeedProcessing = true;
	
	private void Start()
	{
		if (goPaperSheet == null)
		{
			goPaperSheet = GameObject.Find("paperSheet");
		}
		
		// Reset at each start, because the static value outlives the scene.
		bNeedProcessing = true;
	}
	
	private void Update()
	{
		if (bNeedProcessing == false || Tutorial.isShowing)
		{
			return;
		}
		
		if (gameObject.activeSelf)
		{
			if (Input.GetMouseButtonDown(0))
			{
				Vector3 vMousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				Vector3 worldPos = Camera.main.ScreenToWorldPoint(new Vector3(vMousePos.x, vMousePos.y, gameObject.GetComponent<Transform>().position.z));
				
				Rect rect = new Rect(transform.position.x - gameObject.GetComponent<BoxCollider>().size.x / 2,
									transform.position.y - gameObject.GetComponent<BoxCollider>().size.y / 2,
									gameObject.GetComponent<BoxCollider>().size.x, gameObject.GetComponent<BoxCollider>().size.y);
				
				if (rect.Contains(worldPos))
				{
					GameObject.Find("handle").GetComponent<handleProcessing>().bNeedProcessing = false;
					
					gameObject.SetActive(false);
					
					if (goPaperSheet != null)
					{
						goPaperSheet.GetComponent<infoSheetProcessing>().start(gameObject);
					}
				}
			}
		}
	}
}
