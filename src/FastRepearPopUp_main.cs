/*
 * Shows a popup with the coins still needed to finish repairing a robot item and a weapon item,
 * and refreshes that total once a second while either cost is above zero. SetItemToRepear stores
 * both items and starts the refresh loop in UpdateCoinsCount, which passes the new costs to
 * SetCoinsToRepear; that decides whether OnInit must rebuild the caption and description. Start
 * slides the panel in over a dark backdrop, and the buttons are wired only once the slide-in
 * finishes. Pay or close slides it out, and OnHideComplete then raises OnPay with the stored total
 * or OnClose with zero before destroying the object.
 */
using UnityEngine;

public class FastRepearPopUp_main : PopUp_SuperClass {
	public delegate void actionMB(int coins);
	public actionMB OnClose;
	public actionMB OnPay;

	public GameObject buttonCloseGO;
	public GameObject buttonPayGO;
	
	public exSpriteFont coinsCountGO;
	public exSpriteFont mainCaptionGO;
	public exSpriteFont descriptionGO;

	private SlotItem_Script weaponItem;
	private SlotItem_Script robotItem;

	private bool isInit = false;
	private static GameObject plane;

	/// <summary>
	/// The value -1 marks a cost that has not been read yet; OnInit also sets both costs back to -1
	/// once nothing is left to repair.
	/// </summary>
	private int coinsToRepearRobot = -1;
	private int coinsToRepearWeapon = -1;

	/// <summary>
	/// Reads both remaining costs and reschedules itself one second later while either stored cost
	/// is positive, so the loop ends once both reach zero.
	/// </summary>
	void UpdateCoinsCount()
	{
		int robotCost = robotItem.GetItemRemainingCost();
		int weaponCost = weaponItem.GetItemRemainingCost();
		SetCoinsToRepear(weaponCost, robotCost);

		if (coinsToRepearRobot > 0 || coinsToRepearWeapon > 0)
			Invoke("UpdateCoinsCount", 1.0f);
	}
	public void SetItemToRepear(SlotItem_Script robot, SlotItem_Script weapon)
	{
		weaponItem = weapon;
		robotItem = robot;

		UpdateCoinsCount();
	}
	/// <summary>
	/// isInit is cleared, which makes OnInit rebuild the texts, on the first read (a stored cost is
	/// still -1), when a cost falls from positive to zero, or when both new costs are zero. For
	/// example, stored weapon 5 and robot 3 followed by weapon 0 changes the caption from the
	/// robot-and-weapon text to the robot-only text; other updates change only the number.
	/// </summary>
	void SetCoinsToRepear(int weapon, int robot)
	{
		if (coinsToRepearWeapon == -1 || coinsToRepearRobot == -1)
			isInit = false;
		else if (weapon == 0 && coinsToRepearWeapon > 0)
			isInit = false;
		else if (robot == 0 && coinsToRepearRobot > 0)
			isInit = false;
		else if (robot == 0 && weapon == 0)
			isInit = false;

		coinsToRepearWeapon = weapon;
		coinsToRepearRobot = robot;

		coinsCountGO.text = (coinsToRepearRobot + coinsToRepearWeapon).ToString();
		OnInit();
	}
	void OnInit(){
		if (isInit)
			return;
		isInit = true;

		if (coinsToRepearWeapon > 0 && coinsToRepearRobot > 0)
			mainCaptionGO.text = Localization.GetText("POPUP_FAST_REPEAR_CAPTION_RW");
		else if (coinsToRepearWeapon > 0 && coinsToRepearRobot == 0)
			mainCaptionGO.text = Localization.GetText("POPUP_FAST_REPEAR_CAPTION_W");
		else if (coinsToRepearWeapon == 0 && coinsToRepearRobot > 0)
			mainCaptionGO.text = Localization.GetText("POPUP_FAST_REPEAR_CAPTION_R");

		// When nothing is left to repair, the coin label is moved to x 0, its number is replaced
		// by the completion text, and the Dollar child of the pay button is hidden.
		if (coinsToRepearWeapon == 0 && coinsToRepearRobot == 0)
		{
			mainCaptionGO.text = Localization.GetText("POPUP_FAST_REPEAR_CAPTION_NONE");
			coinsCountGO.gameObject.transform.localPosition = 
				new Vector3 (0, coinsCountGO.gameObject.transform.localPosition.y, coinsCountGO.gameObject.transform.localPosition.z);
			coinsCountGO.text = Localization.GetText("POPUP_FAST_REPEAR_COMPLETE");
			descriptionGO.text = Localization.GetText("POPUP_FAST_REPEAR_COMPLETE_DESRIPTION");
			buttonPayGO.transform.FindChild("Dollar").gameObject.SetActive(false);
			coinsToRepearRobot = -1;
			coinsToRepearWeapon = -1;
		}
		else
		{
			descriptionGO.text = Localization.GetText("POPUP_FAST_REPEAR_DESRIPTION");
		}
	}
	void OnPayTap(){
		// OnHideComplete reads this flag to choose between OnPay and OnClose.
		isPayTap = true;
		Hide ();
	}
	void OnCloseTap(){
		Hide ();
	}
	void OnShowComplete(){
		// The buttons are wired only after the slide-in completes, so taps during the animation do
		// nothing.
		buttonCloseGO.GetComponent<buttons2> ().doUpAction = OnCloseTap;
		buttonPayGO.GetComponent<buttons2>().doUpAction = OnPayTap;
	}
	void Show(){
		iTween.MoveTo (gameObject, iTween.Hash( "islocal", true, "y", 0, "easetype", iTween.EaseType.easeOutElastic,"time", 0.5f, "oncomplete", "OnShowComplete" ));
		// The backdrop is held in a static field, so all instances of this class share it.
		plane = Instantiate(blackPlane) as GameObject;
		plane.transform.position = new Vector3(plane.transform.position.x, plane.transform.position.y, gameObject.transform.position.z + 1.5f);
		plane.GetComponent<DarkPlane>().FadeIn();
	}
	void OnHideComplete(){
		if (plane != null)
		{
			Destroy(plane.GetComponent<DarkPlane>().plane);
			Destroy(plane);
			plane = null;
		}
		isPopUpDisplayedNow = false;
		if (isPayTap) 
		{	
			if (OnPay != null)
				OnPay (coinsToRepearRobot + coinsToRepearWeapon);
		}
		else
		{
			if (OnClose != null)
				OnClose (0);
		}
		
		Destroy (gameObject);
	}
	void Hide(){
		plane.GetComponent<DarkPlane>().FadeOut();
		iTween.MoveTo (gameObject, iTween.Hash("islocal", true, "y", -540, "easetype", iTween.EaseType.easeInBack,"time", 0.5f, "oncomplete", "OnHideComplete" ));
	}
	// Use this for initialization
	void Start () {
		isPopUpDisplayedNow = true;
		// The panel starts 540 units above the centre and 2 units in front of the main camera, and
		// Show animates it down to y 0.
		transform.position = new Vector3(0, 540, Camera.main.transform.position.z+2);
		Show ();
	}
	private bool isPayTap = false;
	// Update is called once per frame
	void Update () {
	
	}
}
