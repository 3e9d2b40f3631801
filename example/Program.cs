// The start: Build makes the scene (the tests use it too); Main does the engine's part and plays each job.
using System;
using UnityEngine;
using UnityEngine.UI;
using MiamiGame;
using MiamiGame.Character;
using MiamiGame.Enemy;
using MiamiGame.GlobalComponent;
using MiamiGame.Shop;
using MiamiGame.Vehicle;
using UITemplate;

public static class Program {
	public static PlayerInteractionsManager Interactions;
	public static IAPMiamiManager Iap;
	public static AdsController Ads;
	public static RewardedAds Rewarded;
	/// <summary>
	/// Colliders passed as the argument of the player's trigger messages; each sits on the same
	/// object as its game component.
	/// </summary>
	public static Collider Talker, Car, Shop, Station;

	/// <summary>
	/// The new object starts active, so the component's Awake runs inside AddComponent, before this
	/// returns.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static Collider Body<T>(string name) where T : Component, new() {
		return Add<T>(name).gameObject.AddComponent<Collider>();
	}

	public static void Build(string adMobUnit, string unityAdsId) {
		// The Android bridge sends video results to the GameObject with this name, so it must
		// match the IAP object made below.
		new AndroidJavaClass("org.roid.sharp.ILBridge").SetStatic("receiver", "IAP");
		Interactions = Add<PlayerInteractionsManager>("Interactions");
		GameObject player = (Interactions.Player = Add<Player>("Player")).gameObject;
		player.AddComponent<CharacterSensor>();
		player.AddComponent<CharacterSource>();
		// All three buttons start hidden, so a later check of activeInHierarchy shows which
		// trigger turned one on.
		foreach (Button button in new[] { Interactions.GetInVehicleButton = Add<Button>("Vehicle"), Interactions.GetInShopButton = Add<Button>("Shop"), Interactions.GetInMetroButton = Add<Button>("Metro") })
			button.gameObject.SetActive(false);
		Talker = Body<TalkingObject>("Talker");
		Car = Body<DrivableVehicle>("Car");
		Station = Body<Metro>("Metro");
		Add<MetroManager>("MetroManager");
		Add<MainThreadExecuter>("MainThreadExecuter");
		// The door collider made next is parented under the ammo shop's object, so a search up its
		// parents reaches AmmoShop.
		Iap = Add<IAPMiamiManager>("IAP");
		(Iap.AmmoShop = Add<AmmoShop>("AmmoShop")).MoneyText = Add<Text>("Money");
		(Shop = Add<Collider>("Door")).gameObject.parent = Iap.AmmoShop.gameObject;
		(Iap.UpgradeManager = Add<UpgradeManager>("Upgrades")).PointsText = Add<Text>("Points");
		// The tests expect one Money100 purchase to raise SPCount from 4 to 5 with this at 1.
		Iap.SpToAdd = 1;
		GameObject ads = new GameObject("Ads");
		// The object stays inactive while both ad components are added and their fields set, so
		// neither Awake runs until SetActive(true) below.
		ads.SetActive(false);
		Ads = ads.AddComponent<AdsController>();
		Ads.adMobBannerAndroid = Ads.adMobFullscreenAndroid = Ads.adMobRewardedAndroid = adMobUnit;
		Ads.UnityAdsIdAndroid = unityAdsId;
		Rewarded = ads.AddComponent<RewardedAds>();
		ads.SetActive(true);
		Engine.Frame(0.02f);
	}

	public static void Main() {
		// Set before the next line first touches MApplication.
		new AndroidJavaClass("org.roid.oms.media.OMSMediaManager").SetStatic("mediaFlag", 1);
		Console.WriteLine("Level " + MApplication.CurrentLevel + ", test mode " + GGTest.isTest + ", wudian " + GGTest.wudian);
		Build("unit", "");
		GameObject player = Interactions.Player.gameObject;
		player.SendMessage("OnTriggerEnter", Talker);
		player.SendMessage("OnTriggerStay", Shop);
		Console.WriteLine("Shop button " + Interactions.GetInShopButton.gameObject.activeInHierarchy);
		player.SendMessage("OnTriggerExit", Shop);
		player.SendMessage("OnTriggerStay", Car);
		player.SendMessage("OnTriggerStay", Station);
		Console.WriteLine("Buttons: shop " + Interactions.GetInShopButton.gameObject.activeInHierarchy + ", vehicle "
			+ Interactions.GetInVehicleButton.gameObject.activeInHierarchy + ", metro " + Interactions.GetInMetroButton.gameObject.activeInHierarchy);
		for (int i = 1; i <= 7; i++) {
			// Copied each pass so each lambda prints its own number; capturing i would print 8 for
			// all seven.
			int task = i;
			MainThreadExecuter.Instance.Run(() => Console.WriteLine("Task " + task + " at " + Time.realtimeSinceStartup));
		}
		// The tests expect five tasks a frame, so tasks 1 to 5 print at 0.02 s and tasks 6 and 7 a
		// frame later at 0.04 s.
		Engine.Frame(0.02f);
		Engine.Frame(0.02f);
		Console.WriteLine("Loaded " + MiamiSerializier.JSONDeserialize(MiamiSerializier.JSONSerialize(Tuple.Create("Pistol", 250))));
		// Store.Paid is never set here, so both purchases get no receipt and report failure, as
		// the next print shows.
		IAPController.Buy(IAPController.Item.Money100);
		IAPController.Buy(IAPController.Item.Money200);
		Console.WriteLine("Unpaid: SPCount " + PlayerPrefs.GetInt("SPCount", 0) + ", money " + Interactions.Player.Money);
		// Six seconds pass, then a frame runs at that time, as the tests' Build does before any ad
		// is shown.
		Engine.Frame(6f);
		Engine.Frame(0f);
		Rewarded.Click();
		Ads.ShowFullscreenAd(result => Console.WriteLine("Fullscreen ad " + result + ", time scale " + Time.timeScale));
		Ads.ShowFullscreenAd(result => Console.WriteLine("Second fullscreen ad " + result));
		// The 1.5 s frame moves the clock past the 1.1 s that the pause test needs, so the frame
		// after it can unpause before the time scale is printed.
		Engine.Frame(1.5f);
		Engine.Frame(0f);
		Console.WriteLine("Time scale " + Time.timeScale);
		Ads.ToggleBanner(false);
		Ads.ToggleBanner(true);
		Ads.ReloadBanner();
	}
}
