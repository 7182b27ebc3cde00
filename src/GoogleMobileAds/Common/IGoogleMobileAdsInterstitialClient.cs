using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Manages the lifecycle of an AdMob interstitial advertisement.
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient {

		void CreateInterstitialAd(string adUnitId);

		void LoadAd(AdRequest request);

		bool IsLoaded();

		void ShowInterstitial();

		void DestroyInterstitial();

		void SetInAppPurchaseParams(GoogleMobileAds.Common.IInAppPurchaseListener listener, string androidPublicKey);
	}
}
