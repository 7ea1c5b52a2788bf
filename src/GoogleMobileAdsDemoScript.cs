using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ad glue: asks for an interstitial and a rewarded video, shows them, and gives the
/// extra chance when a rewarded video pays out.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript instance;

	public InterstitialAd interstitial;
	public RewardBasedVideoAd rewardBasedVideo;

	/// <summary>Set once interstitials are asked for, so they are asked for again later.</summary>
	public bool interstitial_flag;

	/// <summary>True while a rewarded video is loaded.</summary>
	public bool RewardedAds_flag;

	private string interstitialId = "YOUR_INTERSTITIAL_ID";
	private string rewardedId = "YOUR_REWARDED_ID";

	private void Awake()
	{
		instance = this;
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		RequestInterstitial();
		RequestRewardBasedVideo();
	}

	private void OnDestroy()
	{
		rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
	}

	public void RequestInterstitial()
	{
		interstitial_flag = true;
		interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void RequestRewardBasedVideo()
	{
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedId);
	}

	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}

	public void ShowRewardBasedVideo(int reward)
	{
		if (rewardBasedVideo.IsLoaded())
		{
			RewardedAds_flag = false;
			rewardBasedVideo.Show();
		}
	}

	private void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		RewardedAds_flag = true;
	}

	private void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		PauseMen.instance.GiveExtraChance();
	}

	private void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		RewardedAds_flag = false;
		RequestRewardBasedVideo();
	}
}
