// Stand-in for Unity Ads (UnityEngine.Advertisements): no network; an ad is ready once initialized with a
// game id, and showing one plays it through at once and uses it up.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;

		public static void Initialize (string gameId)
		{
			ready = !string.IsNullOrEmpty (gameId);
		}

		public static bool IsReady ()
		{
			return ready;
		}

		public static void Show (string placementId = "video")
		{
			if (ready)
				Console.WriteLine ("Unity ad shown: " + placementId);
			ready = false;
		}
	}
}
