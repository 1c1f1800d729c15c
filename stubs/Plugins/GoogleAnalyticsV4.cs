// Replacement for Google Analytics (GoogleAnalyticsV4): prints each event instead of sending it.
using UnityEngine;

public class GoogleAnalyticsV4
{
	public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("Analytics: " + category + " / " + action + " / " + label + " / " + value);
	}
}
