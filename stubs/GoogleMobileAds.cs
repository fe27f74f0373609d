// Stand-in for the Google Mobile Ads clients: no ad service is reached; an interstitial loads at once and closes when shown.
namespace GoogleMobileAds.Common
{
	public interface IAdListener
	{
		void AdClosed();
	}

	public interface IGoogleMobileAdsBannerClient { }

	public interface IGoogleMobileAdsInterstitialClient
	{
		void LoadAd(string adUnitId);
		bool IsLoaded();
		void ShowInterstitial();
	}
}

namespace GoogleMobileAds.Android
{
	using GoogleMobileAds.Common;

	public class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		public AndroidBannerClient(IAdListener listener) { }
	}

	public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		IAdListener listener;
		bool loaded;

		public AndroidInterstitialClient(IAdListener listener) { this.listener = listener; }
		public void LoadAd(string adUnitId) { loaded = true; }
		public bool IsLoaded() { return loaded; }

		public void ShowInterstitial()
		{
			loaded = false;
			listener.AdClosed();
		}
	}
}
