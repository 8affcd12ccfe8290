// Stand-in for Firebase Analytics (namespace Firebase.Analytics): a plain analytics service that
// prints each event's name instead of sending it.
using System;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static void LogEvent(string name)
		{
			Console.WriteLine("Analytics event: " + name);
		}
	}
}
