// Stand-in for the Chartboost SDK (ChartboostSDK): no network; an interstitial is there once one was cached,
// and showing it plays it through at once and uses it up.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public class Chartboost
	{
		static bool cached;

		public static void cacheInterstitial (CBLocation location)
		{
			cached = true;
		}

		public static bool hasInterstitial (CBLocation location)
		{
			return cached;
		}

		public static void showInterstitial (CBLocation location)
		{
			if (cached)
				Console.WriteLine ("Chartboost interstitial shown");
			cached = false;
		}
	}
}
