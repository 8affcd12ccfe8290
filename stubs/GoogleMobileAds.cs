// Stand-in for the Google Mobile Ads SDK (namespace GoogleMobileAds.Api): a plain ad service that
// fetches nothing. A banner's LoadAd raises OnAdLoaded, and Show and Hide set whether it shows. An
// interstitial is loaded once LoadAd is called; Show raises OnAdOpening, and the ad stays open until
// the host closes it (the player's tap on its close button), which raises OnAdClosed.
using System;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { }
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
		public static readonly AdSize Leaderboard = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class CustomNativeTemplateAd { }

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public bool isShowing { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd(AdRequest request)
		{
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Show()
		{
			isShowing = true;
		}

		public void Hide()
		{
			isShowing = false;
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public bool isOpen { get; private set; }
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// An interstitial is shown once.
		public void Show()
		{
			loaded = false;
			isOpen = true;
			OnAdOpening?.Invoke(this, EventArgs.Empty);
		}

		// The host's hook: the player closes the open ad.
		public void Close()
		{
			if (!isOpen)
				return;
			isOpen = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
