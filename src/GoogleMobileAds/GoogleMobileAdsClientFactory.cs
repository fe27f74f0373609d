/*
 * Returns Android banner and interstitial clients that wrap the given listener, with no platform
 * check; both factory methods are static, so callers need no instance.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    internal class GoogleMobileAdsClientFactory
    {
        public GoogleMobileAdsClientFactory()
        {

        }

        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
            return new GoogleMobileAds.Android.AndroidBannerClient(listener);
        }

        internal static IGoogleMobileAdsInterstitialClient
                GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
            return new GoogleMobileAds.Android.AndroidInterstitialClient(listener);
        }

    }
}
