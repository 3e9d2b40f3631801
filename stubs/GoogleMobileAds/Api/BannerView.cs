// Stand-in for the Google Mobile Ads banner: shows itself once loaded.
using System;

namespace GoogleMobileAds.Api {
	public class BannerView : AdBase {
		public BannerView(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			Load();
			if (loaded)
				Show();
		}

		public void Show() {
			Console.WriteLine("AdMob banner shown");
		}

		public void Hide() {
			Console.WriteLine("AdMob banner hidden");
		}

		public void Destroy() {
			Hide();
		}
	}
}
