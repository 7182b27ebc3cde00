namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Handler to be defined by the client to customize handling of valid in-app
    /// purchases.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Called when an InAppPurchase is made.
        /// </summary>
        /// <param name="result">The InAppPurchaseResult instance containing information for the purchase.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Called when an InAppPurchase is made. Returns true if purchase is valid.
        /// </summary>
        /// <param name="sku">The purchase's product ID.</param>
        bool IsValidPurchase(string sku);

		string AndroidPublicKey {
			get;
		}
    }
	
}
