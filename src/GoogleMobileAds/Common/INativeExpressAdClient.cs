using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
// Defines a  contract for creating and managing a native express ad client.
public interface INativeExpressAdClient
{
    // Raised when an ad is loaded into the native express ad view.
    event EventHandler<EventArgs> OnAdLoaded;

    // Raised when an ad fails to load into the native express ad view.
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    // Raised when an ad is clicked.
    event EventHandler<EventArgs> OnAdOpening;

    // Raised when the user returned from the app after an ad has been clicked.
    event EventHandler<EventArgs> OnAdClosed;

    // Raised when the ad click caused the user to leave the application.
    event EventHandler<EventArgs> OnAdLeavingApplication;

    // Create a new native express ad view at the specified position.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

    // Create a new native express ad view at the specified position.
    void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

    // Loads a new native express ad view ad.
    void LoadAd(AdRequest request);

    // Shows the native express ad view on the screen.
    void ShowNativeExpressAdView();

    // Hides the native express ad view from the screen.
    void HideNativeExpressAdView();

    // Destroys the native express ad view.
    void DestroyNativeExpressAdView();
}
}
