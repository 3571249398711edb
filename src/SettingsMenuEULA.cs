/*
 * Settings submenu that wires four buttons: three open web pages whose path includes the current
 * language code, and one reveals a prefab after a delay. Start runs the base show animation and
 * then assigns each non-null button's doUpAction. Every handler plays the settings tap effect
 * before doing its work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SettingsMenuEULA : SettingsNextLevelMenu {
    public buttons2 ButtonEULA,
                    ButtonPriv,
                    ButtonTOS,
                    ButtonAuthors;

    public GameObject AboutPrefab;
    private bool isAboutPrefabCreated = false;
    protected override void Start() {
        base.Start();
        if (ButtonEULA != null) {
            ButtonEULA.doUpAction = EULAClickProcess;
        }
        if (ButtonPriv != null) {
            ButtonPriv.doUpAction = PrivClickProcess;
        }
        if (ButtonTOS != null) {
            ButtonTOS.doUpAction = ToSClickProcess;
        }
        if (ButtonAuthors != null) {
            ButtonAuthors.doUpAction = CreditsClickProcess;
        }   	
    }
    private void Update() {

    }
 
    /// <summary>
    /// Returns Config.getCurrentLang(), except that the code "sp" is replaced by "es" before it
    /// goes into a link path.
    /// </summary>
    string LangWrapper() {
        string lang = Config.getCurrentLang();
        if (lang == "sp") {
            lang = "es";
        }
        return lang;
    }

    void EULAClickProcess() {
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
 
        // The language code fills one path segment between fixed parts, so "en" yields
        // .../US/en/OTHER/.
        Application.OpenURL("http://legal.example/legalapp/mobileeula/US/" + LangWrapper() + "/OTHER/");
    }

	void PrivClickProcess()
	{
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);

        Application.OpenURL("http://legal.example/legalapp/WEBPRIVACY/US/"+LangWrapper()+"/PC/");
	}


	void ToSClickProcess()
	{
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);

        Application.OpenURL("http://legal.example/legalapp/WEBTERMS/US/"+LangWrapper()+"/PC/");
	}

	void CreditsClickProcess()
	{
        bgMusicController.instance.PlayEffect(AudioEffect_.effect_settingButtonTap);
        // The flag is set right after the coroutine starts. Later taps, during or after the delay,
        // neither hide the buttons again nor create a second prefab for this menu instance.
        if (! isAboutPrefabCreated) {
            this.HideButtons();
            // The prefab appears one second after the buttons begin their staggered shrink.
            StartCoroutine(InstantiateWitDelay(1.0f));
            isAboutPrefabCreated = true;

        }
	}

    IEnumerator InstantiateWitDelay(float delay) {
        yield return new WaitForSeconds(delay);
        // Created without a parent at the prefab's own position, and this menu keeps no reference
        // to it.
        Instantiate(AboutPrefab);

    }
}
