/*
 * Puts a placeholder texture on this object and on each setAlsoFor object, then waits in Update
 * until no load of bundleName is in progress and spawns a loader once. When the loader reports,
 * the AtlasName texture from the bundle and the shared shader go onto every renderer, eventGO is
 * optionally notified, and textureLoaded is set so OnDestroy releases this object's share of the
 * bundle.
 */
using UnityEngine;

public class TextureFromBundle : MonoBehaviour {

		private bool testTextureMode = false;

		public GameObject TextureLoaderPrefab;
	
	public string bundleName ;
	public string AtlasName;
	
	public GameObject[] setAlsoFor;

	private bool textureStartedLoading = false;
	[HideInInspector]
	public bool textureLoaded = false;
	
	private BundleStreemLoader loader;
	
	public bool doNotUnloadTexture = false;
	
	
	public GameObject eventGO;
	public string eventFunction = string.Empty;

	void Start () {

		BundleStreemLoader.doNotUnloadResources = false;

		if(testTextureMode == false)
		{
			this.gameObject.renderer.material.mainTexture = BundleStreemLoader.alphaTexture;

			if(setAlsoFor.Length > 0)
			{
				
				foreach(GameObject go in setAlsoFor)
				{
					go.renderer.material.mainTexture = BundleStreemLoader.alphaTexture;
				}
			}

		}
	}
	

	private void startLoad()
	{
		textureStartedLoading = true;
	
		loader = (Instantiate(TextureLoaderPrefab) as GameObject).GetComponent<BundleStreemLoader>();

		loader.ON_LOAD += LoaderEventHandler;
		loader.LoadTexture(bundleName);

	}

	private void startLoadEventHandler(object sender, LoaderEventArgs e)
	{
		loader.ON_LOAD -= startLoadEventHandler;

		loader.ON_LOAD += LoaderEventHandler;
		loader.LoadTexture(bundleName);
	}
	
	private void LoaderEventHandler(object sender, LoaderEventArgs e)
	{
		// A destroyed component compares equal to null under Unity's equality, so a report
		// arriving after destruction changes nothing.
		if(this != null)
		{
			(sender as BundleStreemLoader).ON_LOAD -= LoaderEventHandler;

			if(testTextureMode == false)
			{
				this.renderer.material.mainTexture =  e.LoadedBundle.Load(AtlasName) as Texture2D;
			}

			this.renderer.material.shader = BundleStreemLoader.shader;

			foreach(GameObject go in setAlsoFor)
			{
				
				if(testTextureMode == false)
				{
					go.renderer.material.mainTexture = e.LoadedBundle.Load(AtlasName) as Texture2D;
				}
				
				go.renderer.material.shader = BundleStreemLoader.shader;
			}

			// The message is only sent when both a target and a function name are given; the
			// loaded object is passed as its argument.
			if(eventGO != null && eventFunction != string.Empty)
			{
				eventGO.SendMessage(eventFunction, this.gameObject);
			}

			textureLoaded = true;
		}

	}

	void Update () {

		if(textureStartedLoading == true)
		{
			// Keeps the placeholder visible whenever the material has no texture while loading is
			// under way.
			if(this.renderer.material.mainTexture == null)
			{
				this.renderer.material.mainTexture = BundleStreemLoader.alphaTexture;
			}
		}

		if(textureStartedLoading == true)
		{
			return;
		}

		// Waiting while another object is loading the same bundle lets this one reuse the cached
		// bundle and raise its count instead of downloading it again.
		if(BundleStreemLoader.textureIsBusy(bundleName) == false)
		{
			startLoad();
		}
	}
	
	void OnDestroy () 
	{
		// Only an object that received a bundle releases it, which keeps the loader's reference
		// count balanced.
		if (textureLoaded == true)
		{
			if (BundleStreemLoader.doNotUnloadResources == false) 
			{
				if (doNotUnloadTexture == false) 
				{
					BundleStreemLoader.unloadBundles (bundleName);
				}
			}
		}
	}
}
