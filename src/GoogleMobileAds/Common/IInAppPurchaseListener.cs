using GoogleMobileAds.Api;
namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Interface for messages regarding events in inApp purchase.
	/// </summary>
	internal interface IInAppPurchaseListener
	{

		/// <summary>
		/// This method will call the defined handler method.
		/// </summary>
		/// <param name="result">IInAppPurchaseResult instance holding the purchase result.</param>
		void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

		/// <summary>
		/// This method will call the defined handler method.
		/// </summary>
		/// <param name="sku">Stock keeping unit of the product.</param>
		bool FireIsValidPurchase(string sku);
	}
}
