// Stand-in for the Google Mobile Ads service: an interstitial that loads at once and, when
// shown, prints that it is shown; it is used once, as a real interstitial is.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdSize { }

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) { loaded = true; }
		public bool IsLoaded () { return loaded; }
		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Engine.Print ("[ad] interstitial shown (" + adUnitId + ")");
		}
	}
}
