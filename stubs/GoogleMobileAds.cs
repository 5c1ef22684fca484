// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, Admob): no network; an ad is loaded when it is loaded
// with a non-empty ad unit id, and showing it plays it through at once and uses it up; the rewarded video
// then raises OnAdRewarded.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition
	{
		Bottom
	}

	public class Reward : EventArgs
	{
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = !string.IsNullOrEmpty (adUnitId);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (loaded)
				Console.WriteLine ("Admob interstitial shown");
			loaded = false;
		}
	}

	public class BannerView
	{
		string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			if (!string.IsNullOrEmpty (adUnitId))
				Console.WriteLine ("Admob banner shown");
		}

		public void Hide ()
		{
			Console.WriteLine ("Admob banner hidden");
		}
	}

	public class RewardBasedVideoAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public event EventHandler<Reward> OnAdRewarded;
		bool loaded;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			loaded = !string.IsNullOrEmpty (adUnitId);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine ("Admob rewarded video shown");
			OnAdRewarded?.Invoke (this, new Reward ());
		}
	}
}
