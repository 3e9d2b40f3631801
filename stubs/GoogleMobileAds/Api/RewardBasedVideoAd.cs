// Stand-in for the Google Mobile Ads rewarded video: a shown video is watched to the end.
using System;

namespace GoogleMobileAds.Api {
	public class RewardBasedVideoAd : AdBase {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

		public event EventHandler OnAdRewarded = delegate { };

		public void LoadAd(AdRequest request, string adUnitId) {
			this.adUnitId = adUnitId;
			Load();
		}

		public void Show() {
			Console.WriteLine("AdMob rewarded video shown");
			OnAdRewarded(this, EventArgs.Empty);
			Close();
		}
	}
}
