/*
 * Counts a sprite-font label up (or down, for a negative increaseTo) from the number it already
 * shows, frame by frame in Update. When the count reaches its target, it sends eventStr with
 * eventDescription to eventGO 0.1 seconds later. StartIncrease starts each run.
 */
using System;
using UnityEngine;

public class IncreaseNumerical : MonoBehaviour
{

	public GameObject eventGO;
	public string eventStr;
	public string eventDescription;

	public float timeTotal = 0.5f;
	public int 	increaseTo = 100;

	exSpriteFont text;
	bool isInit = false;
	bool isStart = false;
	float startTime = 0;
	int beginValue = 0;

	public void StartIncrease()
	{
		
		#region SoundEffects
		if( gameObject.name.Contains( "coins" ) && !LevelComplite.TimeIsOut )
		{
			bgMusicController.instance.PlayEffect( AudioEffect_.effect_levelCompleCoinFlow );
		}
		else if( gameObject.name.Contains( "exp" ) && !LevelComplite.TimeIsOut )
		{
			bgMusicController.instance.PlayEffect( AudioEffect_.effect_levelComplePointsFlow );
		}

		#endregion

		OnInit();

		// The duration is capped at 0.1 seconds per unit. increaseTo 3 or -3 runs for 0.3 s, and
		// zero runs for 0.1 s.
		if( increaseTo == 0 )
		{
			timeTotal = 0.1f;
		}
		else if( Mathf.Abs( increaseTo ) * 0.1f < timeTotal )
		{
			timeTotal = Mathf.Abs( increaseTo * 0.1f );
		}

		if( text.text == string.Empty )
		{
			beginValue = 0;
		}
		else
		{
			beginValue = Convert.ToInt32( text.text );
		}


		startTime = Time.time;
		isStart = true;
	}

	void OnInit()
	{
		if( isInit )
		{
			return;	
		}
		isInit = true;
		text = gameObject.GetComponent<exSpriteFont>();				
	}

	void SendMessage()
	{
		eventGO.SendMessage( eventStr, eventDescription );
	}

	void Start()
	{
		OnInit();
	}

	void Update()
	{
		if( !isStart )
		{
			return;
		}


		// Mathf.Lerp clamps its fraction at 1, so curValue lands exactly on increaseTo and the run
		// stops. The int cast truncates toward zero.
		int curValue = ( int ) Mathf.Lerp( 0, increaseTo, ( Time.time - startTime ) / timeTotal );
		text.text = ( curValue + beginValue ).ToString();
		if( curValue == increaseTo )
		{
			if( eventGO != null && eventStr != string.Empty )
			{
				Invoke( "SendMessage", 0.1f );
			}
			isStart = false;
		}

	}
}
