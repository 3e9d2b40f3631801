/*
 * Keeps one persistent ad controller that creates the AdMob interstitial, rewarded and banner
 * objects on demand and keeps them loading. Unity Ads rewarded video is the fallback once AdMob
 * rewarded loading fails too often, and scene-placed offline fullscreen ads are the fallback when
 * online ads are blocked. Update runs the loading assurer every StartupAdHold seconds, then sets
 * offline banner visibility and performs any delayed unpause. Show methods check readiness and a
 * cooldown, pause game time and audio, and store the caller's callback; Report clears that
 * callback so it fires at most once, and the close or result handler schedules the unpause.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;


namespace UITemplate {
	public class AdsController : MonoBehaviour {

		/// <summary>
		/// Minimum seconds between two shows of the same ad kind; both readiness checks compare
		/// elapsed real time against it.
		/// </summary>
		const float RewardFreq = 45f;
		const float StartupAdHold = 5f;
		const float UnPauseDelay = 1f;
		/// <summary>
		/// Consecutive AdMob load failures after which the assurer stops retrying that ad; for
		/// rewarded it also triggers Unity Ads initialization.
		/// </summary>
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
		/// Starting at 2 against a limit of 3, one failed load reaches the limit, so the assurer
		/// stops retrying until a successful load resets the count.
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
		/// <summary>
		/// Holds the caller's callback only while its ad is showing; Report sets it back to null.
		/// </summary>
		Action<AdsResult> rewardedCallback;
		Action<AdsResult> fullscreenCallback;

		int unityAdsLoadFails = 0;
		bool unityAdsInited;

		/// <summary>
		/// Recomputed by the assurer; only when true does IsFullscreenReady accept offline
		/// fullscreen ads.
		/// </summary>
		bool onlineAdsAreBlocked;
		OfflineAdsBanner offlineAdsBanner;
		OfflineAdsFullscreen[] offlineFullAds;
		float NextAssureTime;

		bool gamePausedByAds;
		/// <summary>
		/// Time scale saved before the first ad pause and restored on unpause.
		/// </summary>
		float externalySetTimeScale;
		/// <summary>
		/// Set to float.MaxValue while an ad is showing, so PauseProceedUpdate cannot resume early.
		/// </summary>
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

				// Backdates both timestamps so ads become eligible StartupAdHold seconds after
				// start: if this runs at 10s, the stored time is 10 - 45 + 5 = -30, and 45 seconds
				// have passed at 15s.
				lastFullscreenTime = Time.realtimeSinceStartup
					- RewardFreq + StartupAdHold;
				lastRewardTime = lastFullscreenTime;

				AdsManager.BannerEnabled = InitialyEnableBanner;

				// Read once here, so later profiler changes don't reach this instance; the banner
				// stays on only if the inspector flag and the profiler both allow it.
				areAdsEnabled = AdsProfiler.AdsEnabled;               // now controlled centrally by AdsProfiler
				if (AdsManager.BannerEnabled) {
					AdsManager.BannerEnabled = AdsProfiler.AdsEnabled;
				}

				// Only the Android ids are copied into the ids used for loading.
				adMobBanner = adMobBannerAndroid;
				adMobFullscreen = adMobFullscreenAndroid;
				adMobRewarded = adMobRewardedAndroid;

				if (!AdsProfiler.AdsEnabled) {
					Debug.Log("NO ADS are enabled.");
				}

				NextAssureTime = Time.realtimeSinceStartup + StartupAdHold;

			} else {
				// A duplicate clears the surviving instance's offline ad references, so the next
				// assurer pass finds them again in the current scene.
				instance.offlineAdsBanner = null;
				instance.offlineFullAds = null;
				Destroy(this.gameObject);
			}

		}

		static AdRequest BuildRequest() {
			return new AdRequest.Builder().Build();
		}

		public bool IsFullscreenReady() {
			// The offline branch counts only while online ads are blocked and at least one offline
			// ad was found.
			return areAdsEnabled && Time.realtimeSinceStartup - lastFullscreenTime >= RewardFreq && (interstitialAd != null && interstitialAd.IsLoaded()
				|| onlineAdsAreBlocked && offlineFullAds != null && offlineFullAds.Length > 0);
		}

		public bool IsRewardReady() {
			return areAdsEnabled && Time.realtimeSinceStartup - lastRewardTime >= RewardFreq && (rewardBasedVideo != null && rewardBasedVideo.IsLoaded()
				|| unityAdsInited && Advertisement.IsReady(unityAdsRewardedZone));
		}

		public void ShowRewardAd(Action<AdsResult> callback) {
			if (!IsRewardReady()) {
				callback(AdsResult.Failed);
				return;
			}
			rewardedCallback = callback;
			// The cooldown starts when the ad is shown, not when it finishes.
			lastRewardTime = Time.realtimeSinceStartup;
			PauseByAds(true);
			if (rewardBasedVideo.IsLoaded()) {
				rewardBasedVideo.Show();
			} else {
				Advertisement.Show(unityAdsRewardedZone, new ShowOptions { resultCallback = result => {
					// Enum.Parse throws if AdsResult has no member named like the Unity Ads
					// result.
					Report(ref rewardedCallback, (AdsResult)Enum.Parse(typeof(AdsResult), result.ToString()));
					PauseByAds(false);
				} });
			}
		}

		public void ShowFullscreenAd(Action<AdsResult> callback = null) {
			if (!IsFullscreenReady()) {
				if (callback != null) {
					callback(AdsResult.Failed);
				}
				return;
			}
			// The OnAdClosed handler from InitFullscreenAds delivers Finished to this callback.
			fullscreenCallback = callback;
			lastFullscreenTime = Time.realtimeSinceStartup;
			PauseByAds(true);
			if (interstitialAd.IsLoaded()) {
				interstitialAd.Show();
			} else {
				// Reached when the interstitial isn't loaded, which IsFullscreenReady permits only
				// through its offline branch.
				ShowOfflineFullscreen(result => {
					Report(ref fullscreenCallback, result);
					PauseByAds(false);
				});
			}
		}

		// Each result reaches its callback once.
		static void Report(ref Action<AdsResult> callback, AdsResult result) {
			// Clearing before invoking lets the first report win: if OnAdRewarded reports
			// Finished, the following close cannot also report Skipped.
			Action<AdsResult> toCall = callback;
			callback = null;
			if (toCall != null) {
				toCall(result);
			}
		}

		public void ToggleBanner(bool showBanner) {
			// Only shows or hides an existing banner; creating one is left to the assurer or
			// ReloadBanner.
			AdsManager.BannerEnabled = showBanner && areAdsEnabled;
			if (bannerView != null && AdsManager.BannerEnabled) {
				bannerView.Show();
			} else if (bannerView != null) {
				bannerView.Hide();
			}
		}

		public void ReloadBanner() {
			if (bannerView != null) {
				bannerView.Destroy();
				bannerView = null;
			}
			if (AdsManager.BannerEnabled) {
				InitBanner();
			}
		}

		void InitBanner() {
			bannerView = new BannerView(adMobBanner);
			// This flag decides whether the offline banner replaces the AdMob banner.
			bannerView.OnAdLoaded += (sender, args) => admobBannerIsOk = true;
			bannerView.OnAdFailedToLoad += (sender, args) => admobBannerIsOk = false;
			bannerView.LoadAd(BuildRequest());
		}

		static OfflineAdsBanner FindOfflineAdsBanner() {
			return FindObjectOfType<OfflineAdsBanner>();
		}

		void ShowOfflineFullscreen(Action<AdsResult> callback) {
			// Always shows the first offline ad found; callers reach this only after
			// IsFullscreenReady confirmed the array is non-empty.
			offlineFullAds[0].Show(callback);
		}

		void InitFullscreenAds() {
			interstitialAd = new InterstitialAd(adMobFullscreen);
			interstitialAd.OnAdLoaded += (sender, args) => {
				// A successful load resets the count, so the assurer may retry later failures
				// again.
				admobFullLoadFails = 0;
				admobFullIsOk = true;
			};
			interstitialAd.OnAdFailedToLoad += (sender, args) => {
				admobFullLoadFails++;
				admobFullIsOk = false;
			};
			interstitialAd.OnAdClosed += (sender, args) => {
				Report(ref fullscreenCallback, AdsResult.Finished);
				PauseByAds(false);
				// Reloads after every close, even when the failure count has stopped the assurer's
				// retries.
				ReloadFullScreenAfterClose();
			};
		}

		void InitRewardedAds() {
			// The handlers are attached once, because this runs only while the field is still
			// null.
			rewardBasedVideo = RewardBasedVideoAd.Instance;
			rewardBasedVideo.OnAdLoaded += (sender, args) => {
				admobRewardedLoadFails = 0;
				admobRewardedIsOk = true;
			};
			rewardBasedVideo.OnAdFailedToLoad += (sender, args) => {
				admobRewardedLoadFails++;
				admobRewardedIsOk = false;
			};
			rewardBasedVideo.OnAdRewarded += (sender, args) => Report(ref rewardedCallback, AdsResult.Finished);
			rewardBasedVideo.OnAdClosed += (sender, args) => {
				Report(ref rewardedCallback, AdsResult.Skipped);
				PauseByAds(false);
			};
		}

		void ReloadFullScreenAfterClose() {
			LoadFullscreenAd();
		}

		void LoadFullscreenAd() {
			interstitialAd.LoadAd(BuildRequest());
		}

		void LoadRewardedAd() {
			rewardBasedVideo.LoadAd(BuildRequest(), adMobRewarded);
		}

		void AdsLoadedAssurer() {
			// Rescheduled first, so the check repeats every StartupAdHold seconds even when ads
			// are disabled.
			NextAssureTime = Time.realtimeSinceStartup + StartupAdHold;
			if (!areAdsEnabled) {
				return;
			}
			if (interstitialAd == null) {
				InitFullscreenAds();
			}
			if (rewardBasedVideo == null) {
				InitRewardedAds();
			}
			if (bannerView == null && AdsManager.BannerEnabled) {
				InitBanner();
			}
			if (admobFullLoadFails < FailsToBackup && !interstitialAd.IsLoaded()) {
				LoadFullscreenAd();
			}
			if (admobRewardedLoadFails < FailsToBackup && !rewardBasedVideo.IsLoaded()) {
				LoadRewardedAd();
			}
			// Unity Ads is initialized once, and only after AdMob rewarded failures reach the
			// limit.
			if (admobRewardedLoadFails >= FailsToBackup && !unityAdsInited) {
				InitUnityAds();
			}
			if (offlineAdsBanner == null) {
				offlineAdsBanner = FindOfflineAdsBanner();
			}
			if (offlineFullAds == null || offlineFullAds.Length == 0) {
				offlineFullAds = FindObjectsOfType<OfflineAdsFullscreen>();
			}
			// Blocked only when both AdMob fullscreen loads and rewarded loads last failed and
			// Unity Ads has nothing ready; the banner state is ignored.
			onlineAdsAreBlocked = !admobFullIsOk && !admobRewardedIsOk
				&& !(unityAdsInited && Advertisement.IsReady(unityAdsRewardedZone));
		}

		void InitUnityAds() {
			unityAdsInited = true;
			Advertisement.Initialize(string.IsNullOrEmpty(UnityAdsIdAndroid) ? DefaultUnityAdsIdAndroid : UnityAdsIdAndroid);
			// Only the Android game id and rewarded zone are used.
			unityAdsRewardedZone = UnityAdsAndroidRewardedZone;
		}

		public void PauseByAds(bool pause) {
			if (pause) {
				// State is saved only on the first pause, so a repeated pause doesn't record zero
				// as the time scale to restore.
				if (!gamePausedByAds) {
					gamePausedByAds = true;
					externalySetTimeScale = Time.timeScale;
					soundWasMuted = AudioListener.pause;
				}
				unPauseInTime = float.MaxValue;
				Time.timeScale = 0f;
				AudioListener.pause = true;
			} else if (gamePausedByAds) {
				// Resumes UnPauseDelay seconds later through PauseProceedUpdate; another pause
				// call before then resets the wait.
				unPauseInTime = Time.realtimeSinceStartup + UnPauseDelay;
			}
		}

		void Update() {
			if (Time.realtimeSinceStartup >= NextAssureTime) {
				AdsLoadedAssurer();
			}
			OfflineBannerProceedUpdate();
			PauseProceedUpdate();
		}

		void OfflineBannerProceedUpdate() {
			if (offlineAdsBanner != null) {
				// The offline banner is active only while the banner is enabled and the AdMob
				// banner's last load failed.
				offlineAdsBanner.gameObject.SetActive(AdsManager.BannerEnabled && !admobBannerIsOk);
			}
		}

		void PauseProceedUpdate() {
			if (gamePausedByAds && Time.realtimeSinceStartup >= unPauseInTime) {
				gamePausedByAds = false;
				// Restores the saved time scale and audio state from the first pause.
				Time.timeScale = externalySetTimeScale;
				AudioListener.pause = soundWasMuted;
			}
		}
	}
}
