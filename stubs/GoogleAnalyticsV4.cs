// Stand-in for the analytics service's component: each hit is written to Debug.Log instead of
// being sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public virtual void LogScreen(string title)
	{
		Debug.Log("Analytics screen: " + title);
	}

	public virtual void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Analytics event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
