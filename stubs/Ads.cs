// Stand-ins for the ad networks' SDKs (GoogleMobileAds, ChartboostSDK, AppLovin), not the SDKs:
// no network; an interstitial is ready once loaded, cached or preloaded, until it is shown, and
// showing prints which network showed it. InterstitialAd.Offline, not the SDK's API, makes AdMob
// loads fail.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice (string deviceId) => this;

			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		public void Show ()
		{
		}

		public void Hide ()
		{
		}
	}

	public class NativeExpressAdView
	{
		public void Show ()
		{
		}

		public void Hide ()
		{
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
		}

		public event EventHandler<EventArgs> OnAdClosed, OnAdOpening, OnAdLeavingApplication;

		/// <summary>
		/// Not the SDK's API: while set, a load fails, as with no network.
		/// </summary>
		public static bool Offline;

		public void LoadAd (AdRequest request) => loaded = !Offline;

		public bool IsLoaded () => loaded;

		/// <summary>
		/// Opens the ad, then closes it, as a player closing it would.
		/// </summary>
		public void Show ()
		{
			if (!loaded) {
				return;
			}
			loaded = false;
			Console.WriteLine ("Ad: AdMob interstitial");
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}

		public void Destroy () => loaded = false;
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location) => cached.Add (location);

		public static bool hasInterstitial (CBLocation location) => cached.Contains (location);

		public static void showInterstitial (CBLocation location)
		{
			if (cached.Remove (location)) {
				Console.WriteLine ("Ad: Chartboost interstitial");
			}
		}
	}
}

public static class AppLovin
{
	static bool preloaded;

	public static void InitializeSdk ()
	{
	}

	public static void PreloadInterstitial () => preloaded = true;

	public static bool HasPreloadedInterstitial () => preloaded;

	public static void ShowInterstitial ()
	{
		if (preloaded) {
			preloaded = false;
			Console.WriteLine ("Ad: AppLovin interstitial");
		}
	}
}
