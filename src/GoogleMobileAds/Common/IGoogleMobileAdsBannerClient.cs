using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Manages over the lifecycle of an AdMob AdView.
	/// </summary>
	internal interface IGoogleMobileAdsBannerClient {

		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		void LoadAd(AdRequest request);

		void ShowBannerView();

		void HideBannerView();

		void DestroyBannerView();
	}
}
