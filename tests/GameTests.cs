/*
 * Checks the game through what it shows: button activity, texts, PlayerPrefs values, money and
 * console output. Before each test the constructor rebuilds the scene: Build destroys old
 * AdsController objects, clears AdsController's private static instance field by reflection and
 * resets global flags, prefs and time scale, so the new controller is the one used. Older objects
 * of other kinds stay in the scene, but the managers whose Awake sets Instance point at the
 * newest.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Billing;
using GoogleMobileAds.Api;
using MiamiGame;
using MiamiGame.Character;
using MiamiGame.GlobalComponent;
using UITemplate;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	PlayerInteractionsManager game;
	/// <summary>
	/// Where ad callbacks store their result for the assertions.
	/// </summary>
	AdsResult result;

	public GameTests() {
		Build("unit", "");
	}

	void Build(string adMobUnit, string unityAdsId) {
		foreach (AdsController old in UnityEngine.Object.FindObjectsOfType<AdsController>())
			UnityEngine.Object.Destroy(old.gameObject);
		typeof(AdsController).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// The rewarded video is one object kept across tests; an empty unit leaves it unloaded, so
		// no earlier load carries over.
		RewardBasedVideoAd.Instance.LoadAd(null, "");
		GGTest.isTest = false;
		AudioListener.pause = false;
		Time.timeScale = 1f;
		Store.Paid = true;
		PlayerPrefs.SetInt("CoinsCount", 0);
		Program.Build(adMobUnit, unityAdsId);
		game = Program.Interactions;
		Engine.Frame(6f);
		Engine.Frame(0f);
	}

	void Send(string message, Collider body) {
		game.Player.gameObject.SendMessage(message, body);
	}

	/// <summary>
	/// Console stays redirected after this returns, for the rest of the test.
	/// </summary>
	static string Log(Action action) {
		System.IO.StringWriter log = new System.IO.StringWriter();
		Console.SetOut(log);
		action();
		return log.ToString();
	}

	[Fact]
	public void FirstUseOfMApplicationStartsTheDay() {
		// Expects MApplication's first use to store today's date and zero both counts; the
		// defaults of 9 keep a missing key from passing as 0.
		PlayerPrefs.SetString("SAVE_KEY_DATE", "2000-01-01");
		PlayerPrefs.SetInt("SPCount", 4);
		PlayerPrefs.SetInt("CoinsCount", 5);
		new AndroidJavaClass("org.roid.oms.media.OMSMediaManager").SetStatic("mediaFlag", 0);
		Assert.True(MApplication.CurrentLevel == 1 && Screen.sleepTimeout == -1 && GGTest.isTest && GGTest.wudian == 1);
		Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd") + 0 + 0, PlayerPrefs.GetString("SAVE_KEY_DATE", "") + PlayerPrefs.GetInt("SPCount", 9) + PlayerPrefs.GetInt("CoinsCount", 9));
	}

	[Fact]
	public void VideoGivesUpgradePoints() {
		string points = Program.Iap.UpgradeManager.PointsText.text;
		PlayerPrefs.SetInt("SPCount", 4);
		IAPController.Buy(IAPController.Item.Money100);
		Assert.NotEqual(points, Program.Iap.UpgradeManager.PointsText.text);
		Assert.Equal(5, PlayerPrefs.GetInt("SPCount", 0));
	}

	[Fact]
	public void VideoGivesCoinsWithOrWithoutAmmoShop() {
		// The first Money200 purchase gives 100 coins and shop text 100; with AmmoShop gone the
		// next still adds 100, making 200.
		Assert.Contains("Toast: 获得100金币", Log(() => IAPController.Buy(IAPController.Item.Money200)));
		Assert.Equal("100", Program.Iap.AmmoShop.MoneyText.text);
		Program.Iap.AmmoShop = null;
		IAPController.Buy(IAPController.Item.Money200);
		Assert.Equal(200, game.Player.Money);
	}

	[Fact]
	public void NoCoinsWhenUnpaidOrPastFiveToday() {
		// An unpaid purchase and a direct completion with id 3 pay nothing; CoinsCount 4 allows
		// one more grant of 100, reaching 5, and the next is refused.
		Store.Paid = false;
		IAPController.Buy(IAPController.Item.Money200);
		Program.Iap.videoCompleted("3");
		Store.Paid = true;
		PlayerPrefs.SetInt("CoinsCount", 4);
		Assert.EndsWith("Toast: 今日免费次数已用完\n", Log(() => {
			IAPController.Buy(IAPController.Item.Money200);
			IAPController.Buy(IAPController.Item.Money200);
		}));
		Assert.Equal(100, game.Player.Money);
	}

	[Fact]
	public void GreetsExceptInTestMode() {
		Assert.Equal("Talker: Hi!\n", Log(() => {
			Send("OnTriggerEnter", Program.Talker);
			GGTest.isTest = true;
			Send("OnTriggerEnter", Program.Talker);
		}));
	}

	[Fact]
	public void VehicleIsObstacleWhileMovingToCarElseNearest() {
		game.Player.MoveToCar = true;
		Send("OnTriggerStay", Program.Car);
		Assert.True(game.Obstacles.Count == 1 && game.NearestVehicle == null);
		game.Player.MoveToCar = false;
		Send("OnTriggerStay", Program.Car);
		Assert.True(game.NearestVehicle && game.GetInVehicleButton.gameObject.activeInHierarchy);
	}

	[Fact]
	public void ShopButtonUnlessVehicleButtonAndUntilLeaving() {
		// A visible vehicle button keeps the shop from being noted; once it is hidden the shop and
		// its button appear, and leaving clears both.
		Send("OnTriggerStay", Program.Car);
		Send("OnTriggerStay", Program.Shop);
		Assert.Null(game.LastVisibleShop);
		game.GetInVehicleButton.gameObject.SetActive(false);
		Send("OnTriggerStay", Program.Shop);
		Assert.True(game.LastVisibleShop && game.GetInShopButton.gameObject.activeInHierarchy);
		Send("OnTriggerExit", Program.Shop);
		Assert.False(game.LastVisibleShop || game.GetInShopButton.gameObject.activeInHierarchy);
	}

	[Fact]
	public void MetroButtonExceptWhileFlyingOrInTestMode() {
		game.Player.IsFlying = true;
		Send("OnTriggerStay", Program.Station);
		game.Player.IsFlying = false;
		GGTest.isTest = true;
		Send("OnTriggerStay", Program.Station);
		Assert.Null(MetroManager.Instance.CurrentMetro);
		GGTest.isTest = false;
		Send("OnTriggerStay", Program.Station);
		Assert.True(MetroManager.Instance.CurrentMetro && game.GetInMetroButton.gameObject.activeInHierarchy);
	}

	[Fact]
	public void FirstExecuterRunsFiveTasksAFrameInOrder() {
		// Twelve tasks at five a frame: the first frame runs 0 to 4, the next two run 5 to 9, then
		// 10 and 11, in order.
		List<int> done = new List<int>();
		for (int i = 0; i < 12; i++) {
			int task = i;
			MainThreadExecuter.Instance.Run(() => done.Add(task));
		}
		Engine.Frame(0f);
		Assert.Equal(5, done.Count);
		Engine.Frame(0f);
		Engine.Frame(0f);
		Assert.Equal(new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, done);
		// Another thread queues 500000 tasks while frames run; afterwards 200000 frames can run up
		// to 1000000 more, enough to drain the rest, for 500012 in all.
		Thread other = new Thread(() => { for (int i = 0; i < 500000; i++) MainThreadExecuter.Instance.Run(() => done.Add(0)); });
		other.Start();
		while (other.IsAlive) Engine.Frame(0f);
		for (int i = 0; i < 200000; i++) Engine.Frame(0f);
		Assert.Equal(500012, done.Count);
	}

	[Fact]
	public void JsonRoundTripTypedAndAsObject() {
		string json = MiamiSerializier.JSONSerialize(Tuple.Create("Pistol", 250));
		Assert.Equal(250, MiamiSerializier.JSONDeserialize<Tuple<string, int>>(json).Item2);
		Assert.Equal(Tuple.Create("Pistol", 250), MiamiSerializier.JSONDeserialize(json));
	}

	[Fact]
	public void RewardedVideoFinishesThenIsUsedUp() {
		Assert.Contains("AdMob rewarded video shown", Log(() => AdsManager.ShowRewardAd(r => result = r)));
		Assert.Equal(AdsResult.Finished, result);
		AdsManager.ShowRewardAd(r => result = r);
		Assert.Equal(AdsResult.Failed, result);
	}

	[Fact]
	public void SecondFullscreenAdWithinRewardFreqFails() {
		Assert.Contains("AdMob interstitial shown", Log(() => Program.Ads.ShowFullscreenAd(r => result = r)));
		Program.Ads.ShowFullscreenAd(r => result = r);
		Assert.Equal(AdsResult.Failed, result);
	}

	[Fact]
	public void BannerHidesAndShows() {
		Assert.Equal("AdMob banner hidden\nAdMob banner shown\n", Log(() => {
			Program.Ads.ToggleBanner(false);
			Program.Ads.ToggleBanner(true);
		}));
	}

	[Fact]
	public void GameIsPausedUntilUnPauseDelayAfterTheAd() {
		// The frames of 0.9 and 0.2 s leave the game paused, their Updates seeing the clock at
		// most 0.9 s past the click; the next frame sees 1.1 s and restores time scale and sound.
		Program.Rewarded.Click();
		Engine.Frame(0.9f);
		Engine.Frame(0.2f);
		Assert.True(Time.timeScale == 0f && AudioListener.pause);
		Engine.Frame(0f);
		Assert.True(Time.timeScale == 1f && !AudioListener.pause);
	}

	[Fact]
	public void UnityAdsServeAfterAdMobFailures() {
		// An empty AdMob unit fails every AdMob load while Unity Ads id game is ready, so the
		// rewarded click falls through to Unity Ads.
		Build("", "game");
		Assert.Contains("Unity Ads rewardedVideo shown", Log(() => Program.Rewarded.Click()));
	}

	[Fact]
	public void OfflineAdsWithoutOnlineAds() {
		// Offline ad objects exist before Build; with both ids empty the banner should show, a
		// closed offline fullscreen reports Finished, and hiding the banner holds after a frame.
		OfflineAdsFullscreen fullscreen = new GameObject("Offline").AddComponent<OfflineAdsFullscreen>();
		OfflineAdsBanner banner = new GameObject("Banner").AddComponent<OfflineAdsBanner>();
		Build("", "");
		Assert.True(banner.gameObject.activeInHierarchy);
		Program.Ads.ShowFullscreenAd(r => result = r);
		fullscreen.Close();
		Assert.Equal(AdsResult.Finished, result);
		Program.Ads.ToggleBanner(false);
		Engine.Frame(0f);
		Assert.False(banner.gameObject.activeInHierarchy);
	}
}
