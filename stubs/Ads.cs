// Stand-in for the Google Mobile Ads SDK: no ad ever loads unless a test's own call fills one.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class Reward : EventArgs
	{
		public string Type = "";
		public double Amount;
	}

	public class InterstitialAd
	{
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { }
		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>For tests only: the network answers with an ad.</summary>
		public void Fill() { loaded = true; }
	}

	public class RewardBasedVideoAd
	{
		bool loaded;
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<Reward> OnAdRewarded;
		public void LoadAd(AdRequest request, string adUnitId) { }
		public bool IsLoaded() { return loaded; }

		/// <summary>The video plays to its end: the reward, then the close.</summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			OnAdRewarded?.Invoke(this, new Reward());
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>For tests only: the network answers with a video.</summary>
		public void Fill()
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}
	}
}
