/*
 * Darkens the screen with a black, alpha-blended quad attached to the main camera, fading its
 * alpha up on FadeIn and back down on FadeOut. FadeIn builds the quad once through Init. Both
 * fades run the same per-frame coroutine, which rebuilds a small uniform texture each frame with
 * an alpha interpolated over timeToFullBlack seconds of real time. The two flags choose the branch
 * and are cleared when their fade ends. A completed fade-out destroys the quad and this
 * GameObject, so an instance is gone after its first full fade-out.
 */
using UnityEngine;
using System.Collections;

public class DarkPlane: MonoBehaviour
{
	/// <summary>
	/// Side of the square fade texture; all 16 pixels get the same colour.
	/// </summary>
	private const int textureSize = 4;

	[HideInInspector]
	public GameObject plane;

	private float startTime;

	private bool isFadeIn;
	private bool isFadeOut;

	public float timeToFullBlack = 0.5f;
	/// <summary>
	/// Alpha reached at the end of a fade-in, on the 0–255 byte scale; below 255 the scene stays
	/// partly visible.
	/// </summary>
	public byte maxFadeInValue = 170;

	private bool isInit;

	public DarkPlane()
	{

	}

	public void FadeIn()
	{
		Init();

		if (isFadeIn)
			return;

		isFadeIn = true;
		StartCoroutine(UpdateCoroutine());
	}

	public void FadeOut()
	{
		if (isFadeOut)
			return;

		isFadeOut = true;
		StartCoroutine(UpdateCoroutine());
	}

	private void Init()
	{
		if (isInit)
			return;

		// The texture starts fully transparent, so the quad shows nothing until the first fade
		// frame.
		Texture2D texture = new Texture2D(textureSize, textureSize, TextureFormat.RGBA32, false);

		if (texture == null)
			return;

		Color32[] buf_clr =  new Color32[textureSize * textureSize];

		for (int i = 0; i < buf_clr.Length; i++)
		{
			buf_clr[i] = new Color32(0, 0, 0, 0);
		}

		texture.SetPixels32(buf_clr);
		texture.Apply();

		plane = GameObject.CreatePrimitive(PrimitiveType.Quad);
		plane.transform.parent = Camera.main.transform;
		plane.transform.position = gameObject.transform.position;
		plane.transform.rotation = Quaternion.Euler( -90.0f, 0.0f, 0.0f );
		plane.transform.localScale = new Vector3(Screen.width / 2f, 1, Screen.height / 4f);

		plane.renderer.material.mainTexture = texture;
		plane.renderer.material.shader = Shader.Find("ex2D/Alpha Blended");

		isInit = true;
	}

	private void Start()
	{

	}


	private IEnumerator UpdateCoroutine()
	{
		// Real-time clock, not scaled by Time.timeScale; it is reset on each coroutine start, so
		// each fade measures from its own call.
		startTime = Time.realtimeSinceStartup;

		while(true)
		{
			if (isFadeIn)
			{
				if (plane == null)
					yield return null;

				if((Time.realtimeSinceStartup - startTime) < timeToFullBlack)
				{
					Texture2D texture = new Texture2D(textureSize, textureSize, TextureFormat.RGBA32, false);
					
					Color32[] buf_clr =  new Color32[textureSize * textureSize];
					
					for (int i = 0; i < buf_clr.Length; i++)
					{
						// The fraction of elapsed time drives the alpha: with 0.5 s and 170, an
						// elapsed 0.25 s gives Lerp(0, 170, 0.5) = 85.
						buf_clr[i] = new Color32(0, 0, 0, System.Convert.ToByte(Mathf.Lerp(0.0f, maxFadeInValue, (Time.realtimeSinceStartup - startTime) / timeToFullBlack)));

					}

					texture.SetPixels32(buf_clr);
					texture.Apply();

					plane.renderer.material.mainTexture = texture;

				}
				else
				{
					// Once time runs out, the alpha is pinned at exactly maxFadeInValue, whatever
					// the last interpolated frame was.
					Texture2D texture = new Texture2D(textureSize, textureSize, TextureFormat.RGBA32, false);
					
					Color32[] buf_clr =  new Color32[textureSize * textureSize];
					
					for (int i = 0; i < buf_clr.Length; i++)
					{
						buf_clr[i] = new Color32(0, 0, 0, maxFadeInValue);
					}
					
					texture.SetPixels32(buf_clr);
					texture.Apply();
					
					plane.renderer.material.mainTexture = texture;

					isFadeIn = false;

					yield return null;
				}
			}

			if (isFadeOut)
			{
				if (plane == null)
					yield return null;

				if((Time.realtimeSinceStartup - startTime) < timeToFullBlack)
				{
					Texture2D texture = new Texture2D(textureSize, textureSize, TextureFormat.RGBA32, false);
					
					Color32[] buf_clr =  new Color32[textureSize * textureSize];
					
					for (int i = 0; i < buf_clr.Length; i++)
					{
						buf_clr[i] = new Color32(0, 0, 0, System.Convert.ToByte(Mathf.Lerp(maxFadeInValue, 0.0f, (Time.realtimeSinceStartup - startTime) / timeToFullBlack)));
					}
					
					texture.SetPixels32(buf_clr);
					texture.Apply();
					
					plane.renderer.material.mainTexture = texture;

				}
				else
				{
					Texture2D texture = new Texture2D(textureSize, textureSize, TextureFormat.RGBA32, false);
					
					Color32[] buf_clr =  new Color32[textureSize * textureSize];
					
					for (int i = 0; i < buf_clr.Length; i++)
					{
						buf_clr[i] = new Color32(0, 0, 0, 0);
					}
					
					texture.SetPixels32(buf_clr);
					texture.Apply();

					plane.renderer.material.mainTexture = texture;
					
					isFadeOut = false;

					// Destroying this GameObject also ends this coroutine.
					Destroy(plane);
					Destroy(gameObject);

					yield return null;
				}
			}

			// Resumes once per frame, after rendering.
			yield return new WaitForEndOfFrame();
		}
	}

	private void Update()
	{

	}



}
