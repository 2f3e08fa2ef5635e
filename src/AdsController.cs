/*
 * Keeps one ad manager alive across scene loads and chooses which network shows an interstitial.
 * On Start the surviving copy asks ApiCall for ad settings, loads an AdMob interstitial, caches a
 * Chartboost one and preloads an AppLovin one. The static entry points work through the stored
 * instance and return quietly when there is none. The interstitial is shown one frame later by a
 * coroutine whose network order comes from the static Type, and every show is skipped while
 * Controller.Instance.ADS is true. Closing an AdMob interstitial requests a new one, so one is
 * usually loading or ready for the next call.
 */
using System.Collections;
using GoogleMobileAds.Api;
using System;
using UnityEngine;

public class AdsController : MonoBehaviour
{

    /// <summary>
    /// The surviving copy, set in Awake. The static methods reach the scene object through it.
    /// </summary>
    private static AdsController instance;

    private string bannerID;
    private bool admobShowed;

    private BannerView bannerReklam;

    /// <summary>
    /// While true, InterstitialReklamAl adds testDeviceID to every AdRequest.
    /// </summary>
    private bool testMod = true;
    private string testDeviceID = "YOUR_TEST_DEVICE_ID";
    private string interstitialID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    private string nativeAdsIDYellow = "YOUR_ADMOB_NATIVE_YELLOW_UNIT_ID";
    private string nativeAdsIDBlue = "YOUR_ADMOB_NATIVE_BLUE_UNIT_ID";

    private InterstitialAd interstitialReklam;
    /// <summary>
    /// Handle of the pending show coroutine, kept so that a later InsterstitialGoster can stop it.
    /// </summary>
    private IEnumerator interstitialRoutine;

    /// <summary>
    /// Read by the native ad handlers: while it is false, a native view that loads or opens is
    /// hidden at once. Start resets it to false.
    /// </summary>
    public static bool ShowNativeAd = false;
    private NativeExpressAdView nativeExpressAdViewYellow;
    private NativeExpressAdView nativeExpressAdViewBlue;

    /// <summary>
    /// The loaded handlers set this true; open, close and failed-load handlers set it false.
    /// NativeAdCoroutine waits until it is true. The yellow and blue views share this one flag, so
    /// a load of either view releases a wait for both templates.
    /// </summary>
    private bool nativeAdReady;

    /// <summary>
    /// Picks the network order in InsterstitialCoroutine: 1 is AdMob then Chartboost; 2 is
    /// Chartboost then AdMob; 3 is AppLovin, Chartboost, then AdMob; 4 is AppLovin then AdMob; 5 is
    /// Chartboost then AdMob. Any other value, including the starting 0, uses AdMob only.
    /// </summary>
    public static int Type = 0;

    // Use this for initialization
    void Awake()
    {

        // The first copy becomes the instance and outlives scene loads. Any later copy destroys
        // its whole GameObject, so only one manager runs.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != instance)
        {
            Destroy(this.gameObject);
            return;
        }
    }



    void Start()
    {
        // A duplicate already marked for destruction in Awake leaves here, so the SDKs are set up
        // only once.
        if (this != instance)
        {
            return;
        }

        ApiCall.Instance.GetAdApi();

        ShowNativeAd = false;


        // First AdMob load. After this, the close handler keeps reloading.
        InterstitialReklamAl();

        // Chartboost and AppLovin are warmed up here so their readiness checks in the coroutine
        // can pass on the first show.
        ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);

