/*
 * Flashes a translucent colored plane over the camera view: FadeIn raises its alpha from 0 to
 * maxFadeInValue, then FadeOut drops it back to 0, each half taking timeToFullBlack seconds of
 * real time. All state is static, so there is one flash shared by all callers, and an instance of
 * this component must be running Update for the flash to advance. Init builds a small solid-color
 * texture and a plane primitive parented to the main camera. When the fade-out ends, the plane is
 * destroyed and isInit is cleared, so the next FadeIn builds a new one.
 */
using UnityEngine;

public class attackPlane : MonoBehaviour
{	
	/// <summary>
	/// Only the RGB of color is used; every texture gets its alpha from the fade.
	/// </summary>
	public static Color32 color;	
	
	public static float timeToFullBlack = 0.2f;	
	
	
	/// <summary>
	/// Peak alpha as a byte out of 255; 170 gives about two thirds opacity.
	/// </summary>
	public static byte maxFadeInValue = 170;
	
	static GameObject plane;
	
	static float startTime;
	
	static bool isFadeIn = false;
	static bool isFadeOut = false;
	static bool isInit = false;
	
	static Vector3 planePosition;
	
	static int textureSize = 4;
	
	static GameObject thisGO;
	
	public static void Blink()
	{
		FadeIn();
	}
	
	public static void SetPosition(Vector3 pos)
	{
		// Read only when Init creates the plane, so it must be set before the flash starts to have
		// any effect.
		planePosition = pos;
	}
	
	
	public static void FadeIn()
	{
		Init ();
		// A second call while fading in is ignored and does not restart the timer.
		if (isFadeIn)
		{
			return;
		}			
		// Real time is used, so the flash also runs while Time.timeScale is 0.
		startTime = Time.realtimeSinceStartup;
		isFadeIn = true;
	}
	
	public static void FadeOut()
	{
		// Does not call Init; Update returns early while plane is null.
		if (isFadeOut)
		{
			return;
		}			
		startTime = Time.realtimeSinceStartup;
		isFadeOut = true;
	}	
	
	static void Init()
	{
		if (isInit)
		{
			return;
		}
		
		Texture2D _texture = new Texture2D(textureSize,textureSize,TextureFormat.ARGB32,false);
		
		if (_texture == null)
		{
			return;
		}
		Color32[] fillColorArray = new Color32[textureSize * textureSize];
        for(int i = 0; i < fillColorArray.Length; ++i)
        {
            fillColorArray[i] = new Color32( color.r ,color.g, color.b, 0);
        }	
		_texture.SetPixels32(fillColorArray);
		
		_texture.Apply();		
		
		plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
		
		plane.transform.parent = Camera.main.transform;	
		plane.transform.position = planePosition;
		// A plane primitive faces up, so a -90 degree turn about x makes it face along -z, toward
		// the camera.
		plane.transform.rotation = Quaternion.Euler(new Vector3(-90,0,0));
		// Scale comes from the screen size in pixels; e.g. a 1024x768 screen gives x 512 and z
		// 192.
		plane.transform.localScale = new Vector3(Screen.width/2.0f, 1.0f, Screen.height/4.0f);		
	
		// The first texture is fully transparent, so nothing shows until Update writes a faded
		// texture.
		plane.renderer.material.mainTexture = _texture;	
		plane.renderer.material.shader = Shader.Find("ex2D/Alpha Blended");		
		isInit = true;
	}
	
	void Awake()
	{
		if (thisGO == null)
		{
			thisGO = gameObject;
		}
	}
	
	void Start () 
	{
				
	}
	
	void Update ()
	{
		if (isFadeIn)
		{
			if (plane == null)
			{
				return;
			}
			if ((Time.realtimeSinceStartup - startTime) < timeToFullBlack)
			{
				Texture2D _texture = new Texture2D(textureSize,textureSize,TextureFormat.ARGB32,false);
				
				Color32[] fillColorArray = new Color32[textureSize * textureSize];
		        for(int i = 0; i < fillColorArray.Length; ++i)
        		{		
					// Alpha rises linearly with real time; e.g. 0.1 s into the default 0.2 s gives
					// Lerp(0, 170, 0.5) = 85.
					fillColorArray[i] = new Color32( color.r ,color.g, color.b, System.Convert.ToByte(Mathf.Lerp(0, maxFadeInValue, (Time.realtimeSinceStartup - startTime) / (timeToFullBlack))));
	        	}	
				_texture.SetPixels32(fillColorArray);				
				_texture.Apply();
				plane.renderer.material.mainTexture = _texture;
			}
			else
			{
				Texture2D _texture = new Texture2D(textureSize,textureSize,TextureFormat.ARGB32,false);
				
				Color32[] fillColorArray = new Color32[textureSize * textureSize];
		        for(int i = 0; i < fillColorArray.Length; ++i)
        		{		
					fillColorArray[i] = new Color32( color.r ,color.g, color.b, maxFadeInValue);
	        	}	
				_texture.SetPixels32(fillColorArray);				
				_texture.Apply();
				plane.renderer.material.mainTexture = _texture;
				isFadeIn = false;
				// FadeOut starts right away with a new start time, so the flash does not hold at
				// peak strength.
				FadeOut();
			}
		}
		if (isFadeOut)
		{
			if (plane == null)
			{
				return;
			}			
			if ((Time.realtimeSinceStartup - startTime) < timeToFullBlack)
			{
				Texture2D _texture = new Texture2D(textureSize,textureSize,TextureFormat.ARGB32,false);
				
				Color32[] fillColorArray = new Color32[textureSize * textureSize];
		        for(int i = 0; i < fillColorArray.Length; ++i)
        		{	
					fillColorArray[i] = new Color32( color.r ,color.g, color.b, System.Convert.ToByte(Mathf.Lerp(maxFadeInValue, 0, (Time.realtimeSinceStartup - startTime) / timeToFullBlack)));
	        	}	
				_texture.SetPixels32(fillColorArray);				
				_texture.Apply();
				plane.renderer.material.mainTexture = _texture;
			}
			else
			{
				Texture2D _texture = new Texture2D(textureSize,textureSize,TextureFormat.ARGB32,false);
				
				Color32[] fillColorArray = new Color32[textureSize * textureSize];
		        for(int i = 0; i < fillColorArray.Length; ++i)
        		{		
					fillColorArray[i] = new Color32( color.r ,color.g, color.b, 0);
	        	}	
				_texture.SetPixels32(fillColorArray);				
				_texture.Apply();
				plane.renderer.material.mainTexture = _texture;
				isFadeOut = false;
				
				// Destroying the plane and clearing isInit makes the next flash build a fresh
				// plane and texture.
				Destroy(plane);				
				isInit = false;;	
			}
		}
	}	
}
