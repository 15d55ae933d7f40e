// Stand-in for GameAnalytics (GA): design events are logged and kept in a list; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static readonly List<string> Events = new List<string>();

			public static void NewEvent(string eventName)
			{
				Debug.Log("GA event " + eventName);
				Events.Add(eventName);
			}
		}
	}
}
