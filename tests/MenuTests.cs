/*
 * Checks menu behaviour: the first-run gifts, scene buttons that pass through the loader, the
 * funds label counting up, purchase handling, the rewarded video and like rewards, and banner ads
 * across scene loads. Purchases are driven by calling IAPManager's static success and failure
 * events directly. Effects such as opening a URL are checked in the captured log output.
 */
using SIS;
using UnityEngine;
using Xunit;

public class MenuTests : Harness {
	[Fact]
	public void FirstRunGivesThreeBombsAndSlowTimesOnce () {
		int bombs = DBManager.GetPlayerData(XPSettings.VP_BombName).AsInt;
		int slowTimes = DBManager.GetPlayerData(XPSettings.VP_SlowTime).AsInt;
		// Loading the menu twice must grant the three bombs and three slow times only once.
		Load(XPSettings.SceneMainMenuPaid);
		Load(XPSettings.SceneMainMenuPaid);
		Assert.Equal(bombs + 3, DBManager.GetPlayerData(XPSettings.VP_BombName).AsInt);
		Assert.Equal(slowTimes + 3, DBManager.GetPlayerData(XPSettings.VP_SlowTime).AsInt);
	}

	[Fact]
	public void ButtonsGoThroughTheLoaderAndSceneButtonStopsAds () {
		Load(XPSettings.SceneMainMenuPaid);
		// A level button goes to the loader scene first. The loader moves on to the course once
		// isPaidVersion is set, and it stores Unlock as 1.
		Find<XPButtonManagerLevels>().ButtonPress();
		Run(Levels.Step);
		Assert.Equal(XPSettings.SceneLoader, Application.loadedLevelName);
		Find<XPLoader>().isPaidVersion = true;
		Run(Levels.Step);
		Assert.Equal(XPSettings.SceneCourse, Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock"));

		// The Store button's effect shows up as a logged OpenURL line pointing to the Play Store.
		XPButtonManagerLevels store = Add("Store").AddComponent<XPButtonManagerLevels>();
		store.buttonType = XPButtonManagerLevels.ButtonType.Store;
		Assert.Contains("OpenURL https://play.google.com/", Output(store.ButtonPress));
		Run(0.1f);

		UIButtonScene button = Add("Button").AddComponent<UIButtonScene>();
		// With stopAllAds set, the banner stays shown when the default scene is loaded, and it is
		// hidden only after the main menu loads.
		button.stopAllAds = true;
		XPBannerAds.Instance.AdmobShowBannerAd(true);
		button.gameObject.SendMessage("OnClick");
		Run(Levels.Step);
		Assert.Equal(XPSettings.SceneCourse, Application.loadedLevelName);
		Assert.True(AdMobAndroid.bannerShown);
		button.sceneName = XPSettings.SceneMainMenuPaid;
		button.gameObject.SendMessage("OnClick");
		Run(Levels.Step);
		Assert.Equal(XPSettings.SceneMainMenuPaid, Application.loadedLevelName);
		Assert.False(AdMobAndroid.bannerShown);

		// The choose-world button must load its scene directly, never passing through the loader,
		// even after several steps.
		Engine.Levels.TryAdd(XPSettings.SceneChooseWorld, () => { });
		XPButtonManagerLevels world = Add("World").AddComponent<XPButtonManagerLevels>();
		world.buttonType = XPButtonManagerLevels.ButtonType.ChooseWorld;
		world.ButtonPress();
		Run(3 * Levels.Step);
		Assert.Equal(XPSettings.SceneChooseWorld, Application.loadedLevelName);
		Assert.NotEqual(XPSettings.SceneLoader, Application.loadedLevelName);
	}

	[Fact]
	public void FundsLabelCountsUpAfterAPurchase () {
		Load(XPSettings.SceneMainMenuPaid);
		Run(0.1f);
		UpdateFunds funds = Find<UpdateFunds>();
		int before = Coins;
		Assert.Equal(before.ToString(), funds.label.text);
		// The funds are raised by 1000 before the event, which only animates the label. After one
		// second it shows 300 to 700 more, and after 2.1 seconds it shows the full 1000.
		DBManager.IncreaseFunds(XPSettings.VP_coins, 1000);
		IAPManager.purchaseSucceededEvent("big_coin_pack");
		Run(1);
		Assert.InRange(int.Parse(funds.label.text), before + 300, before + 700);
		Run(1.1f);
		Assert.Equal((before + 1000).ToString(), funds.label.text);
	}

	[Fact]
	public void PurchasesGrantWhatWasBoughtAndFailuresShow () {
		// Builds the shop by hand with a non-consumable no-ads item and a listener, so purchase
		// events reach their handlers without any scene.
		GameObject shop = Add("Shop");
		shop.AddComponent<DBManager>();
		shop.AddComponent<ShopManager>();
		IAPItem item = shop.AddComponent<IAPItem>();
		item.id = "com.dorralio.skateboardcity.no_ads";
		item.type = IAPType.nonConsumable;
		shop.AddComponent<IAPListener>();
		int coins = Coins;
		int bombs = DBManager.GetPlayerData(XPSettings.VP_BombName).AsInt;
		// These ids add 10000 coins, one bomb, one invincibility and a stored multiplier of 2, and
		// they must leave NoAds at 1.
		IAPManager.purchaseSucceededEvent("com.dorralio.skateboardcity.smallcoins");
		IAPManager.purchaseSucceededEvent("BOMBS");
		IAPManager.purchaseSucceededEvent("INVINCIBILITY");
		IAPManager.purchaseSucceededEvent("2X_CoinMultiplier");
		Assert.Equal(coins + 10000, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
		Assert.Equal(bombs + 1, DBManager.GetPlayerData(XPSettings.VP_BombName).AsInt);
		Assert.Equal(1, DBManager.GetPlayerData(XPSettings.VP_INVINCIBILITY).AsInt);
		Assert.Equal(2, DBManager.GetPlayerData(XPSettings.VP_COINSMULTIPLIER_NAME).AsInt);
		// Buying the no-ads item logs Ads disabled and marks it as purchased, and a failure logs
		// its message.
		Assert.Contains("Ads disabled!", Output(() => IAPManager.purchaseSucceededEvent(item.id)));
		Assert.True(DBManager.isPurchased(item.id));
		Assert.Contains("Card declined", Output(() => IAPManager.purchaseFailedEvent("Card declined")));
		// Sets the stored multiplier back to 0 so later tests start without it.
		DBManager.SetPlayerData(XPSettings.VP_COINSMULTIPLIER_NAME, new SimpleJSON.JSONData(0));
	}

	[Fact]
	public void RewardedVideoShowsReadinessAndPays () {
		Database();
		XPPlayVideoZoneButton button = Add("Video").AddComponent<XPPlayVideoZoneButton>();
		button.readyTexture = Add("Ready");
		button.notReadyTexture = Add("NotReady");
		button.target = Add("Target", null, false);
		button.message = "Thanks!";
		button.messageLabel = Add("Message").AddComponent<UILabel>();
		// Until zoneIdKey is set, the not-ready texture shows; setting it switches to the ready
		// texture within 0.1 seconds.
		Run(0.1f);
		Assert.False(button.readyTexture.activeSelf);
		Assert.True(button.notReadyTexture.activeSelf);
		button.zoneIdKey = "zone1";
		Run(0.1f);
		Assert.True(button.readyTexture.activeSelf);
		Assert.False(button.notReadyTexture.activeSelf);
		int coins = Coins;
		// A press pays 1000 coins, activates the target and shows the message.
		button.PerformButtonPressLogic();
		Assert.Equal(coins + 1000, Coins);
		Assert.True(button.target.activeSelf);
		Assert.Equal("Thanks!", button.messageLabel.text);
	}

	[Fact]
	public void LikeRewardPaysOpensThePageAndIsNotOfferedAgain () {
		Database();
		XPRewards reward = Add("Like").AddComponent<XPRewards>();
		reward.urlToLaunch = "https://example.org/like";
		Run(0.1f);
		int coins = Coins;
		// The second call pays nothing. Facebook stays 0 until the page opens two seconds later,
		// after which the component is gone, and a new one removes itself because the flag is now
		// set.
		reward.LoadFacebookLike();
		reward.LoadFacebookLike();
		Assert.Equal(coins + 1000, Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("Facebook"));
		Assert.Contains("OpenURL https://example.org/like", Output(() => Run(2.05f)));
		Assert.Equal(1, PlayerPrefs.GetInt("Facebook"));
		Assert.False(reward);
		reward = Add("Like").AddComponent<XPRewards>();
		Run(0.1f);
		Assert.False(reward);
	}

	[Fact]
	public void OneBannerShownInMenuHiddenInPlayShownAtGameOver () {
		Load(XPSettings.SceneMainMenuPaid);
		Run(0.1f);
		XPBannerAds banner = XPBannerAds.Instance;
		Assert.True(AdMobAndroid.bannerShown);
		// The banner shown in the menu is hidden during play and shown again when the rider dies.
		SkateScript skate = Course();
		Assert.False(AdMobAndroid.bannerShown);
		skate.StartDeath();
		Assert.True(AdMobAndroid.bannerShown);
		// Returning to the menu must keep the same single XPBannerAds, create no new one, and
		// leave the banner shown.
		Assert.DoesNotContain("created", Output(() => {
			Find<GameManager>().MainMenu();
			Run(0.1f);
		}));
		Assert.Equal(XPSettings.SceneMainMenuPaid, Application.loadedLevelName);
		Assert.True(banner);
		Assert.Same(banner, XPBannerAds.Instance);
		Assert.Single(Object.FindObjectsOfType(typeof(XPBannerAds)));
		Assert.True(AdMobAndroid.bannerShown);
	}
}
