// Stand-in for what Google Mobile Ads' ads share: one with a unit id loads, one without fails to load.
using System;

namespace GoogleMobileAds.Api {
	public abstract class AdBase {
		protected string adUnitId;
		protected bool loaded;

		public event EventHandler OnAdLoaded = delegate { }, OnAdFailedToLoad = delegate { }, OnAdClosed = delegate { };

		public bool IsLoaded() {
			return loaded;
		}

		protected void Load() {
			loaded = !string.IsNullOrEmpty(adUnitId);
			(loaded ? OnAdLoaded : OnAdFailedToLoad)(this, EventArgs.Empty);
		}

		protected void Close() {
			loaded = false;
			OnAdClosed(this, EventArgs.Empty);
		}
	}
}
