/*
 * Times the named Flurry event over the object's life: Start begins it as timed and OnDestroy ends
 * it, both skipping null or empty names.
 */
using UnityEngine;

public class FlurryTimedEvent : FlurryEvent
{
	// Use this for initialization
	protected override void Start ()
    {
        if (eventName == null || eventName == string.Empty)
        {
            return;
        }
        FlurryAgent.Instance.LogEvent(eventName,true);
	}
	
    protected override void OnDestroy()
    {
        if (eventName == null || eventName == string.Empty)
        {
            return;
        }
        FlurryAgent.Instance.EndTimedEvent(eventName);
    }
}
