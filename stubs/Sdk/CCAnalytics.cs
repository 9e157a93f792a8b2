// Stand-in for the game's analytics wrapper, whose whole work is an outside analytics service: each event
// is printed as a line and goes nowhere else.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CCAnalytics
{
	static readonly CCAnalytics instance = new CCAnalytics ();

	public static CCAnalytics Instance { get { return instance; } }

	public void logEvent (string eventName) { Debug.Log ("[analytics] " + eventName); }
	public void logEventGoogle (string category, string action) { Debug.Log ("[analytics] " + category + " " + action); }
	public void logEventWithParams<T> (string eventName, Dictionary<string, T> parameters) { Debug.Log ("[analytics] " + eventName + " " + string.Join (", ", parameters.Select (p => p.Key + "=" + p.Value))); }
	public void logEventWithParams<T> (string eventName, Dictionary<string, T> parameters, long value) { logEventWithParams (eventName + " (" + value + ")", parameters); }
	public void logPurchase (string sku) { Debug.Log ("[analytics] purchase " + sku); }
	public void logTimedEventStart (string eventName) { Debug.Log ("[analytics] start " + eventName); }
	public void logTimedEventEnd (string eventName) { Debug.Log ("[analytics] end " + eventName); }
}
