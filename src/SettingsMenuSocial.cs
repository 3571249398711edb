/*
 * Facebook and Twitter settings submenu: each network has an auto-share toggle and a logout button
 * that expands into a yes/no confirmation. SetButtonsStatus derives every button's look from
 * Config.FBauth, TwitterBinding.isLoggedIn() and the stored auto-share flags. It is rerun after
 * Start, after a confirmed logout and when the connect popup invokes its completion callback. The
 * isFBLogoutFull and isTWLogoutFull flags record whether each confirmation is open, and
 * SetLogoutState applies that state to the button sprite, its logo and the yes/no buttons.
 */
using UnityEngine;

public class SettingsMenuSocial : SettingsNextLevelMenu {
    /// <summary>
    /// Atlas sprite names for the collapsed and the expanded logout button, chosen in
    /// SetLogoutState.
    /// </summary>
    private const string Logout = "SettingsMenuSocial_LogOut";
    private const string LogoutFull = "SettingsMenuSocial_LogOut-full";
    public buttons3 ButtonFBAutoShare,
                    ButtonFbLogout,
                    ButtonFBLoguotYES,
                    ButtonFBLoguotNO,
                    ButtonTWAutoShare,
                    ButtonTWLogout,
                    ButtonTWLoguotYES,
                    ButtonTWLoguotNO;

    public GameObject prefab_SocialConnect;

    /// <summary>
    /// Each flag is true while the matching logout confirmation is shown: the logout click sets it,
    /// and yes or no clears it.
    /// </summary>
    bool  isFBLogoutFull = false,
          isTWLogoutFull = false;
    /// <summary>
    /// Uses both logout buttons and both auto-share buttons without null checks, so all four must
    /// be assigned. The auto-share buttons also need a child named "Text" that carries a
    /// buttonLang.
    /// </summary>
    void SetButtonsStatus() {
        //check logout buttons state
        ButtonFbLogout.gameObject.SetActive(Config.FBauth);
        // A logout button is visible only while its network is logged in.
        ButtonTWLogout.gameObject.SetActive(TwitterBinding.isLoggedIn());
        //check ButtonFBAutoShare
        if (!Config.FBauth) {
            // When not connected, the auto-share button shows the connect prompt instead of an
            // on/off label. Refresh is called because setting KEY alone does not update the text.
            ButtonFBAutoShare.transform.FindChild("Text").GetComponent<buttonLang>().KEY = "POPUP_SOCIAL_CONNECT";
            ButtonFBAutoShare.transform.FindChild("Text").GetComponent<buttonLang>().Refresh();
        } else {
            AutoShareProcess(ButtonFBAutoShare, Config.isFBAutoShare);
        }
        //check ButtonTWAutoShare
        if (!TwitterBinding.isLoggedIn()) {
            ButtonTWAutoShare.transform.FindChild("Text").GetComponent<buttonLang>().KEY = "POPUP_SOCIAL_CONNECT";
            ButtonTWAutoShare.transform.FindChild("Text").GetComponent<buttonLang>().Refresh();
        } else {
            AutoShareProcess(ButtonTWAutoShare, Config.isTWAutoShare);
        }
    }

    protected override void Start() {
        base.Start();
        if (ButtonFBAutoShare != null) {
            ButtonFBAutoShare.doUpAction = FBAutoShareClickProcess;
        }

        if (ButtonFbLogout!= null) {
            ButtonFbLogout.doUpAction = FBLogOutClickProcess;
        }
        
        if (ButtonFBLoguotYES != null) {
            ButtonFBLoguotYES.doUpAction = FBLogOutYESClickProcess;
        }

        if (ButtonFBLoguotNO != null) {
            ButtonFBLoguotNO.doUpAction = FBLogOutNOClickProcess;
        }

        if (ButtonTWAutoShare != null) {
            ButtonTWAutoShare.doUpAction = TWAutoShareClickProcess;
        }

        if (ButtonTWLogout!= null) {
            ButtonTWLogout.doUpAction = TWLogOutClickProcess;
        }
        
        if (ButtonTWLoguotYES != null) {
            ButtonTWLoguotYES.doUpAction = TWLogOutYESClickProcess;
        }

        if (ButtonTWLoguotNO != null) {
            ButtonTWLoguotNO.doUpAction = TWLogOutNOClickProcess;
        }
        // Runs after the handlers are wired so the initial labels and visibility match the current
        // login state.
        SetButtonsStatus();
    }

	/// <summary>
	/// Resets the Facebook confirmation flag before the base hides the buttons and destroys the
	/// menu.
	/// </summary>
	public override void DoDestroy (float delay = 1.0f) {
        isFBLogoutFull = false;
        base.DoDestroy(delay);
	}

