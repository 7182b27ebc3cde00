namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Holds the result of a valid in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Notifies the completion of an action of the IInAppPurchaseHandler
        /// implementing object.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the product's identifier.
        /// </summary>
        /// <value>A string with the identifier.</value>
        string ProductId { get; }
    }
}
