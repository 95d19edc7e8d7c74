using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// One ad manager for the whole run. It is made on first use and kept across scenes, so every
/// scene's script reaches the same banner, interstitial and large native ad.
/// </summary>
public class AdsManager : MonoBehaviour
{
    private static AdsManager instance;
    IBannerClient banner;
    IInterstitialClient interstitial;
    INativeExpressAdClient largeNative;

    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject ads = new GameObject("AdsManager");
                DontDestroyOnLoad(ads);
                instance = ads.AddComponent<AdsManager>();
                instance.RequestAds();
            }
            return instance;
        }
    }

    void RequestAds()
    {
        banner = new AdServiceClient();
        banner.CreateBannerView("banner", new AdSize(320, 50), AdPosition.Bottom);
        banner.LoadAd(new AdRequest());
        interstitial = new AdServiceClient();
        interstitial.CreateInterstitialAd("interstitial");
        interstitial.LoadAd(new AdRequest());
        largeNative = new AdServiceClient();
        largeNative.CreateNativeExpressAdView("large native", new AdSize(320, 300), AdPosition.Center);
        largeNative.LoadAd(new AdRequest());
    }

    public void showBanner()
    {
        banner.ShowBannerView();
    }

    public void hideBanner()
    {
        banner.HideBannerView();
    }

    // Shown only once loaded, and the next one is loaded straight away.
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
            interstitial.LoadAd(new AdRequest());
        }
    }

    public void QuitAD()
    {
        largeNative.ShowNativeExpressAdView();
    }

    public void PauseAD()
    {
        largeNative.ShowNativeExpressAdView();
    }

    public void LevelFailAd()
    {
        largeNative.ShowNativeExpressAdView();
    }

    public void HideLargeNative()
    {
        largeNative.HideNativeExpressAdView();
    }
}
