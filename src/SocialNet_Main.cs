/*
 * Shows a popup that offers a one-time coin award for connecting a Facebook or Twitter account,
 * along with a link to the game's page on that network. SetWndType chooses the network: for
 * Twitter it changes the localization keys of the header and description, and for either network
 * it wires the buttons, sets the button sprite, shows the award amount, and hides the award badge
 * if the award was already given. Connecting subscribes to the plugin's login events. A successful
 * login adds the coins once and records the award in Config. Either outcome unsubscribes both
 * handlers and hides the popup, and OnHideComplete removes the backdrop, calls
 * actionOnShowComplete and destroys the object.
 */
using UnityEngine;
using System;

public class SocialNet_Main : PopUp_SuperClass {

	public delegate void ActionComplete();
	public ActionComplete actionOnShowComplete;
	
	public buttons3 _buttonCloseGO;
	
	public buttons3 _buttonSocialGO;
	public exSpriteFont _buttonSocialTextGO;
	public buttons3 _buttonOurPageGO;
	public exSpriteFont _buttonOurPageTextGO;

	public GameObject _awardsGO;
	public exSpriteFont _awardsTextCountGO;
	public exSpriteFont _textDescriptionGO;
	public exSpriteFont _textHeader;
	
	/// <summary>
	/// These are the default award amounts, and the inspector can override them.
	/// </summary>
	public int FB_AWARDS_COUNT = 100;
	public int TW_AWARDS_COUNT = 100;

	public enum POPUP_TYPE
	{
		FACEBOOK,
		TWITTER
	}
	public POPUP_TYPE wndType;

	[HideInInspector]
	public int currentAwardsCount;
	
	/// <summary>
	/// The page button and the award texts are set only here, while OnShowComplete later rewires
	/// only the social and close buttons, so this should be called right after the popup is
	/// created.
	/// </summary>
	public void SetWndType(POPUP_TYPE type)
	{
		wndType = type;
		string buttonImage = string.Empty;

		switch(wndType)
		{
		case POPUP_TYPE.FACEBOOK:
			_buttonSocialGO.doUpAction = OnFacebookTap;
			_buttonOurPageGO.doUpAction = OnOurPageTapFb;

			buttonImage = "PopUp_buttonFB";
			_awardsTextCountGO.text = FB_AWARDS_COUNT.ToString();
			currentAwardsCount = FB_AWARDS_COUNT;
			// The award flags are stored as Int16, where Convert.ToInt16(true), which is 1, means
			// the award was already given.
			if (Config.AwardsFB == Convert.ToInt16(true)) {
				_awardsGO.SetActive(false);
			}
			break;
		// For Twitter, the header and description buttonLang keys are switched to the Twitter
		// strings.
		case POPUP_TYPE.TWITTER:
			(_textHeader.gameObject.GetComponent<buttonLang>()).KEY = "POPUP_SOCIAL_TWITTER_CAPTION";
			(_textDescriptionGO.gameObject.GetComponent<buttonLang>()).KEY = "POPUP_SOCIAL_TWITTER";
			_buttonSocialGO.doUpAction = OnTwitterTap;
			_buttonOurPageGO.doUpAction = OnOurPageTapTw;

			buttonImage = "PopUp_buttonTW";
			_awardsTextCountGO.text = TW_AWARDS_COUNT.ToString();
			currentAwardsCount = TW_AWARDS_COUNT;
			if (Config.AwardsTW == Convert.ToInt16(true)) {
				_awardsGO.SetActive(false);
			}
			break;
		}

		exSprite sp = _buttonSocialGO.GetComponent<exSprite>();
		// The button sprite is chosen by name from the atlas it already uses.
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName(buttonImage), false);
	}

#region fb
	private void fbLoginError (Prime31.P31Error error) {
		Config.FBauth = false;
		Hide();
		FacebookManager.loginFailedEvent -= fbLoginError;
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
	}
	/// <summary>
	/// A successful Facebook session grants currentAwardsCount, which SetWndType set to
	/// FB_AWARDS_COUNT, and only while the flag still reads 0.
	/// </summary>
	private void sessionOpenedEvent () {
		Config.FBauth = true;
		// add award
		if (Config.AwardsFB == Convert.ToInt16(false)) 
		{
			ResourceMenu_Main.FullCoinsCount += currentAwardsCount;
			Config.AwardsFB = Convert.ToInt16(true);
		}
	
		Hide();
		FacebookManager.loginFailedEvent -= fbLoginError;
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
	}
