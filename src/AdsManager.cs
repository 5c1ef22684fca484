/*
 * Awake registers itself as the static instance, initializes Unity Ads and loads an Admob banner,
 * interstitial and rewarded video from one request; the other methods show or hide them on demand.
 * A reward from the Admob video comes back through HandleRewardBasedVideoRewarded, which sets
 * playerSelectionReward only when the last ShowAdmobRewardBasedVideo call passed 4.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class AdsManager : MonoBehaviour
{
	public static AdsManager instance;
	public string unityGameId;
	public string admobBannerId;
	public string admobInterstitialId;
	public string admobRewardedVideoId;

	public RewardBasedVideoAd rewardBasedVideo;
	public bool playerSelectionReward;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private int rewardId;

	void Awake ()
	{
		instance = this;
		Advertisement.Initialize (unityGameId);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView = new BannerView (admobBannerId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (request);
		interstitial = new InterstitialAd (admobInterstitialId);
		interstitial.LoadAd (request);
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.LoadAd (request, admobRewardedVideoId);
	}

	public void HideAdmobBanner ()
	{
		bannerView.Hide ();
	}

	public void ShowUnityAd ()
	{
		Advertisement.Show ();
	}

	public void ShowUnityRewardedVideoForCharacterSelectCoins ()
	{
		Advertisement.Show ("rewardedVideo");
	}

	public void ShowAdmobInterstitial ()
	{
		interstitial.Show ();
	}

	public void ShowChartboostInterstitial ()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}

	/// <summary>
	/// id names the screen that asked, so the reward reaches it: 4 is the character screen.
	/// </summary>
	public void ShowAdmobRewardBasedVideo (int id)
	{
		// Stored before Show, since the handler reads it when the reward arrives, which can be
		// inside Show.
		rewardId = id;
		rewardBasedVideo.Show ();
	}

	void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		if (rewardId == 4) {
			// Only set here; nothing in this class clears it.
			playerSelectionReward = true;
		}
	}
}
