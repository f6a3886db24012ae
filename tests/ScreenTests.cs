/*
 * Checks the screens outside play: the GDPR popup, the upgrade shop and its tabs, locked plate
 * spots and grills, the zone map, the store and video rewards. Tests seed keys with Set or
 * StartWithCoins before StartKitchen, then drive the screens with host clicks and read labels, dot
 * sprites and PlayerPrefs. Reload starts again from the saved keys, so a test can check what was
 * stored. Because the store declines both products, purchases and videos are completed by calling
 * ProcessPurchase and RewardedVideoWatched directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Constants;

public class ScreenTests : EngineTest
{
	static bool Shown(string name) => GameObject.Find(name) != null;
	static string Label(string name) => Find<Text>(name).text;
	static int Pref(string key) => PlayerPrefs.GetInt(key);
	static int Coins() => Pref(totalCoinsFF);
	/// <summary>
	/// A dot with no sprite counts as not green.
	/// </summary>
	static bool Green(string dot) => Find<Image>(dot).sprite?.name == "dot green";
	/// <summary>
	/// Checks whether the Equipment, Ingredients and Shop panels are visible, in that order.
	/// </summary>
	static void Tabs(params bool[] shown) => Assert.Equal(shown, new[] { "Equipment", "Ingredients", "Shop" }.Select(Shown));
	static void Set(params (string key, int value)[] prefs) { foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value); }
	/// <summary>
	/// Escape followed by 0.2 s starts the scene again, and it reads any keys set before.
	/// </summary>
	static void Reload() => Play("key Escape", "wait 0.2");

	static void StartWithCoins(int coins)
	{
		// isItStartOfGame keeps the seeded coins from being cleared at start.
		Set(("isItStartOfGame", 1), (totalCoinsFF, coins));
		StartKitchen();
	}

	static void WinFirstLevel() => Play("click Fast Food Zone", "click Level 1", "wait 2", "click Play", "click Plate Box",
		"click Burger Bun Box", "click Patty Box", "wait 7", "drag Patty Box(Clone) Plate Box(Clone)", "wait 3",
		"drag Plate Box(Clone) Customer 0", "wait 5");

	[Fact]
	public void GdprAcceptThenOkStoresConsentPrivacyOpens()
	{
		StartKitchen();
		Assert.Contains("OpenURL: https://brilalio.wordpress.com/privacy-policy", Play("click GDPR Privacy", "click GDPR Accept"));
		Assert.True(Shown("GDPR Accepted") && Shown("GDPR OK") && !Shown("GDPR Accept") && !Shown("GDPR Notice"));
		// The default of -1 tells a stored 0 from a missing key: Accept writes 0 and OK writes 1.
		Assert.Equal(0, PlayerPrefs.GetInt("GDRPEnable", -1));
		Play("click GDPR OK");
		Assert.Equal((false, 1), (Shown("GDPR Popup"), Pref("GDRPEnable")));
	}

	[Fact]
	public void ShopOpensOnEquipmentAndSwitchesTabs()
	{
		StartKitchen();
		Play("click Upgrades");
		Tabs(true, false, false);
		Assert.False(Shown("Not Enough Coins"));
		foreach (string tab in new[] { "Ingredients", "Shop", "Equipment" })
		{
			Play("click " + tab + " Tab");
			Tabs(tab == "Equipment", tab == "Ingredients", tab == "Shop");
		}
	}

	[Fact]
	public void UpgradeIsBoughtLevelByLevelForItsPrice()
	{
		StartWithCoins(650);
		Play("click Upgrades", "click Buy Grill");
		// Grill levels cost 100, 200 and 300: 650 drops to 550 with 200 shown next, and after
		// three buys 50 is left, the price is blank and the button hidden.
		Assert.Equal(("200", "550", 1, true, false), (Label("Grill Price"), Label("Coins Value"), Pref("GrillUpgrade"), Green("Grill Dot 1"), Green("Grill Dot 2")));
		Play("click Buy Grill", "click Buy Grill");
		Assert.Equal(("", "50", 50, 3), (Label("Grill Price"), Label("Coins Value"), Coins(), Pref("GrillUpgrade")));
		Assert.True(Green("Grill Dot 2") && Green("Grill Dot 3") && !Shown("Buy Grill") && !Shown("Not Enough Coins"));
	}

	[Fact]
	public void TooFewCoinsForTheNextLevelShowsTheNoticeUntilOk()
	{
		StartWithCoins(150);
		// The first plate level costs 100, leaving 50; the second costs 200, so the notice shows
		// and nothing is taken.
		Play("click Upgrades", "click Buy Plate", "click Buy Plate");
		Assert.Equal((true, 1, 50, "200"), (Shown("Not Enough Coins"), Pref("PlateUpgrade"), Coins(), Label("Plate Price")));
		Play("click Not Enough Coins OK");
		Assert.Equal((false, 50), (Shown("Not Enough Coins"), Coins()));
	}

	[Fact]
	public void EveryUpgradeIsSavedUnderItsKeyAndRestoredAtStart()
	{
		string[] equipment = { "Grill", "Juice Machine", "Plate", "Fries Machine" }, ingredients = { "Burger", "Hot Dog", "Juice", "Fries" };
		StartWithCoins(10000);
		Play("click Upgrades", "click Buy Grill", "click Buy Grill");
		// The grill was already bought twice, so this round takes it to level 3 and every other
		// upgrade to level 1.
		Play(equipment.Select(e => "click Buy " + e).Append("click Ingredients Tab").Concat(ingredients.Select(e => "click Buy " + e)).ToArray());
		Reload();
		Play("click Upgrades");
		Assert.Equal(new[] { "", "250", "200", "250" }, equipment.Select(e => Label(e + " Price")));
		Assert.True(!Shown("Buy Grill") && Green("Grill Dot 3") && Green("Plate Dot 1") && !Green("Plate Dot 2"));
		Play("click Ingredients Tab");
		Assert.Equal(new[] { "100", "100", "100", "100" }, ingredients.Select(e => Label(e + " Price")));
	}

	/// <summary>
	/// Names containing "Plate" are read as a PlatePlacementFF, all others as a GrillFF.
	/// </summary>
	static bool Open(string spot) => spot.Contains("Plate") ? Find<PlatePlacementFF>(spot).itemUnlock : Find<GrillFF>(spot).itemUnlock;

	[Fact]
	public void ClosingTheShopUnlocksTheBoughtPlateSpotAndGrill()
	{
		StartWithCoins(1000);
		Play("click Upgrades", "click Buy Plate", "click Buy Grill");
		// Buying alone unlocks nothing; closing the shop unlocks one more spot of each bought
		// kind.
		Assert.False(Open("Plate Spot 2"));
		Play("click Close Upgrades");
		Assert.Equal(new[] { true, true, false, false }, new[] { "Plate Spot 2", "Patty Grill 2", "Plate Spot 3", "Sausage Grill 2" }.Select(Open));
		Assert.Equal(new[] { false, false, true }, new[] { "Plate Spot 2 Lock", "Patty Grill 2 Lock", "Plate Spot 3 Lock" }.Select(Shown));
	}

	static readonly string[] locked = { "Plate Spot 2", "Plate Spot 3", "Plate Spot 4", "Plate Spot 5", "Patty Grill 2", "Sausage Grill 2", "Patty Grill 3", "Sausage Grill 3" };

	[Fact]
	public void SavedUpgradeLevelsUnlockOneTwoOrFourSpots()
	{
		Set(("PlateUpgrade", 2), ("GrillUpgrade", 1));
		StartKitchen();
		// Plate level 2 opens spots 2 and 3, grill level 1 only Patty Grill 2, and a lock shows
		// exactly where a spot stays closed; level 3 opens all eight.
		Assert.Equal(new[] { true, true, false, false, true, false, false, false }, locked.Select(Open));
		Assert.Equal(new[] { false, false, true, true, false, true, true, true }, locked.Select(spot => Shown(spot + " Lock")));
		Set(("PlateUpgrade", 3), ("GrillUpgrade", 3));
		Reload();
		Assert.True(locked.All(spot => Open(spot) && !Shown(spot + " Lock")));
	}

	[Fact]
	public void LockButtonOpensTheShopOnEquipmentAndScrollsToIt()
	{
		StartKitchen();
		Play("click Plate Spot 2 Lock", "wait 1.2");
		Tabs(true, false, false);
		// A plate spot lock scrolls the list to (0, 4, 0), while a grill lock leaves it at zero.
		Assert.Equal(new Vector3(0, 4, 0), GameObject.Find("Upgrade Scroll").transform.localPosition);
		Play("click Close Upgrades", "click Patty Grill 2 Lock", "wait 1.2");
		Assert.Equal((true, Vector3.zero), (Shown("Upgrade Menu"), GameObject.Find("Upgrade Scroll").transform.localPosition));
	}

	[Fact]
	public void MapOpensTheFastFoodZoneAndClosesIt()
	{
		StartKitchen();
		Play("click Fast Food Zone");
		Assert.True(Shown("Fast Food Zone Levels") && Shown("Level 1"));
		Play("click Close Zone");
		Assert.False(Shown("Worlds"));
	}

	[Fact]
	public void LockedZoneShowsWhatToCompleteUntilReached()
	{
		StartKitchen();
		Play("click Cafe Zone");
		Assert.Equal(("Please complete Fast food Zone !!", false), (Label("Oops Text"), Shown("Cafe Zone Levels")));
		Assert.Equal("Please complete Cafe Zone !!", Play("click Oops OK", "click Dessert Zone") + Label("Oops Text"));
		Play("click Oops OK");
		Assert.False(Shown("Oops Popup"));
		// With currentLevelFF at 15 the cafe zone opens, and the dessert zone keeps no sprite.
		Set((currentLevelFF, 15));
		Reload();
		Play("click Cafe Zone");
		Assert.Equal((true, false, "zone open", null), (Shown("Cafe Zone Levels"), Shown("Oops Popup"), Find<Image>("Cafe Zone").sprite.name, Find<Image>("Dessert Zone").sprite?.name));
	}

	[Fact]
	public void NextAfterAWinReopensTheZoneOfTheLevel()
	{
		StartKitchen();
		WinFirstLevel();
		Play("click Win Next", "wait 0.2");
		Assert.Equal((true, 0), (Shown("Fast Food Zone Levels"), Pref("CameFromLevelComplete")));
	}

	[Fact]
	public void ZoneReopenedAfterALevelClosesFully()
	{
		// CameFromLevelComplete opens the reached level's zone at start: 20 gives the cafe zone
		// and 30 the dessert zone.
		Set(("CameFromLevelComplete", 1), (currentLevelFF, 20));
		StartKitchen();
		Assert.True(Shown("Cafe Zone Levels"));
		Play("click Close Zone", "click Fast Food Zone");
		Assert.False(Shown("Cafe Zone Levels"));
		Set(("CameFromLevelComplete", 1), (currentLevelFF, 30));
		Reload();
		Assert.True(Shown("Dessert Zone Levels"));
	}

	[Fact]
	public void StoreDeclinesBothPurchasesAndCannotRestore()
	{
		StartKitchen();
		string printed = Play("click Upgrades", "click Shop Tab", "click Buy 1000 Coins", "click Remove Ads", "click Restore Purchases");
		foreach (string sku in new[] { InAppPurchases.SKU_PURCHASE_1000_COINS, InAppPurchases.SKU_PURCHASE_REMOVEADS })
			Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + sku + "', PurchaseFailureReason: PurchasingUnavailable", printed);
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", printed);
		Assert.Equal((0, false), (Coins(), PlayerPrefs.HasKey("RemoveAds")));
	}

	/// <summary>
	/// Hands the purchase handler a product with the given id and type, as a completed store
	/// purchase would.
	/// </summary>
	static PurchaseProcessingResult Bought(string id, ProductType type) =>
		InAppPurchases.Instance.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(id, type))));

	[Fact]
	public void ProcessedPurchasesCreditCoinsToSpendAndRemoveAds()
	{
		StartKitchen();
		Assert.Contains("AdsManager game state ad", Play("click Upgrades", "click Shop Tab", "click Open Offers", "click Close Offers"));
		Assert.Equal(PurchaseProcessingResult.Complete, Bought(InAppPurchases.SKU_PURCHASE_1000_COINS, ProductType.Consumable));
		Bought(InAppPurchases.SKU_PURCHASE_REMOVEADS, ProductType.NonConsumable);
		Assert.Equal(1000, Coins());
		// After RemoveAds, the offers show no ad, and the first grill level takes 100 of the 1000
		// coins.
		Assert.DoesNotContain("AdsManager", Play("click Open Offers", "click Equipment Tab", "click Buy Grill"));
		Assert.Equal(("900", 1), (Label("Coins Value"), Pref("GrillUpgrade")));
	}

	[Fact]
	public void ShopVideoPaysFiftyCoinsOnceWatched()
	{
		StartKitchen();
		Assert.Contains("AdsManager rewarded video shown", Play("click Upgrades", "click Shop Tab", "click Watch Video For Coins"));
		Assert.Equal(0, Coins());
		// Showing the video pays nothing; the 50 coins come only when it is reported as watched.
		AdsManager.RewardedVideoWatched();
		Assert.Equal((50, "50"), (Coins(), Label("Coins Value")));
	}

	[Fact]
	public void GameOverVideoPaysTwiceTheLevelCoinsOnceWatched()
	{
		StartKitchen();
		WinFirstLevel();
		int coins = Coins(), levelCoins = Pref("LevelCoins");
		Assert.Contains("AdsManager rewarded video shown", Play("click Win Watch Video", "wait 1"));
		Assert.Equal(coins, Coins());
		AdsManager.RewardedVideoWatched();
		// A won level stores LevelCoins above zero, and the watched video adds twice that amount.
		Assert.Equal((true, coins + 2 * levelCoins), (levelCoins > 0, Coins()));
	}
}
