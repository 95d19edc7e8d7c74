/*
 * Declares a native ad type and two client contracts: one exposes a custom template ad's id, text
 * and image assets and records clicks and impressions, the other loads ads and raises loaded or
 * failed events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
public enum NativeAdType : int
{
    CustomTemplate
}
}







namespace GoogleMobileAds.Common
{
using GoogleMobileAds.Api;

public interface ICustomNativeTemplateClient
{
    string GetTemplateId();

    byte[] GetImageByteArray(string key);

    List<string> GetAvailableAssetNames();

    string GetText(string key);

    void PerformClick(string assetName);

    void RecordImpression();
}

public interface IAdLoaderClient
{
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    void LoadAd(AdRequest request);

}
}
