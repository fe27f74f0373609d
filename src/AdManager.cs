using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Common;

public class AdManager : MonoBehaviour, IAdListener {

	public static AdManager mgr;
	public string interstitialUnitId;
	IGoogleMobileAdsInterstitialClient interstitial;
	GameObject closedTarget;

	void Awake () {
		mgr=this;
		interstitial=GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
		interstitial.LoadAd(interstitialUnitId);
	}

	public bool HasInterstitial()
	{
		return interstitial.IsLoaded();
	}

	/// <summary>
	/// The object handed here gets OnInterstitialClosed once the ad is closed.
	/// </summary>
	public void ShowInterstitial(GameObject target)
	{
		closedTarget=target;
		interstitial.ShowInterstitial();
	}

	public void AdClosed()
	{
		closedTarget.SendMessage("OnInterstitialClosed");
	}
}
