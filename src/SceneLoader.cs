/*
 * Runs a loading screen: it shows a random tip, plays a fade on a black layer, frees assets, and
 * then loads in the background the scene named in the static sceneNameToLoad. Start schedules
 * UnloadAllUnusageResource after 0.5 seconds, which schedules preLoader 0.5 seconds later to start
 * the loader coroutine. Update slides a progress clip with the load progress. Once progress
 * reaches 0.9 it fades to black and, after minTime, lets the new scene activate. sceneNameToLoad
 * must be set before this scene starts.
 */
using UnityEngine;
using System.Collections;

public class SceneLoader : MonoBehaviour {

	public static string sceneNameToLoad;
	private const int HelterStringsCount = 16;
	public GameObject ClipingObj;
	public GameObject _prefab_BlackLayers;
	public exSpriteFont text;
	public exSpriteFont textTMP;
	public GameObject helperGO;
	public LoadingHelperProperty[] loadingHelpGeneral;
	public LoadingHelperProperty[] loadingHelpFarm;
	public LoadingHelperProperty[] loadingHelpWinter;
	public LoadingHelperProperty[] loadingHelpSpace;
	public LoadingHelperProperty[] loadingHelpFarm_Field;
	public LoadingHelperProperty[] loadingHelpFarm_Honey;
	public LoadingHelperProperty[] loadingHelpFarm_Musor;
	public LoadingHelperProperty[] loadingHelpWinter_SnowGun;
	public LoadingHelperProperty[] loadingHelpWinter_Eti;
	public LoadingHelperProperty[] loadingHelpWinter_Gift;
	public LoadingHelperProperty[] loadingHelpSpace_CosmoGun;
	public LoadingHelperProperty[] loadingHelpSpace_Worms;
	public LoadingHelperProperty[] loadingHelpSpace_Professor;
	private GameObject _blackLayerGO;
	/// <summary>
	/// Set it to false before loading to hide the tip panel for one load; Start resets it to true.
	/// </summary>
	public static bool isShowTutorial = true;
	private AsyncOperation async = null;
	private float timeCounter = 0;
	private const int LeftPos = 325;
	private const float minTime = 1f;

	private bool once = true;

	private void Awake() {
		SpriteTexturesController.ChangeAllTexturesInScene();
		// Starts the progress clip at its empty position, -325 on x; Update moves it toward 0 as
		// progress rises, so progress 0.5 gives -162.5.
		ClipingObj.transform.position = new Vector3(-325, ClipingObj.transform.position.y, ClipingObj.transform.position.z);
	}

	private void UnloadAllUnusageResource() {
		BundleStreemLoader.unloadAllBundles();
		SpriteTexturesController.removeAllTextures();
		Resources.UnloadUnusedAssets();
		// Unloading and collection run before the load so that the released bundles and textures
		// are freed first; the load itself is put off another 0.5 seconds.
		System.GC.Collect();
		Invoke("preLoader", 0.5f);
	}

	void Start() {
		SetHelperText();
		helperGO.SetActive(isShowTutorial);
		isShowTutorial = true;

		if (SceneLoader.sceneNameToLoad == null) {
			if (Config.isShowDebugMessages) {
				Debug.LogError("Scene not found " + SceneLoader.sceneNameToLoad);
			}
			SceneLoader.sceneNameToLoad = "MenusAll";
			Application.LoadLevel("MenusAll");
		}

		Invoke("UnloadAllUnusageResource", 0.5f);
		_blackLayerGO = (GameObject) Instantiate(_prefab_BlackLayers);
		_blackLayerGO.transform.position = new Vector3(0.5f, 0.5f, -1f);
		AnimationBlackOut();
		bgMusicController.instance.StopSound();
		AppVersion.ShowBanner(true);
	}

	
	void Update () {
		if (async != null) {
			if (this.ClipingObj != null) {
				this.ClipingObj.transform.position = new Vector3(-325 + 325 * async.progress, this.ClipingObj.transform.position.y, this.ClipingObj.transform.position.z);
			}
			
			// While allowSceneActivation is false, Unity holds progress at 0.9, so reaching it
			// means the load is ready.
			if (async.progress >= 0.9f) {
				timeCounter += Time.deltaTime;
				if (once) {
					AnimationBlackIn();
					once = false;
				}
			}
			// timeCounter only grows after the 0.9 mark, so activation waits at least minTime, 1
			// second, after loading is ready.
			if (timeCounter >= minTime) {
				AppVersion.HideBanner();
				async.allowSceneActivation = true;
			}
		}
	}

	private void AnimationBlackIn() {
		Animation ani = _blackLayerGO.GetComponent<Animation>();
		ani.Play("GUIFadeIn");
	}

	private void AnimationBlackOut() {
		Animation ani = _blackLayerGO.GetComponent<Animation>();
		ani.Play("GUIFadeOut");
	}
	
	private void preLoader() {
		StartCoroutine("loader");
	}
	
	IEnumerator loader() {
		async = Application.LoadLevelAsync(sceneNameToLoad);
		// Activation is held back so Update can finish the fade before the scene switches.
		async.allowSceneActivation = false;
		// Cleared once the load starts, so a later loading screen with no new name falls back to
		// the menu scene.
		sceneNameToLoad = null;
		async.priority = 0;
	    yield return async;
    }

