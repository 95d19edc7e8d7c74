// The GoogleMobileAds types that the client interfaces in src/GoogleMobileAds use, written as a
// stand-in for that SDK: only what the interfaces and AdsManager call.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
        public AdSize(int width, int height)
        {
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
