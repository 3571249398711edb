/*
 * Loads asset bundles from the platform's streaming assets folder and caches them in static
 * dictionaries keyed by path, with a reference count and a busy flag for each path. Each loader
 * object runs one coroutine: the first request for a path downloads it, later ones reuse the
 * cached bundle and raise its count, and either way ON_LOAD fires with the bundle before the
 * loader destroys itself. unloadBundles lowers the count and unloads at zero; unloadAllBundles
 * drops every entry.
 */
using System;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BundleStreemLoader : MonoBehaviour {
	public Texture2D alphaRect;
	public Shader _shader;

	public static Texture2D alphaTexture;
	public static Shader shader;
	public static bool doNotUnloadResources = false;

	public static string ver = "v1.3";

	public delegate void OnLoadHandler(object sender, LoaderEventArgs e);
	public event OnLoadHandler ON_LOAD;

	public static bool isBusy = false;
	
	private AssetBundle bundleAsset;
	
	void Awake()
	{
		alphaTexture = alphaRect;
		
		// Only a loader that finds no shader set yet assigns it, while alphaTexture is overwritten
		// by each loader that wakes.
		if(shader == null)
		{
			shader = _shader;
		}
	}

	static Dictionary<string,AssetBundle> texturHash = new Dictionary<string, AssetBundle> ();
	static Dictionary<string,int> texturHashCount = new Dictionary<string, int> ();
	static Dictionary<string,bool> texturHashIsBusy = new Dictionary<string, bool> ();
	
	public static void unloadBundles(string path)
	{
		if (texturHash.ContainsKey (path))
		{
			texturHashCount[path]--;

			// With two users the count goes from 2 to 1 on the first call, and only the second
			// call unloads the bundle and removes its entries.
			if(texturHashCount[path] < 1)
			{
				texturHash [path].Unload (true);
				texturHash.Remove (path);
				texturHashCount.Remove (path);
				texturHashIsBusy.Remove (path);
			}
		}
	}

	public static void unloadAllBundles()
	{
		foreach(KeyValuePair<string,AssetBundle> kvp in texturHash)
		{
			if(kvp.Value != null)
			{
				kvp.Value.Unload(true);
			}
		}

		texturHash = new Dictionary<string, AssetBundle> ();
		texturHashCount = new Dictionary<string, int> ();
		texturHashIsBusy = new Dictionary<string, bool> ();
	}

	static void printf(string text)
	{
	}

	public static bool textureIsBusy(string path)
	{
		if (texturHashIsBusy.ContainsKey (path))
		{
			return texturHashIsBusy[path];
		}
		else
		{
			return false;
		}
	}

	public void LoadTexture(string url)
	{
		StartCoroutine("LoadStreemAsset", url);
	}
	
	IEnumerator LoadStreemAsset(string path)
	{
		bool isExist = texturHashIsBusy.ContainsKey (path);

		if (!isExist)
		{
			WWW www = new WWW(devicePath(path));
			www.threadPriority = ThreadPriority.Normal;

			// Adding the busy entry before yielding lets textureIsBusy report true while the
			// download runs.
			texturHashIsBusy.Add(path, true);
			isBusy = true;
			yield return www;
			texturHashIsBusy[path] = false;
			
			AssetBundle loaded = string.IsNullOrEmpty(www.error) ? www.assetBundle : null;
			if (loaded != null)
			{
				texturHash.Add(path, loaded);
				texturHashCount.Add(path, 1);
			}
			else
			{
				// A failed download removes the busy entry so a later request downloads again, and
				// ON_LOAD still fires with a null bundle.
				texturHashIsBusy.Remove(path);
			}
		
			bundleAsset = loaded;

		} else 
		{
			bundleAsset = texturHash[path];
			texturHashCount[path]++;
		}

		OnLoadEvent(bundleAsset);
		
		isBusy = false;
		
		// The loader object destroys itself after reporting, so each instance serves a single
		// request.
		Destroy(gameObject);
	}
	
	protected virtual void OnLoadEvent(AssetBundle texture)
	{
		
		if (ON_LOAD != null)
		{
			ON_LOAD(this ,new LoaderEventArgs(texture));
		}
	}
	
	private string devicePath(string assestName)
	{
		string path = string.Empty;
		string addPath = "/";
		
		path = Application.streamingAssetsPath;

		//lets resolve a path to the asset for a device
		if (!path.Contains("://"))
		{
			path = "file://" + path;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		
			addPath += "ios/" ;

		}

		else if(Application.platform == RuntimePlatform.Android)
		{

			addPath += "android/" ;

		}

		path = path + addPath + assestName + ".unity3d";

		return path;
	}
	
}
/// <summary>
/// Carries the bundle given to ON_LOAD, which is null after a failed download.
/// </summary>
public class LoaderEventArgs {
	public LoaderEventArgs(AssetBundle loadedTexture)
	{
		
		LoadedBundle = loadedTexture;
	}
	
	public AssetBundle LoadedBundle { get; private set; }
}
