// A plain stand-in for the ad service behind the GoogleMobileAds client interfaces; it serves no
// ads. A load answers loaded at once, and each show or hide says so on the console.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public class AdServiceClient : IBannerClient, IInterstitialClient, INativeExpressAdClient
    {
#pragma warning disable 67 // the stand-in never fails, is never clicked and never closes
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
#pragma warning restore 67
        public event EventHandler<EventArgs> OnAdLoaded;

        string adUnitId;
        bool loaded;

        /// <summary>
        /// Size and position are ignored here, unlike the real client, which lays the view out by
        /// them.
        /// </summary>
        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y)
        {
            this.adUnitId = adUnitId;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// OnAdLoaded fires before LoadAd returns; the real SDK raises it later, once an ad
        /// arrives.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Say("shown");
        }

        public void HideBannerView()
        {
            Say("hidden");
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Say("shown");
        }

        public void ShowNativeExpressAdView()
        {
            Say("shown");
        }

        public void HideNativeExpressAdView()
        {
            Say("hidden");
        }

        public void DestroyBannerView()
        {
            Say("destroyed");
        }

        public void DestroyInterstitial()
        {
            Say("destroyed");
        }

        public void DestroyNativeExpressAdView()
        {
            Say("destroyed");
        }

        void Say(string what)
        {
            Console.WriteLine("ad: " + adUnitId + " " + what);
        }
    }
}