#endregion fb

#region tw
	private void twitterLoginErr(string str)
	{
		TwitterManager.loginFailedEvent -= twitterLoginErr;
		TwitterManager.loginSucceededEvent -= twitterLoginSucces;
		Hide();
	}
	private void twitterLoginSucces(string str)
	{
		if (Config.AwardsTW == Convert.ToInt16(false)) 
		{
			ResourceMenu_Main.FullCoinsCount += TW_AWARDS_COUNT;
			Config.AwardsTW = Convert.ToInt16(true);
		}
		TwitterManager.loginFailedEvent -= twitterLoginErr;
		TwitterManager.loginSucceededEvent -= twitterLoginSucces;
		Hide();
	}
#endregion tw

	/// <summary>
	/// In the editor the success handler runs at once and starts the hide, and the login dialog and
	/// event subscriptions still follow.
	/// </summary>
	void OnTwitterTap(buttons3 obj){
		if (Application.isEditor)
		{
			twitterLoginSucces(string.Empty);
		}
		TwitterBinding.showLoginDialog();
		TwitterManager.loginFailedEvent += twitterLoginErr;
		TwitterManager.loginSucceededEvent += twitterLoginSucces;
	}
	/// <summary>
	/// In the editor the session handler is called directly without subscribing, so there is
	/// nothing to unsubscribe.
	/// </summary>
	void OnFacebookTap(buttons3 obj){

		if (Application.isEditor)
		{
			FacebookPlugin.getAuth();
			sessionOpenedEvent();
		}
		else
		{
		FacebookManager.loginFailedEvent += fbLoginError;
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookPlugin.getAuth();
		}
	}
	void OnOurPageTapTw(buttons3 obj){
		Application.OpenURL(Config.APP_TW_URL);
	}
	void OnOurPageTapFb(buttons3 obj){
		Application.OpenURL(Config.APP_FB_URL);
	}
	void OnCloseTap(buttons3 obj){
		Hide ();
	}
	/// <summary>
	/// Repeats the social button wiring from SetWndType based on wndType, and enables closing.
	/// </summary>
	void OnShowComplete(){
		switch(wndType)
		{
		case POPUP_TYPE.FACEBOOK:
			_buttonSocialGO.doUpAction = OnFacebookTap;
			break;
		case POPUP_TYPE.TWITTER:
			_buttonSocialGO.doUpAction = OnTwitterTap;
			break;
		}
		_buttonCloseGO.doUpAction = OnCloseTap;
	}

	/// <summary>
	/// The backdrop is static and created only when none exists, so instances of this class share
	/// it.
	/// </summary>
	private static GameObject plane = null;

	void Show() {
		iTween.MoveTo (gameObject, iTween.Hash("islocal", true, "y", 0, "easetype", iTween.EaseType.easeOutElastic,"time", 0.5f, "oncomplete", "OnShowComplete"));
		if (plane == null)
		{
			plane = Instantiate(blackPlane) as GameObject;
			plane.transform.position = new Vector3(plane.transform.position.x, plane.transform.position.y, gameObject.transform.position.z + 1.5f);
			plane.GetComponent<DarkPlane>().FadeIn();
		}
		bgMusicController.instance.PlayEffect(AudioEffect_.effect_popupShow);
	}
	
	void OnHideComplete()
	{
		if (plane != null)
		{
			Destroy(plane.GetComponent<DarkPlane>().plane);
			Destroy(plane);
			plane = null;
		}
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
	// Use this for initialization
	void Start () {
		PopUp_SuperClass.isPopUpDisplayedNow = true;
		transform.position = new Vector3(0, 540, Camera.main.transform.position.z + 2);
		_buttonSocialTextGO.text = Localization.GetText("POPUP_SOCIAL_CONNECT");
		_buttonOurPageTextGO.text = Localization.GetText("POPUP_SOCIAL_OURPAGE");
		Show ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The argument is null because OnCloseTap does not use it.
			OnCloseTap(null);
		}
	}
}
