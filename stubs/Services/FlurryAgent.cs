// Stand-in for the analytics SDK (FlurryAgent): each session start and event is written to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void StartSession(string apiKey)
	{
		Debug.Log("Flurry StartSession " + apiKey);
	}

	public void LogEvent(string eventName) { LogEvent(eventName, null, false); }
	public void LogEvent(string eventName, bool timed) { LogEvent(eventName, null, timed); }
	public void LogEvent(string eventName, Dictionary<string, string> parameters) { LogEvent(eventName, parameters, false); }

	public void LogEvent(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		string line = "Flurry LogEvent " + eventName;
		if(parameters != null) line += " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}";
		if(timed) line += " timed";
		Debug.Log(line);
	}

	/// <summary>
	/// No duration is measured in this stub, unlike Flurry, which records the time since the timed
	/// LogEvent of that name.
	/// </summary>
	public void EndTimedEvent(string eventName)
	{
		Debug.Log("Flurry EndTimedEvent " + eventName);
	}
}
