namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Interface for messages regarding events in the ad lifecycle.
	/// </summary>
	internal interface IAdListener
	{
		/// <summary>
		/// Called when an ad request has successfully loaded.
		/// </summary>
		void FireAdLoaded();

		/// <summary>
		/// Called when an ad request failed to load.
		/// </summary>
		/// <param name="message">A log identifying the reason for failure.</param>
		void FireAdFailedToLoad(string message);

		/// <summary>
		/// Called when an ad opens an overlay that covers the screen.
		/// </summary>
		void FireAdOpened();

		/// <summary>
		/// Called when an ad is about to close an overlay that covers the screen.
		/// </summary>
		void FireAdClosing();

		/// <summary>
		/// Called when an ad has closed an overlay that covers the screen.
		/// </summary>
		void FireAdClosed();

		/// <summary>
		/// Called when an ad has caused the user to leave the application.
		/// </summary>
		void FireAdLeftApplication();
	}
}
