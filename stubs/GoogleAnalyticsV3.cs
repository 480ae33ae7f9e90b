// Stand-in for the Google Analytics plug-in (an analytics service): each call prints one line.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen(string title) { Console.WriteLine("Analytics screen: " + title); }
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Console.WriteLine("Analytics event: " + eventCategory + "/" + eventAction + "/" + eventLabel + " " + value);
	}
}
