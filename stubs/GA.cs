// Stand-in for the analytics service (GA): it writes each design event to the console.
using System;

public static class GA {
	public static class API {
		public static class Design {
			public static void NewEvent (string eventName) {
				Console.WriteLine("analytics event: " + eventName);
			}
		}
	}
}
