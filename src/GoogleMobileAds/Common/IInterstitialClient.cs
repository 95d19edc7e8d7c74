using System;
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Create with an ad unit id before LoadAd. IsLoaded lets callers check readiness before
    /// ShowInterstitial.
    /// </summary>
    public interface IInterstitialClient
    {
        event EventHandler<System.EventArgs> OnAdClosed;
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<System.EventArgs> OnAdLeavingApplication;
        event EventHandler<System.EventArgs> OnAdLoaded;
        event EventHandler<System.EventArgs> OnAdOpening;
        void CreateInterstitialAd(string adUnitId);
        void DestroyInterstitial();
        bool IsLoaded();
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        void ShowInterstitial();
    }
}