        AppLovin.InitializeSdk(); // AppLovinihi initilize et 
        AppLovin.PreloadInterstitial();
    }


    private void BannerReklamAl()
    {
    }




    private void InterstitialReklamAl()
    {
        // Only one AdMob interstitial is held, and the old object is destroyed before the new one
        // replaces it.
        if (interstitialReklam != null)
        {
            interstitialReklam.Destroy();
        }


        interstitialReklam = new InterstitialAd(interstitialID);

        // Each handler is removed before it is added, so it is attached only once. On a freshly
        // created ad the removal finds nothing.
        interstitialReklam.OnAdClosed -= new EventHandler<EventArgs>(InterstitialDelegate);
        interstitialReklam.OnAdClosed += new EventHandler<EventArgs>(InterstitialDelegate);

        interstitialReklam.OnAdOpening -= new EventHandler<EventArgs>(InterstitialOnAdOpening);
        interstitialReklam.OnAdOpening += new EventHandler<EventArgs>(InterstitialOnAdOpening);

        interstitialReklam.OnAdLeavingApplication += new EventHandler<EventArgs>(InterstitialOnAdLeavingApp);

        AdRequest request;

        // The test device is registered only while testMod is true.
        if (testMod)
        {
            request = new AdRequest.Builder().AddTestDevice(testDeviceID).Build();
        }
        else
        {
            request = new AdRequest.Builder().Build();
        }
        // The load runs asynchronously, and IsLoaded reports false until it finishes.
        interstitialReklam.LoadAd(request);
    }

    private void NaviteAdsReklamAl(NativeAdTemplate template)
    {

    }


    /// <summary>
    /// The yellow and blue handler sets mirror each other. Loaded marks the shared flag ready and
    /// opened clears it. Closed or failed-load clears it and calls NaviteAdsReklamAl for the same
    /// template. Loaded and opened hide the view while ShowNativeAd is false.
    /// </summary>
    private void HandleOnAdOpenedYellow(object sender, EventArgs e)
    {
        nativeAdReady = false;
        if (!ShowNativeAd)
        {
            nativeExpressAdViewYellow.Hide();
        }
    }

    /// <summary>
    /// Leaving the app hides the yellow view whatever ShowNativeAd says.
    /// </summary>
    private void HandleOnAdLeavingApplicationYellow(object sender, EventArgs e)
    {
        nativeExpressAdViewYellow.Hide();
    }

    private void HandleOnAdClosedYellow(object sender, EventArgs e)
    {
        nativeAdReady = false;
        NaviteAdsReklamAl(NativeAdTemplate.Yellow);
    }


    private void HandleOnAdFailedToLoadYellow(object sender, AdFailedToLoadEventArgs e)
    {
        nativeAdReady = false;
        NaviteAdsReklamAl(NativeAdTemplate.Yellow);
    }

    private void HandleOnAdLoadedYellow(object sender, EventArgs e)
    {
        nativeAdReady = true;
        if (!ShowNativeAd)
        {
            nativeExpressAdViewYellow.Hide();
        }
    }

    /// <summary>
    /// Blue counterparts of the yellow handlers, with the same flag and reload behaviour.
    /// </summary>
    private void HandleOnAdOpenedBlue(object sender, EventArgs e)
    {
        nativeAdReady = false;
        if (!ShowNativeAd)
        {
            nativeExpressAdViewBlue.Hide();
        }
    }

    private void HandleOnAdLeavingApplicationBlue(object sender, EventArgs e)
    {
        nativeExpressAdViewBlue.Hide();
    }

    private void HandleOnAdClosedBlue(object sender, EventArgs e)
    {
        nativeAdReady = false;
        NaviteAdsReklamAl(NativeAdTemplate.Blue);
    }


    private void HandleOnAdFailedToLoadBlue(object sender, AdFailedToLoadEventArgs e)
    {
        nativeAdReady = false;
        NaviteAdsReklamAl(NativeAdTemplate.Blue);
    }

    private void HandleOnAdLoadedBlue(object sender, EventArgs e)
    {
        nativeAdReady = true;
        if (!ShowNativeAd)
        {
            nativeExpressAdViewBlue.Hide();
        }
    }



    /// <summary>
    /// Runs when an AdMob interstitial closes. It replaces the used ad with a new load so the next
    /// show has one ready.
    /// </summary>
    public void InterstitialDelegate(object sender, EventArgs args)
    {
        InterstitialReklamAl();
    }


    public void InterstitialOnAdOpening(object sender, EventArgs args)
    {
    }

    public void InterstitialOnAdLeavingApp(object sender, EventArgs args)
    {
    }


    /// <summary>
    /// Creates the banner on first use, then shows it. The second null check leaves quietly if
    /// creation produced no view.
    /// </summary>
    public static void BannerGoster()
    {
        if (instance == null)
        {
            return;
        }


        if (instance.bannerReklam == null)
        {
            instance.BannerReklamAl();
        }

        if (instance.bannerReklam == null)
        {
            return;
        }

        instance.bannerReklam.Show();
    }

    /// <summary>
    /// Hiding never creates a banner; with none present this does nothing.
    /// </summary>
    public static void BannerGizle()
    {
        if (instance == null)
        {
            return;
        }

        if (instance.bannerReklam == null)
        {
            return;
        }


        instance.bannerReklam.Hide();
    }

    public static void InsterstitialGoster()
    {
        if (instance == null)
        {
            return;
        }

        // Created if missing, and requested again if not loaded (a failed load is not retried
        // elsewhere), so the IsLoaded checks in the coroutine have an object to ask.
        if (instance.interstitialReklam == null || !instance.interstitialReklam.IsLoaded())
        {
            instance.InterstitialReklamAl();
        }

        // A show still waiting for its frame is replaced, so one call shows at most one ad.
        if (instance.interstitialRoutine != null)
        {
            instance.StopCoroutine(instance.interstitialRoutine);
        }
        // A new enumerator is made for each call, so every show starts from its one-frame wait.
        instance.interstitialRoutine = instance.InsterstitialCoroutine();
        instance.StartCoroutine(instance.interstitialRoutine);
    }

    public static void NativeAdGoster(NativeAdTemplate template)
    {
    }

    public static void NativeAdGizle()
    {
    }


    public static void ShowChartboostVideo()
    {
    }

    /// <summary>
    /// After one frame, tries the networks in the order set by Type and shows the first one with an
    /// ad ready. If none is ready, nothing is shown and no retry is scheduled. For example, with
    /// Type 3, no AppLovin ad preloaded and a Chartboost ad cached, it shows Chartboost and then
    /// caches the next one.
    /// </summary>
    IEnumerator InsterstitialCoroutine()
    {

        // Because of this frame, a second call in the same frame can stop this run before any ad
        // appears.
        yield return null;

        if (AdsController.Type == 1) // not to use applovin
        {
            if (!Controller.Instance.ADS && interstitialReklam.IsLoaded())
            {
                interstitialReklam.Show();
            }
            else if (!Controller.Instance.ADS && ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
            {
                // Caching right after a Chartboost show gives later calls a chance to find the
                // next ad ready.
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            }
        }
        else if (AdsController.Type == 2) // not to use applovin change order
        {
            if (!Controller.Instance.ADS && ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            }
            else if (!Controller.Instance.ADS && interstitialReklam.IsLoaded())
            {
                interstitialReklam.Show();
            }
        }
        else if (AdsController.Type == 3)
        {
            if (!Controller.Instance.ADS && AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                // AppLovin is preloaded again right after a show, for the same reason.
                AppLovin.PreloadInterstitial();
            }
            else if (!Controller.Instance.ADS && ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            }
            else if (!Controller.Instance.ADS && interstitialReklam.IsLoaded())
            {
                interstitialReklam.Show();
            }
        }
        else if (AdsController.Type == 4) // applovin then admob
        {
            if (!Controller.Instance.ADS && AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                AppLovin.PreloadInterstitial();
            }
            else if (!Controller.Instance.ADS && interstitialReklam.IsLoaded())
            {
                interstitialReklam.Show();
            }
        }
        else if (AdsController.Type == 5) // chartboost then admob
        {
            if (!Controller.Instance.ADS && ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
            }
            else if (!Controller.Instance.ADS && interstitialReklam.IsLoaded())
            {
                interstitialReklam.Show();
            }
        }
        else
        {
            // Fallback for any Type outside 1 to 5: AdMob only.
            if (!Controller.Instance.ADS && interstitialReklam.IsLoaded())
            {
                interstitialReklam.Show();
            }
        }

    }

    /// <summary>
    /// Polls each frame until a native view reports loaded, then shows the view for the requested
    /// template unless Controller.Instance.ADS is set.
    /// </summary>
    IEnumerator NativeAdCoroutine(NativeAdTemplate template)
    {
        while (!nativeAdReady)
        {
            yield return null;
        }

        if (template == NativeAdTemplate.Yellow && !Controller.Instance.ADS)
        {
            nativeExpressAdViewYellow.Show();
        }
        else if (template == NativeAdTemplate.Blue && !Controller.Instance.ADS)
        {
            nativeExpressAdViewBlue.Show();
        }
    }

}

/// <summary>
/// Selects which of the two native views a call refers to.
/// </summary>
public enum NativeAdTemplate
{
    Yellow, Blue
}
