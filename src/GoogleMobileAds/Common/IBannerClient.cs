using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
// Defines a  contract for creating and managing a banner ad client.
public interface IBannerClient
{
    // Raised when an ad is loaded into the banner view.
    event EventHandler<EventArgs> OnAdLoaded;

    // Raised when an ad fails to load into the banner view.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Raised when an ad is clicked.
    event EventHandler<EventArgs> OnAdOpening;

    // Raised when the user returned from the app after an ad has been clicked.
    event EventHandler<EventArgs> OnAdClosed;

    // Raised when the ad click caused the user to leave the application.
    event EventHandler<EventArgs> OnAdLeavingApplication;

    // Creates a new instance of BannerView class.
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    // Create a new banner view at the specified position.
    void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

    // Loads a new banner view ad.
    void LoadAd(AdRequest request);

    // Shows the banner view on the screen.
    void ShowBannerView();

    // Hides the banner view from the screen.
    void HideBannerView();

    // Destroys the banner view.
    void DestroyBannerView();
}
}
