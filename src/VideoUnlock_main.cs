/*
 * A popup that slides in from above on Start, connects its close and buy buttons once the slide
 * finishes, and slides down when either is tapped. A shared dark plane is faded in behind it and
 * destroyed after hiding. If buy was tapped, OnBuy receives costToUnlock before the popup destroys
 * itself.
 */
using UnityEngine;

public class VideoUnlock_main : PopUp_SuperClass
{
	public actionMB OnHideBegin;
    public delegate void actionMB();

    public actionMBbuy OnBuy;
    public delegate void actionMBbuy(int cost);

	public GameObject _buttonCloseGO;
	public GameObject _buttonBuyGO;
	
    public exSpriteFont _awardsTextCountGO;
    public exSpriteFont _descriptionText;

	[HideInInspector]
    public int costToUnlock = 0;
	
	/// <summary>
	/// Static, so popups share one dark plane; Show creates a plane only when none is present.
	/// </summary>
	private static GameObject plane = null;
	
	private bool isBuy = false;
	
	void Start() {
        PopUp_SuperClass.isPopUpDisplayedNow = true;
	
		// Placed 650 units up and 2 units beyond the camera's z; Show then tweens local y from
		// here to 0.
		transform.position = new Vector3(0, 650, Camera.main.transform.position.z + 2);
		Show();
	}
	
	
	void Update()
	{
	}
	public void SetCostToUnlock(int val)
	{
		costToUnlock = val;
		_awardsTextCountGO.text = costToUnlock.ToString();
	}
	
	public void SetDescriptionText(string str)
	{
		_descriptionText.text = str;
	}
	
	void OnCloseTap()
	{
		Hide();
	}
	
	void OnBuyTap()
	{
		isBuy = true;
		Hide();
	}
	
	/// <summary>
	/// The buttons are connected to this popup only after the show tween ends.
	/// </summary>
	void OnShowComplete()
	{
		_buttonCloseGO.GetComponent<buttons2>().doUpAction = OnCloseTap;
		_buttonBuyGO.GetComponent<buttons2>().doUpAction = OnBuyTap;
	}
	
	void OnHideComplete()
	{
		if(plane != null)
		{
			Destroy(plane.GetComponent<DarkPlane>().plane);
			Destroy(plane);
			plane = null;
		}
		
		// OnBuy runs only after the hide tween and only if buy was tapped, so closing never
		// charges.
		if(OnBuy != null && isBuy)
		{
			OnBuy(costToUnlock);
		}
		
		Destroy(gameObject);
	}
	
	public void Hide()
	{
		if(plane != null)
			plane.GetComponent<DarkPlane>().FadeOut();
		
		iTween.MoveTo(gameObject, 
			iTween.Hash(
				"islocal",true,
				"y",-650,
				"easetype",iTween.EaseType.easeInBack,
				"time",0.5f,
				"oncomplete","OnHideComplete"
		));
	}
	
	void Show()
	{
		iTween.MoveTo(gameObject, 
			iTween.Hash(
				"islocal",true,
				"y",0,
				"easetype",iTween.EaseType.easeOutBack,
				"time",0.5f,
				"oncomplete","OnShowComplete"
		));
		
		if(plane == null)
		{
			plane = Instantiate(blackPlane) as GameObject;
			// Keeps the plane's x and y but places it 1.5 units further along z than the popup.
			plane.transform.position = new Vector3(
                plane.transform.position.x, 
                plane.transform.position.y, 
                gameObject.transform.position.z + 1.5f
            );
			plane.GetComponent<DarkPlane>().FadeIn();
		}
	}
}
