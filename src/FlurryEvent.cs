/*
 * Logs eventName once through FlurryAgent as an untimed event when the object starts; null or
 * empty names log nothing.
 */
using UnityEngine;

public class FlurryEvent : MonoBehaviour
{
    public string eventName;
	// Use this for initialization
	protected virtual void Start ()
    {
        if (eventName == null || eventName == string.Empty)
        {
            return;
        }
        FlurryAgent.Instance.LogEvent(eventName, false);
	}
	
    protected virtual void OnDestroy()
    {
    }
}
