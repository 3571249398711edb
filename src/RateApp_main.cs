/*
 * Shows a rating popup parented to the main camera, which slides in over a dark backdrop and wires
 * its three buttons once the slide-in ends. Yes opens the rating through RatePlugin and sets
 * Config.isAlradyRate; No sets only that flag; Close or Escape only hides the popup, so
 * RateApp_Controller can ask again later. After the slide-out it removes the backdrop, calls
 * actionOnShowComplete and destroys itself.
 */
using UnityEngine;

public class RateApp_Main : PopUp_SuperClass {

	public delegate void ActionComplete();
	
	public ActionComplete actionOnShowComplete;
	public GameObject _buttonYesGO;
	public GameObject _buttonNoGO;
	public GameObject _buttonCloseGO;

	private string APP_ID = string.Empty;

	void Start () {
		PopUp_SuperClass.isPopUpDisplayedNow = true;
		transform.parent = UnityEngine.Camera.main.transform;
		// The position is local to the camera, so the panel starts 540 units above the centre and
		// 2 units in front of the camera.
		transform.localPosition = new Vector3(0, 540, 2);
		Show();
	}
	
	void OnYesTap(){
		RatePlugin.Rate2();
		Config.isAlradyRate = true;
		Hide ();
	}
	
	void OnNoTap(){
		Config.isAlradyRate = true;
		Hide ();
	}
	
	void OnCloseTap(){
		Hide ();
	}
	
	void OnShowComplete(){
		_buttonYesGO.GetComponent<buttons2> ().doUpAction = OnYesTap;
		_buttonNoGO.GetComponent<buttons2> ().doUpAction = OnNoTap;
		_buttonCloseGO.GetComponent<buttons2> ().doUpAction = OnCloseTap;
	}

	private static GameObject plane = null;
	
	void Show() {
		iTween.MoveTo (gameObject, iTween.Hash("islocal", true, "y", 0, "easetype", iTween.EaseType.easeOutElastic,"time", 0.5f, "oncomplete", "OnShowComplete"));
		// The static backdrop is created only when none exists, so a second popup of this class
		// reuses the first one's backdrop.
		if (plane == null)
		{
			plane = Instantiate(blackPlane) as GameObject;
			plane.transform.position = new Vector3(plane.transform.position.x, plane.transform.position.y, gameObject.transform.position.z + 1.5f);
			plane.GetComponent<DarkPlane>().FadeIn();
		}
		// The attached sound plays once, and only when sounds are enabled and an AudioSource is
		// present.
		if (Config.soundsIsOn && gameObject.audio != null)
		{
			gameObject.audio.loop = false;
			gameObject.audio.Play();
		}
	}
	
	void OnHideComplete()
	{
		if (plane != null)
		{
			Destroy(plane.GetComponent<DarkPlane>().plane);
			Destroy(plane);
			plane = null;
		}
		// This callback runs after the hide animation, not after the show animation.
		if (actionOnShowComplete != null) {
			actionOnShowComplete ();
		}
		Destroy (gameObject);
	}
	
	public void Hide() {
		if (plane != null)
		{
			plane.GetComponent<DarkPlane>().FadeOut();
		}
		
		iTween.MoveTo (gameObject, iTween.Hash( "islocal", true, "y", -540, "easetype", iTween.EaseType.easeInBack,"time", 0.5f, "oncomplete", "OnHideComplete" ));
	}
	// Update is called once per frame
	void Update () {
		// Escape closes the popup even before the slide-in has wired the buttons.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnCloseTap();
		}
	}
}
