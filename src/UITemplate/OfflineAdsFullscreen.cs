/*
 * Shows an in-game fullscreen ad by activating its object; closing hides it and reports Finished
 * to the callback that Show stored.
 */
using System;
using UnityEngine;

namespace UITemplate {
	public class OfflineAdsFullscreen : MonoBehaviour {
		Action<AdsResult> callback;

		public void Show(Action<AdsResult> callback) {
			this.callback = callback;
			gameObject.SetActive(true);
		}

		// Called by the ad's close button.
		public void Close() {
			gameObject.SetActive(false);
			callback(AdsResult.Finished);
		}
	}
}
