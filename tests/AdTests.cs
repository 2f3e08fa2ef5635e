/*
 * Checks how the scene shows ads. Each test drives UIController handlers through Play and advances
 * the Host clock. Assertions read the ad lines that Play.Output captures from the console. A back
 * press from a two-player game must show an interstitial unless Controller.Instance.ADS is set.
 * Banner, native and Chartboost calls must print nothing. The body returned by a loopback HTTP
 * endpoint decides which interstitial comes first.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void BackButtonShowsAnInterstitialUnlessADSIsSet ()
	{
		// The load at start fails; the show asks again.
		AdsController.Type = 0;
		InterstitialAd.Offline = true;
		Play.Start ();
		// Cleared before any click, so only the load made during Start meets the offline failure.
		InterstitialAd.Offline = false;
		Play.Click ("Main_TwoPlayer");
		string shown = Play.Output (() => {
			Play.Click ("Game_BackButton");
			// One 0.02 s step lets frame-driven work started by the click run while output is
			// still being captured.
			Host.Run (0.02f);
		});
		Assert.Contains ("Ad: AdMob interstitial", shown);
		Assert.True (Objects.Instance.Main.activeSelf);
		Assert.False (Objects.Instance.Game.activeSelf || Objects.Instance.PlayerRedBlue.activeSelf || Objects.Instance.Red.activeSelf);

		// The same two-player and back sequence is repeated, and with ADS set no line may start
		// with "Ad:".
		Controller.Instance.ADS = true;
		Play.Click ("Main_TwoPlayer");
		shown = Play.Output (() => {
			Play.Click ("Game_BackButton");
			Host.Run (0.02f);
		});
		Assert.DoesNotContain ("Ad:", shown);
	}

	[Fact]
	public void BannerAndNativeAdCallsDoNothing ()
	{
		Play.Start ();
		Assert.Equal ("", Play.Output (() => {
			AdsController.BannerGoster ();
			AdsController.BannerGizle ();
			AdsController.NativeAdGoster (NativeAdTemplate.Blue);
			AdsController.NativeAdGizle ();
			AdsController.ShowChartboostVideo ();
			Host.Run (0.1f);
		}));
	}

	// A listener on loopback stands in for the ad API.
	[Theory]
	[InlineData ("3", "Ad: AppLovin interstitial")]
	[InlineData ("three", "Ad: AdMob interstitial")]
	public void AdApiAnswerSelectsTheInterstitialOrder (string answer, string firstAd)
	{
		// Port 0 makes the OS choose a free loopback port. The TcpListener is stopped at once so
		// that HttpListener can claim that port for the URL.
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop ();
		using HttpListener api = new HttpListener ();
		api.Prefixes.Add (url);
		api.Start ();
		// Only one request is answered, with the raw answer text as the body and no status or
		// headers set.
		api.BeginGetContext (request => {
			HttpListenerResponse response = api.EndGetContext (request).Response;
			response.OutputStream.Write (Encoding.UTF8.GetBytes (answer));
			response.Close ();
		}, null);

		AdsController.Type = 0;
		// The URL is passed into Play.Start, so the answer is already known before the back press.
		// With "3" AppLovin comes first, while the non-numeric "three" leaves AdMob first.
		Play.Start (url);
		Play.Click ("Main_TwoPlayer");
		string shown = Play.Output (() => {
			Play.Click ("Game_BackButton");
			Host.Run (0.02f);
		});
		Assert.Contains (firstAd, shown);
	}
}
