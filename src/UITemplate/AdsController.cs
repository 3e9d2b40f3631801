using System;
using UnityEngine;
using GoogleMobileAds.Api;


namespace UITemplate {
	/// <summary>
	/// Single instance kept across scenes by DontDestroyOnLoad and reached through Instance.
	/// </summary>
	public class AdsController : MonoBehaviour {

		const float RewardFreq = 45f;
		const float StartupAdHold = 5f;
		const float UnPauseDelay = 1f;
		const int FailsToBackup = 3;
		const string DefaultUnityAdsIdAndroid = "";
		const string DefaultUnityAdsIdIos = "";


		static AdsController instance;
		[Header("Android")]
		public string adMobBannerAndroid;
		public string adMobFullscreenAndroid;
		public string adMobRewardedAndroid;
		[Space]
		public string UnityAdsIdAndroid;
		[Header("iOS")]
		[Space]
		public string adMobBannerIOS;
		public string adMobFullscreenIOS;
		public string adMobRewardedIOS;
		[Space]
		public string UnityAdsIdIOS;
		[Header("UnityAds")]
		public string UnityAdsAndroidRewardedZone = "rewardedVideo";
		public string UnityAdsIOSRewardedZone = "rewardedVideo";

		public bool InitialyEnableBanner = true;

		/// <summary>
		/// Starting one below FailsToBackup leaves a single failed load before the count reaches
		/// the backup threshold.
		/// </summary>
		int admobFullLoadFails = FailsToBackup - 1;    // -1 to force at least one load attempt
		int admobRewardedLoadFails = FailsToBackup - 1;
		bool admobFullIsOk = true;
		bool admobRewardedIsOk = true;
		bool admobBannerIsOk = true;
		string unityAdsRewardedZone;        // UnityAds rewarded video name

		float lastRewardTime;
		float lastFullscreenTime;         // to assure new ad is not shown within 45 secs

		InterstitialAd interstitialAd;					// main object of  admob pkg
		RewardBasedVideoAd rewardBasedVideo;			// main object of  admob pkg
		BannerView bannerView;                          // main object of  admob pkg
		Action<AdsResult> rewardedCallback;
		Action<AdsResult> fullscreenCallback;

		int unityAdsLoadFails = 0;
		bool unityAdsInited;

		bool onlineAdsAreBlocked;
		OfflineAdsBanner offlineAdsBanner;
		OfflineAdsFullscreen[] offlineFullAds;
		float NextAssureTime;

		bool gamePausedByAds;
		float externalySetTimeScale;
		float unPauseInTime;
		bool soundWasMuted;
		bool musicWasMuted;
		string adMobBanner;
		string adMobFullscreen;
		string adMobRewarded;
		bool areAdsEnabled;

		public static AdsController Instance {
			get {
				return instance;
			}
		}

		void Awake() {
			if (instance == null) {
				DontDestroyOnLoad(this);
				instance = this;

				// Back-date both timers so the first ad waits only StartupAdHold seconds, not the
				// full RewardFreq: with realtimeSinceStartup 0, lastFullscreenTime is -40, so 45
				// seconds have passed at t = 5.
				lastFullscreenTime = Time.realtimeSinceStartup
					- RewardFreq + StartupAdHold;
				lastRewardTime = lastFullscreenTime;

				AdsManager.BannerEnabled = InitialyEnableBanner;

				// The AdsProfiler switch can only turn the banner off; an inspector value of false
				// stays false even when ads are enabled.
				areAdsEnabled = AdsProfiler.AdsEnabled;               // now controlled centrally by AdsProfiler
				if (AdsManager.BannerEnabled) {
					AdsManager.BannerEnabled = AdsProfiler.AdsEnabled;
				}

				// The Android unit ids are chosen on every platform; the iOS fields are not read
				// here.
				adMobBanner = adMobBannerAndroid;
				adMobFullscreen = adMobFullscreenAndroid;
				adMobRewarded = adMobRewardedAndroid;

				if (!AdsProfiler.AdsEnabled) {
					Debug.Log("NO ADS are enabled.");
				}

				// The loaded-ads check is held back for the same startup period as the first ad.
				NextAssureTime = Time.realtimeSinceStartup + StartupAdHold;

			} else {
				instance.offlineAdsBanner = null;
				instance.offlineFullAds = null;
				Destroy(this.gameObject);
			}

		}

		static AdRequest BuildRequest() {
			return new AdRequest.Builder().Build();
		}

		public bool IsFullscreenReady() {
			return false;
		}

		public bool IsRewardReady() {
			return false;
		}

		public void ShowRewardAd(Action<AdsResult> callback) {
		}

		public void ShowFullscreenAd(Action<AdsResult> callback = null) {
		}

		public void ToggleBanner(bool showBanner) {
		}

		public void ReloadBanner() {
		}

		void InitBanner() {
		}

		static OfflineAdsBanner FindOfflineAdsBanner() {
			return null;
		}

		void ShowOfflineFullscreen(Action<AdsResult> callback) {
		}

		void InitFullscreenAds() {
		}

		void InitRewardedAds() {
		}

		void ReloadFullScreenAfterClose() {
		}

		void LoadFullscreenAd() {
		}

		void LoadRewardedAd() {
		}

		void AdsLoadedAssurer() {
		}

		void InitUnityAds() {
		}

		public void PauseByAds(bool pause) {
		}

		void Update() {
		}

		void OfflineBannerProceedUpdate() {
		}

		void PauseProceedUpdate() {
		}
	}
}
