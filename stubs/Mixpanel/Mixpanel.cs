// Plain stand-in for the Mixpanel analytics plug-in: nothing is sent; each event prints a [mixpanel] line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Mixpanel
{
	public static string Token;
	public static string DistinctID;
	public static Dictionary<string, object> SuperProperties = new Dictionary<string, object>();

	public static void SendEvent(string eventName, IDictionary<string, object> properties)
	{
		UnityPlayer.print("[mixpanel] " + eventName + " {" + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + "}");
	}
}
