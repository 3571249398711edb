/*
 * Fades an exSprite's color between startColor and endColor over timeFadeIn and timeFadeOut
 * seconds, driven from Update. StartFadeIn and StartFadeOut record the start time and set a
 * direction flag. When a fade reaches its target color, loop mode starts the opposite fade, so
 * Loop alternates in and out until StopLoop lets the current fade-out end the cycle. Start begins
 * the loop on its own while isAutomaticlyPlayLoop is set.
 */
using UnityEngine;

public class SpriteFadeInOut : MonoBehaviour {
	
	exSprite selfSprite;
	
	public Color32 startColor;
	public Color32 endColor;
	
	bool isInit = false;
	
	bool isLoopStop = false;
	bool isLoop = false;
	bool isFadeIn = false;
	bool isFadeOut = false;	
	
	float startTime = 0f;	
	
	public float timeFadeIn = 1f;
	public float timeFadeOut = 1f;
	public bool isAutomaticlyPlayLoop = true;

	void OnInit()
	{
		if (isInit)
		{
			return;
		}
		isInit = true;
		selfSprite = gameObject.GetComponent<exSprite>();
	}
	
	public void StartFadeIn()
	{
		OnInit();
		startTime = Time.time;
		isFadeIn = true;
	}
	
	public void StartFadeOut()
	{
		OnInit();
		startTime = Time.time;
		isFadeOut = true;
	}
	
	/// <summary>
	/// Ends any fade at once and snaps back to startColor without clearing isLoop. It needs OnInit
	/// to have run, because selfSprite is set there.
	/// </summary>
	public void Stop()
	{
		isFadeIn = false;
		isFadeOut = false;
		selfSprite.color = startColor;
	}
	
	/// <summary>
	/// Takes effect after the next completed fade-out; a running fade-in still hands over to one
	/// more fade-out.
	/// </summary>
	public void StopLoop()
	{
		isLoopStop = true;
	}
	
	/// <summary>
	/// Ignored while a fade is running, so repeated calls, such as the once-a-second slot status
	/// check, do not restart the cycle.
	/// </summary>
	public void Loop()
	{
		OnInit();
		if (isFadeIn || isFadeOut)
		{
			return;
		}	
		isLoopStop = false;
		isLoop = true;		
		StartFadeIn();
	}
	
	void Start () {
		OnInit();
		if (isAutomaticlyPlayLoop)
		{
			Loop();
		}	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!(isFadeIn || isFadeOut))
		{
			return;
		}
		
		float curTime = timeFadeIn;
		
		Color32 c1 = startColor;
		Color32 c2 = endColor;
		
		if (isFadeOut)
		{
			c1 = endColor;
			c2 = startColor;
			curTime = timeFadeOut;
		}				
		
		// Fraction of the fade elapsed, capped at 1; e.g. 0.5 s into a 1 s fade gives 0.5.
		float LerpTime = ((Time.time - startTime) / curTime);
		if (LerpTime > 1f)
		{
			LerpTime = 1f;
		}
		
		// Color32 channels are bytes 0-255, so each channel is lerped as a float, kept from
		// passing its target, and divided by 255 when the Color is built.
		float colorR = Mathf.Lerp (c1.r, c2.r, LerpTime);				
		if (c1.r < c2.r)
		{
			if (colorR >= c2.r)
			{
				colorR = c2.r;
			}	
		}
		else
		if (c1.r > c2.r)
		{		
			if (colorR <= c2.r)
			{
				colorR = c2.r;
			}	
		}
		
		float colorG = Mathf.Lerp (c1.g, c2.g, LerpTime);				
		if (c1.g < c2.g)
		{
			if (colorG >= c2.g)
			{
				colorG = c2.g;
			}	
		}
		else
		if (c1.g > c2.g)
		{
			if (colorG <= c2.g)
			{
				colorG = c2.g;
			}	
		}
		
		float colorB = Mathf.Lerp (c1.b, c2.b, LerpTime);				
		if (c1.b < c2.b)
		{
			if (colorB >= c2.b)
			{
				colorB = c2.b;
			}	
		}
		else
		if (c1.b > c2.b)
		{
			if (colorB <= c2.b)
			{
				colorB = c2.b;
			}	
		}
		
		float colorA = Mathf.Lerp (c1.a, c2.a, LerpTime);				
		if (c1.a < c2.a)
		{
			if (colorA >= c2.a)
			{
				colorA = c2.a;
			}	
		}
		else
		if (c1.a > c2.a)
		{
			if (colorA <= c2.a)
			{
				colorA = c2.a;
			}	
		}
		
		// Once all four channels hit the target, the final color is applied and, in loop mode, the
		// opposite fade starts.
		if ( colorR == c2.r && colorG == c2.g && colorB == c2.b && colorA == c2.a)
		{
			selfSprite.color = new Color(colorR / 255,colorG/255,colorB/255,colorA/255);			
			
			if (isFadeIn)
			{
				isFadeIn = false;
				if (isLoop)
				{
					StartFadeOut();
				}
			}
			else
			if (isFadeOut)
			{
				isFadeOut = false;
				if (isLoop)
				if (isLoopStop == false)
				{
					StartFadeIn();
				}
			}
			return;
		}		
		selfSprite.color = new Color(colorR / 255,colorG/255,colorB/255,colorA/255);					
	}
}
