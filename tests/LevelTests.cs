/*
 * Plays whole levels on the host's scene: choosing a level, timed customer arrivals, serving,
 * patience, the level clock, pause, and the win and lose popups. Choose stores in start the moment
 * Play was pressed, and At measures every later wait from that moment, so the tests read times as
 * seconds into the level. Orders reads a seated customer's visible order lines, Make builds one
 * item the way a player would, and Serve sends every line of an order through Make. Progress is
 * checked through PlayerPrefs keys and the texts of named labels.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Orders, levels and unlocking, played on the host's scene.</summary>
public class LevelTests : EngineTest
{
	/// <summary>
	/// Time reference for At, set by Choose or directly in a test.
	/// </summary>
	float start;

	static string Shown(string name) => Find<Text>(name).text;
	static bool Active(string name) => GameObject.Find(name) != null;
	/// <summary>
	/// Counts how many of the four customer objects, Customer 0 to Customer 3, are active.
	/// </summary>
	static int Seated() => Enumerable.Range(0, 4).Count(n => Active("Customer " + n));
	static int Pref(string key) => PlayerPrefs.GetInt(key);
	/// <summary>
	/// The index starts at zero: the "Level 1" button is levels[0].
	/// </summary>
	static LevelFF Level(int index) => Find<LevelManagerFF>("Level Selection").levels[index].GetComponent<LevelFF>();

	/// <summary>Opens level n (1 to 50) and presses Play; the seed, when given, fixes the first order drawn.</summary>
	void Choose(int n, int seed = -1)
	{
		// The 2 s wait lets the target popup appear before Play is pressed; it shows between 1.8 s
		// and 2.1 s.
		Play("click Fast Food Zone", "click Level " + n, "wait 2");
		// Seeding right before Play makes the first order drawn repeatable.
		if (seed >= 0)
			Random.InitState(seed);
		Play("click Play");
		// With Time.time at 12.0 and a frame time of 0.02, start is 11.98, and At(5.1f) then runs
		// frames until Time.time reaches 17.08.
		start = Time.time - Engine.frameTime;
	}

	/// <summary>Runs frames until the given seconds after Play.</summary>
	void At(float seconds) => Engine.Run(start + seconds - Time.time);

	static string[] Orders(int n)
	{
		Transform c = GameObject.Find("Customer " + n).transform;
		// Child 0 is skipped and hidden children are left out, so the items already served drop
		// out of the list.
		return Enumerable.Range(1, c.childCount - 1).Select(i => c.GetChild(i)).Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Text>().text).ToArray();
	}

	/// <summary>Makes the item as a player would and drags it onto customer n.</summary>
	static void Make(string item, int n)
	{
		string to = " Customer " + n;
		// Fries need 5.2 s in the fryer before the box is dragged over; a drink only waits 4 s for
		// the glass already on the counter.
		if (item == "Fries")
			Play("click Fryer", "wait 5.2", "drag Fries Box(Clone)" + to);
		else if (item == "Drink")
			Play("wait 4", "drag Glass(Clone)" + to);
		else
		{
			// Burger and hot dog follow the same steps with a different bun and meat: plate, bun,
			// meat, cook, meat onto the plate, plate to the customer.
			string meat = item == "Burger" ? "Patty Box" : "Sausage Box";
			Play("click Plate Box", item == "Burger" ? "click Burger Bun Box" : "click Hot Dog Bun Box", "click " + meat, "wait 5.2",
				"drag " + meat + "(Clone) Plate Box(Clone)", "drag Plate Box(Clone)" + to);
		}
	}

	static void Serve(int n)
	{
		// The order is read once, so serving items inside the loop does not change what is
		// iterated.
		foreach (string item in Orders(n))
			Make(item, n);
	}

	[Fact]
	public void StartPlaysMusicAndShowsReachedLevelsWithStarsAndCoins()
	{
		PlayerPrefs.SetInt(Constants.totalCoinsFF, 40);
		StartKitchen();
		// Without the isItStartOfGame key, a start sets the coins to 0 whatever was saved.
		Assert.Equal(0, Pref(Constants.totalCoinsFF));
		Assert.Equal("0", Shown("Total Coins"));
		Assert.True(Find<AudioSource>("Level Music").isPlaying);
		Assert.True(Level(0).GetComponent<Button>().enabled && !Level(1).GetComponent<Button>().enabled);
		// A later launch keeps the coins, follows the music setting and shows each reached level with its stars.
		PlayerPrefs.SetInt(Constants.totalCoinsFF, 40);
		PlayerPrefs.SetInt(Constants.musicSource, 0);
		PlayerPrefs.SetInt(Constants.currentLevelFF, 2);
		PlayerPrefs.SetInt("levelFF0AchievedStars", 3);
		PlayerPrefs.SetInt("levelFF1AchievedStars", 1);
		StartKitchen();
		Assert.Equal("40", Shown("Total Coins"));
		Assert.False(Find<AudioSource>("Level Music").isPlaying);
		// currentLevelFF 2 enables the buttons of levels 1 to 3; the stars are children 2 to 4 of
		// each level and count when their Image is enabled.
		Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => Level(i).GetComponent<Button>().enabled));
		Assert.Equal(new[] { 3, 1, 0 }, Enumerable.Range(0, 3).Select(i => Enumerable.Range(2, 3).Count(s => Level(i).transform.GetChild(s).GetComponent<Image>().enabled)));
	}

	[Fact]
	public void ChosenLevelShowsItsTargetAndPlayBringsCustomersOnTime()
	{
		PlayerPrefs.SetInt(Constants.currentLevelFF, 6);
		StartKitchen();
		Play("click Fast Food Zone", "click Level 7", "wait 1.8");
		Assert.False(Active("Target Popup"));
		Play("wait 0.3");
		Assert.Equal("4", Shown("Target Customers"));
		Assert.Equal("40 Coins ", Shown("Target Coins"));
		Play("click Play");
		start = Time.time - Engine.frameTime;
		Assert.Equal(12, Find<FFGameManager>("Game Manager").randomNumberForSelectOrder);
		Assert.Equal("1:", Shown("Minutes"));
		At(4.9f);
		Assert.Equal(0, Seated());
		// Reading just before and after each moment shows arrivals at 5, 20, 30 and 40 s: 1, 1, 2,
		// 2, 3, 4 seated.
		int[] seated = new[] { 5.1f, 19.9f, 20.1f, 29.9f, 30.1f, 40.1f }.Select(t => { At(t); return Seated(); }).ToArray();
		Assert.Equal(new[] { 1, 1, 2, 2, 3, 4 }, seated);
		// Level 1 always gets order 2 (a burger), whatever is drawn, and no customer but the first.
		Play("key Escape", "wait 0.2");
		Choose(1, 3);
		At(20.1f);
		Assert.Equal(new[] { "Burger" }, Orders(0));
		Assert.Equal(1, Seated());
	}

	[Fact]
	public void ServedCustomerPaysScoresCountsAndMakesRoomForTheNext()
	{
		PlayerPrefs.SetInt(Constants.currentLevelFF, 8);
		StartKitchen();
		Choose(9);
		At(40.1f);
		// The expected pay is found in the order data by matching the shown items in order.
		string[] order = Orders(0);
		JsonData data = JsonDataHandler.orderDataFF["Orders List"];
		int coins = (int)Enumerable.Range(0, data.Count).Select(i => data[i])
			.First(o => Enumerable.Range(0, o["Items"].Count).Select(i => (string)o["Items"][i]).SequenceEqual(order))["Coins"];
		Serve(0);
		Assert.Equal("1", Shown("Served"));
		Assert.Equal("10", Shown("Score Value"));
		Assert.Equal(coins, Pref(Constants.totalCoinsFF));
		Assert.Equal(coins.ToString(), Shown("Coins Value"));
		Assert.True(Active("Customer 0"));
		Play("wait 2");
		Assert.True(Find<Animation>("Coin 0").IsPlaying("Coin 0"));
	}

	[Fact]
	public void CustomerOutOfPatienceLeavesPayingOnlyWhenPartlyServed()
	{
		PlayerPrefs.SetInt(Constants.currentLevelFF, 10);
		StartKitchen();
		// Seed 16 makes the first order a burger with fries.
		Choose(11, 16);
		At(5.1f);
		Assert.Equal(new[] { "Burger", "Fries" }, Orders(0));
		Make("Fries", 0);
		// Patience ends between 124.9 s and 125.1 s, and no coins are paid before then.
		At(124.9f);
		Assert.Equal(new[] { "Burger" }, Orders(0));
		Assert.Equal("0", Shown("Coins Value"));
		// Half served pays the order in full; the next customer takes the spot.
		At(125.1f);
		Assert.Equal("16", Shown("Coins Value"));
		Assert.True(Active("Customer 0"));
		At(140.1f);
		Assert.Equal(16, Pref(Constants.totalCoinsFF));
	}

	[Fact]
	public void WinShowsStarsAndEarningsSavesProgressAndAsksForARating()
	{
		PlayerPrefs.SetInt(Constants.currentLevelFF, 2);
		StartKitchen();
		Choose(3);
		At(20.1f);
		Serve(0);
		Serve(1);
		int earned = Pref(Constants.totalCoinsFF);
		Play("wait 4");
		Assert.Equal(new[] { "2", "/2", "20" }, new[] { Shown("Win Served"), Shown("Win Total"), Shown("Win Coins") });
		Assert.All(Enumerable.Range(1, 3), s => Assert.Equal("star full", Find<Image>("Win Star " + s).sprite.name));
		int tip = int.Parse(Shown("Win Tip"));
		// The tip lies from 2 to 4, and both the total shown and the saved coins add it to the 20.
		Assert.InRange(tip, 2, 4);
		Assert.Equal((20 + tip).ToString(), Shown("Win Total Earning"));
		Assert.Equal(earned + 20 + tip, Pref(Constants.totalCoinsFF));
		Assert.Equal(3, Pref(Constants.currentLevelFF));
		Assert.Equal(3, Pref("levelFF2AchievedStars"));
		// Level 3 is a third level: the rating prompt comes 5 s after the win; "not now" only closes it.
		Play("wait 2.8");
		Assert.False(Active("Win Rate Us"));
		Play("wait 0.3");
		Assert.True(Active("Win Rate Us"));
		Play("click Win Not Now", "wait 1.1");
		Assert.False(Active("Win Rate Us"));
		Assert.False(PlayerPrefs.HasKey("isRateUsCalled"));
		// Next: the new level is open; winning level 3 again keeps the progress and asks again, and an answer is kept.
		Play("click Win Next", "wait 0.2");
		Assert.True(Level(3).GetComponent<Button>().enabled);
		Choose(3);
		At(20.1f);
		Serve(0);
		Serve(1);
		// Winning again, below the reached level, leaves currentLevelFF at 3; an answer stores
		// isRateUsCalled as 1.
		Play("wait 9.5", "click Win Dont Like", "wait 1.1");
		Assert.False(Active("Win Rate Us"));
		Assert.Equal(1, Pref("isRateUsCalled"));
		Assert.Equal(3, Pref(Constants.currentLevelFF));
	}

	[Fact]
	public void EveryFifthResultPopupAsksForARating()
	{
		StartKitchen();
		// The first four result popups show no prompt; the fifth does.
		for (int result = 1; result <= 4; result++)
		{
			Play(StartTests.session);
			Assert.False(Active("Win Rate Us"));
			Play("click Win Next");
		}
		Play(StartTests.session);
		Assert.True(Active("Win Rate Us"));
		Play("click Win Not Now", "wait 1.1");
		Assert.False(Active("Win Rate Us"));
	}

	[Fact]
	public void LevelTimeRunningOutEndsTheWaitingOrderAndFails()
	{
		PlayerPrefs.SetInt(Constants.currentLevelFF, 8);
		StartKitchen();
		Choose(9);
		// Level 9's clock runs out between 117 s and 121 s and takes the waiting customer away;
		// the lose popup follows by 124 s.
		At(117f);
		Assert.True(Active("Customer 0"));
		Assert.False(Active("Lose Popup"));
		At(121f);
		Assert.False(Active("Customer 0"));
		At(124f);
		Assert.Equal(new[] { "Level Failed", "0", "/5" }, new[] { Find<Text>("Lose Popup/Level Fail/Title").text, Shown("Lose Served"), Shown("Lose Total") });
		Assert.Equal(8, Pref(Constants.currentLevelFF));
		Assert.False(Active("Win Popup"));
	}

	[Fact]
	public void TimeStopFreezesTheClockAndOneMoreMinuteAddsAMinute()
	{
		StartKitchen();
		Choose(1);
		Play("wait 3", "click Time Stop");
		string seconds = Shown("Seconds");
		Play("wait 5");
		Assert.Equal(seconds, Shown("Seconds"));
		Play("click One More Minute");
		Assert.Equal("2:", Shown("Minutes"));
		// With the clock stopped, the only customer runs out of patience: nobody was served, so the level fails.
		Play("wait 120");
		Assert.True(Active("Lose Popup"));
		Assert.False(Active("Win Popup"));
		Assert.Equal(0, Pref(Constants.currentLevelFF));
	}

	[Fact]
	public void PauseFreezesTimeAndItsMenuResumesSettlesAndGoesHome()
	{
		StartKitchen();
		Choose(1);
		Assert.Contains("AdsManager game state ad", Play("click Pause", "wait 0.2"));
		string seconds = Shown("Seconds");
		Play("wait 6");
		Assert.Equal(seconds, Shown("Seconds"));
		// Customer 0 is due at 5 s but is still absent after 6 s paused, so paused time does not
		// count.
		Assert.False(Active("Customer 0"));
		Play("click Settings");
		Assert.True(Active("Settings Popup"));
		Play("click Close Settings", "click Resume", "wait 5");
		Assert.False(Active("Pause Popup") || Active("Settings Popup"));
		Assert.True(Active("Customer 0"));
		// Resumed before the pause took hold, the game goes on.
		seconds = Shown("Seconds");
		// Pause and Resume in one step leave timeScale at 1 and the clock running.
		Play("click Pause", "click Resume", "wait 2");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(seconds, Shown("Seconds"));
		Play("click Pause", "wait 1", "click Pause Home", "wait 0.2");
		Assert.True(Active("Level Selection"));
		Assert.False(Active("Customer 0"));
		PlayerPrefs.SetInt("RemoveAds", 1);
		Choose(1);
		Assert.DoesNotContain("AdsManager", Play("click Pause"));
	}

	[Fact]
	public void EscapeGoesBackToTheLevelSelection()
	{
		StartKitchen();
		Choose(1);
		Play("wait 6", "key Escape", "wait 0.2");
		Assert.True(Active("Level Selection"));
		Assert.False(Active("Customer 0"));
		Assert.Equal("", Shown("Minutes"));
	}

	[Fact]
	public void EscapeFromThePauseMenuLeavesAGameThatRuns()
	{
		StartKitchen();
		Choose(1);
		Play("click Pause", "wait 1", "key Escape", "wait 0.2", "click Fast Food Zone", "click Level 1", "wait 2.1");
		Assert.True(Active("Target Popup"));
	}

	[Fact]
	public void LevelWonEarlySeatsNoExtraCustomerAndEndsOnce()
	{
		PlayerPrefs.SetInt(Constants.currentLevelFF, 2);
		StartKitchen();
		Choose(3);
		At(5.1f);
		Serve(0);
		At(20.1f);
		// The second customer already took the first one's place: no one comes at 20 s.
		Assert.Equal(1, Seated());
		Serve(0);
		Play("wait 4");
		Assert.True(Active("Win Popup"));
		int coins = Pref(Constants.totalCoinsFF);
		// 90 s more after the win changes no saved level, star or coin.
		Play("wait 90");
		Assert.Equal(3, Pref(Constants.currentLevelFF));
		Assert.False(PlayerPrefs.HasKey("levelFF3AchievedStars"));
		Assert.Equal(coins, Pref(Constants.totalCoinsFF));
	}

	[Fact]
	public void OrdersAreSortedByLevelAndAskOnlyForWhatTheirLevelServes()
	{
		JsonData orders = JsonDataHandler.orderDataFF["Orders List"];
		// Burgers and fries from level 0, drinks from level 2, hot dogs from level 4 (the levels' itemsForUnlock).
		var opens = new System.Collections.Generic.Dictionary<string, int> { { "Burger", 0 }, { "Fries", 0 }, { "Drink", 2 }, { "HotDog", 4 } };
		for (int i = 0; i < orders.Count; i++)
		{
			int level = (int)orders[i]["Level"];
			// Levels never go down along the list, and each item is asked for only from the level
			// that opens it.
			Assert.True(i == 0 || level >= (int)orders[i - 1]["Level"]);
			for (int k = 0; k < orders[i]["Items"].Count; k++)
				Assert.True(opens[(string)orders[i]["Items"][k]] <= level);
		}
		Assert.True(orders.Count > 2 && (int)orders[2]["Level"] == 0);
	}

	[Fact]
	public void ItemSourcesShowOnlyForReachedLevelsUnlessAllWasBought()
	{
		string[] sources = { "Plate Box", "Fryer", "Drink Machine", "Sausage Box", "Hot Dog Bun Box" };
		StartKitchen();
		// Reached level 0 shows the plate box and fryer, currentLevelFF 2 adds the drink machine,
		// and purchaseEverything shows all five.
		Assert.Equal(new[] { true, true, false, false, false }, sources.Select(Active));
		PlayerPrefs.SetInt(Constants.currentLevelFF, 2);
		StartKitchen();
		Assert.Equal(new[] { true, true, true, false, false }, sources.Select(Active));
		PlayerPrefs.SetInt(Constants.purchaseEverything, 1);
		StartKitchen();
		Assert.All(sources, s => Assert.True(Active(s)));
	}
}
