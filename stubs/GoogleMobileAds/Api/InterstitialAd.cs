// Stand-in for the Google Mobile Ads interstitial: a shown ad is watched to the end.
using System;

namespace GoogleMobileAds.Api {
	public class InterstitialAd : AdBase {
		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			Load();
		}

		public void Show() {
			Console.WriteLine("AdMob interstitial shown");
			Close();
		}
	}
}