    void FBAutoShareClickProcess(buttons3 _button) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
        if (!Config.FBauth) {
            // Not connected: the tap opens the connect popup instead of toggling, and
            // OnSocialMessageHide refreshes this menu when the popup invokes actionOnShowComplete.
            GameObject prefab_socialConnectPopup = Instantiate(prefab_SocialConnect) as GameObject;
            prefab_socialConnectPopup.GetComponent<SocialNet_Main>().SetWndType(SocialNet_Main.POPUP_TYPE.FACEBOOK);
            prefab_socialConnectPopup.GetComponent<SocialNet_Main>().actionOnShowComplete = OnSocialMessageHide;
            return;
        } else {
            // Connected: flips the stored preference and relabels the tapped button to match.
            Config.isFBAutoShare = !Config.isFBAutoShare;
            AutoShareProcess(_button, Config.isFBAutoShare);
        }
    }

    /// <summary>
    /// Sets the label key to the on or off text for state and refreshes it. It also plays the tap
    /// effect, so the sound plays whenever this runs, including from SetButtonsStatus.
    /// </summary>
    void AutoShareProcess(buttons3 button, bool state) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
        buttonLang _lang = null;
        if (state) {
            _lang = button.transform.FindChild("Text").GetComponent<buttonLang>();
            _lang.KEY = "SETTINGS-SOCIAL_AUTO-SHARE-ON";
        } else {
            _lang = button.transform.FindChild("Text").GetComponent<buttonLang>();
            _lang.KEY = "SETTINGS-SOCIAL_AUTO-SHARE-OFF";
        }

        _lang.Refresh();
    }

    void FBLogOutClickProcess(buttons3 _button) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);

        // There is nothing to confirm when Facebook is not authorised, so the tap does nothing
        // further.
        if (!Config.FBauth) {
            return;
        }

        isFBLogoutFull = true;
        buttons3[] buttons = new buttons3[2];
        buttons[0] = ButtonFBLoguotYES;
        buttons[1] = ButtonFBLoguotNO;

        SetLogoutState(ButtonFbLogout, isFBLogoutFull, buttons);

    }
    void FBLogOutYESClickProcess(buttons3 _button) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
        // After the plugin logout, the auth and auto-share flags are cleared here, so the
        // SetButtonsStatus call below hides the logout button and shows the connect prompt.
        FacebookPlugin.logout();
        Config.FBauth = false;
        Config.isFBAutoShare = false;
        isFBLogoutFull = false;
    
        buttons3[] buttons = new buttons3[2];
        buttons[0] = ButtonFBLoguotYES;
        buttons[1] = ButtonFBLoguotNO;
        // Collapses the confirmation before the status refresh.
        SetLogoutState(ButtonFbLogout, isFBLogoutFull, buttons);

        SetButtonsStatus();
    }
    void FBLogOutNOClickProcess(buttons3 _button) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
        isFBLogoutFull = false;
        buttons3[] buttons = new buttons3[2];
        buttons[0] = ButtonFBLoguotYES;
        buttons[1] = ButtonFBLoguotNO;
        SetLogoutState(ButtonFbLogout, isFBLogoutFull, buttons);

    }
    
    /// <summary>
    /// Applies the expanded look (state true) or the collapsed look: sprite LogoutFull or Logout,
    /// logo at local x 175 or 275, and the yes/no buttons active or inactive. If the button has no
    /// exSprite, it returns before changing anything, including the yes/no buttons.
    /// </summary>
    void SetLogoutState(buttons3 button, bool state, buttons3[] additionalButtons) {
        exSprite _buttonSprite = button.gameObject.GetComponent<exSprite>();
        if (_buttonSprite == null) {
            return;
        }
        // The sprite is looked up by name in the button's current atlas, so both names must exist
        // there.
        _buttonSprite.SetSprite(_buttonSprite.atlas, _buttonSprite.atlas.GetIndexByName(state? LogoutFull : Logout));

        // Expects a child named "Logo".
        Transform btnLogo = button.transform.FindChild("Logo");
        if(state) {
            btnLogo.localPosition = new Vector3(175,0,-1);

        } else {
            btnLogo.localPosition = new Vector3(+275f,0,-1);
        }

        foreach(buttons3 btn in additionalButtons) {
            btn.gameObject.SetActive(state);        
        }
    }
    #region TW methods
    void TWAutoShareClickProcess(buttons3 _button) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);

        if (!TwitterBinding.isLoggedIn()) {
            GameObject prefab_socialConnectPopup = Instantiate(prefab_SocialConnect) as GameObject;
            prefab_socialConnectPopup.GetComponent<SocialNet_Main>().SetWndType(SocialNet_Main.POPUP_TYPE.TWITTER);
            prefab_socialConnectPopup.GetComponent<SocialNet_Main>().actionOnShowComplete = OnSocialMessageHide;
            return;
        } else {
            Config.isTWAutoShare = !Config.isTWAutoShare;
            AutoShareProcess(_button, Config.isTWAutoShare);
        }

    }

    void TWLogOutClickProcess(buttons3 _button) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);

        // In the Editor the login check is skipped, so the confirmation opens even without a
        // Twitter session.
        if (!Application.isEditor && !TwitterBinding.isLoggedIn()) {
            return;
        }

        isTWLogoutFull = true;
        buttons3[] buttons = new buttons3[2];
        buttons[0] = ButtonTWLoguotYES;
        buttons[1] = ButtonTWLoguotNO;

        // Passes the tapped button, which is ButtonTWLogout because Start wires only that button
        // to this handler.
        SetLogoutState(_button, isTWLogoutFull, buttons);
    }
    void TWLogOutYESClickProcess(buttons3 _button) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
        // No local auth flag is cleared here, because SetButtonsStatus reads
        // TwitterBinding.isLoggedIn() directly.
        TwitterBinding.logout();
        Config.isTWAutoShare = false;
        isTWLogoutFull = false;

        buttons3[] buttons = new buttons3[2];
        buttons[0] = ButtonTWLoguotYES;
        buttons[1] = ButtonTWLoguotNO;
        SetLogoutState(ButtonTWLogout, isTWLogoutFull, buttons);

        SetButtonsStatus();
    }
    void TWLogOutNOClickProcess(buttons3 _button) {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
        isTWLogoutFull = false;
        buttons3[] buttons = new buttons3[2];
        buttons[0] = ButtonTWLoguotYES;
        buttons[1] = ButtonTWLoguotNO;
        SetLogoutState(ButtonTWLogout, isTWLogoutFull, buttons);

    }
    #endregion

    void OnSocialMessageHide() {
        SetButtonsStatus();
    }
}