	/// <summary>
	/// Uses the level-specific list when the current level matches a VideoController level and that
	/// list is non-empty. Otherwise it uses the general tips plus one theme list chosen by level
	/// number. Picks one tip at random, or returns an empty string if there are none.
	/// </summary>
	private string GetHelpTextController() {
		bool isSpecialHelpController = false;

		int levelToShow = Config.getCurrenLevel();
		System.Collections.Generic.List<LoadingHelperProperty> itemSet = new System.Collections.Generic.List<LoadingHelperProperty>();
		if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_FERM_FIELD) {
			foreach (LoadingHelperProperty p in this.loadingHelpFarm_Field) {
				itemSet.Add(p);
			}
		} else if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_FERM_HONEY) {
			foreach (LoadingHelperProperty p in this.loadingHelpFarm_Honey) {
				itemSet.Add(p);
			}
		} else if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_FERM_MUDAK) {
			foreach (LoadingHelperProperty p in this.loadingHelpFarm_Musor) {
				itemSet.Add(p);
			}
		} else if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_WINTER_SNOWGUN) {
			foreach (LoadingHelperProperty p in this.loadingHelpWinter_SnowGun) {
				itemSet.Add(p);
			}
		} else if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_WINTER_ELECTRO) {
			foreach (LoadingHelperProperty p in this.loadingHelpWinter_Eti) {
				itemSet.Add(p);
			}
		} else if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_WINTER_GIFT) {
			foreach (LoadingHelperProperty p in this.loadingHelpWinter_Gift) {
				itemSet.Add(p);
			}
		} else if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_SPACE_COSMOGUN) {
			foreach (LoadingHelperProperty p in this.loadingHelpSpace_CosmoGun) {
				itemSet.Add(p);
			}
		} else if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_SPACE_WORMS) {
			foreach (LoadingHelperProperty p in this.loadingHelpSpace_Worms) {
				itemSet.Add(p);
			}
		} else if (levelToShow == VideoController.LEVEL_VIDEO_MOVIE_SPACE_PROFESOR) {
			foreach (LoadingHelperProperty p in this.loadingHelpSpace_Professor) {
				itemSet.Add(p);
			}
		}

		if (itemSet.Count == 0 || isSpecialHelpController) {
			for (int i = 0;i<this.loadingHelpGeneral.Length;i++) {
				itemSet.Add(this.loadingHelpGeneral[i]);
			}
			// Levels above 35, or exactly 16 or 600, add space tips; above 20, or 8 or 400, add
			// winter tips; all others add farm tips, so level 25 gets winter.
			if (levelToShow > 35 || levelToShow == HelterStringsCount  || levelToShow == 600) {
				foreach (LoadingHelperProperty item in this.loadingHelpSpace) {
					itemSet.Add(item);
				}
			} else if (levelToShow > 20 || levelToShow == 8 || levelToShow == 400) {
				foreach (LoadingHelperProperty item in this.loadingHelpWinter) {
					itemSet.Add(item);
				}
			} else {
				foreach (LoadingHelperProperty item in this.loadingHelpFarm) {
					itemSet.Add(item);
				}
			}
		}
		if (itemSet.Count == 0) {
			return string.Empty;
		}
		int index = UnityEngine.Random.Range(0, itemSet.Count);
		return itemSet[index].GetText();
	}

	private void SetHelperText() {
		if (this.text == null) {
			return;
		}
		string helpText = this.GetHelpTextController();
		this.SetDescription(helpText, this.text, this.textTMP, 500f);
	}

	/// <summary>
	/// Word-wraps str into fontToShow, measuring each word with tmpFont, which is active only while
	/// measuring. The string is first split into words at spaces, and each newline is kept as its
	/// own "\n" token; an empty string yields no tokens.
	/// </summary>
	private void SetDescription(string str, exSpriteFont fontToShow, exSpriteFont tmpFont, float MAX_WIDTH = 330) {
		System.Collections.Generic.List<string> a = new System.Collections.Generic.List<string>();
		int i = 0;
		do {
			int j = str.IndexOf(" ", i);
			int k = str.IndexOf("\n", i);
			// A newline found before the next space ends the word there and is recorded as a break
			// token.
			if (k < j && k != -1) {
				string d = str.Substring(i, k - i);
				a.Add(d);
				a.Add("\n");
				i = k + 1;
			} else {
				if (j == -1) {
					j = str.Length;
					if (j - i <= 0) {
						break;
					}
				}
				string s = str.Substring(i, j - i);
				a.Add(s);
				i = j + 1;
			}
		} while (i < str.Length);
		tmpFont.gameObject.SetActive(true);
		fontToShow.text = string.Empty;
		float widthNew = 0;
		fontToShow.Commit();
		for (i = 0; i < a.Count; i++) {
			string str2 = a[i];
			if (str2 == "\n") {
				fontToShow.text += "\n";
				widthNew = 0;
			} else {
				str2 += " ";
				tmpFont.text = str2;
				tmpFont.Commit();
				// A word wraps when it would push the line past MAX_WIDTH, but never on an empty
				// line, so an overlong word sits alone. With MAX_WIDTH 500, a line at 450 and a
				// word 80 wide, 530 exceeds the limit, so the new line starts at 80.
				if (widthNew + tmpFont.boundingRect.width > MAX_WIDTH && widthNew > 0) {
					fontToShow.text += "\n";
					widthNew = tmpFont.boundingRect.width;
				} else {
					widthNew += tmpFont.boundingRect.width;
				}
				fontToShow.text += str2;
			}
		}
		tmpFont.gameObject.SetActive(false);
	}
	
	void OnDestroy() {
		SpriteTexturesController.removeAllTextures();
		AppVersion.HideBanner();
	}
}
