/*
 * Tests the restaurant HUD, pause menu, trash bin, tutorial hints and coin animation by building
 * small object trees in the test engine, wiring the components' fields by hand, advancing time
 * with Engine.Run and reading back texts, PlayerPrefs, sprites, animations and played sounds.
 * BuildHud is the base that every other builder and most tests start from: it fills the gm, ui and
 * camera fields and names the HUD children the way the widgets look them up. BuildBin and
 * BuildTutorial add the bin and hint rigs, and Item and Drop feed objects into the bin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Constants;

public class SecondRestaurantTests : EngineTest
{
	/// <summary>
	/// Set by BuildHud. Each test that uses them calls it first, and the pause test calls it again
	/// for every button.
	/// </summary>
	GameManager gm;
	UiManager ui;
	Camera camera;

	/// <summary>
	/// A null parent leaves the object at the root, because parent?.transform passes null to
	/// SetParent. Only the local x is set, so siblings can be spread along one axis.
	/// </summary>
	static GameObject Make(string name, Component parent = null, bool active = true, float x = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.transform.localPosition = new Vector3(x, 0, 0);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The new object is always active, at the parent's origin.
	/// </summary>
	static T Add<T>(string name, Component parent = null) where T : Component => Make(name, parent).AddComponent<T>();
	/// <summary>
	/// Adds one Text child per name, in the order given, for Shown to find later by name.
	/// </summary>
	static void Labels(Component parent, params string[] names) { foreach (string name in names) Add<Text>(name, parent); }
	/// <summary>
	/// Returns the text of the Text component that Find locates by object name.
	/// </summary>
	static string Shown(string name) => Find<Text>(name).text;
	static AudioSource Source(Component c) => c.gameObject.AddComponent<AudioSource>();
	/// <summary>
	/// Reads an int setting. The keys passed in are the Constants names such as totalCoins and
	/// highScore.
	/// </summary>
	static int Pref(string key) => PlayerPrefs.GetInt(key);

	/// <summary>
	/// Registers an empty clip under each name, so tests can check IsPlaying by the clip name the
	/// component asks for.
	/// </summary>
	static Animation Clips(Component c, params string[] names)
	{
		Animation animation = c.gameObject.AddComponent<Animation>();
		foreach (string name in names) animation.AddClip(new AnimationClip(), name);
		return animation;
	}

	// GameManager, its camera and the HUD that UiManager reads, by the child indexes the widgets use.
	void BuildHud()
	{
		gm = Add<GameManager>("Game Manager");
		ui = gm.uiManager = Add<UiManager>("HUD");
		(gm.camera, ui.gameManager) = (camera = Add<Camera>("Camera"), gm);
		Clock clock = Add<Clock>("Timer", ui);
		(ui.timer, clock.uiManager, clock.clockSource, clock.clockSound) = (clock.gameObject, ui, Source(clock), new AudioClip { name = "tick" });
		Labels(clock, "Minutes", "Seconds");
		Coins coins = Add<Coins>("Coins", ui);
		(ui.coins, coins.uiManager, coins.star, coins.addCoinsSource, coins.addCoinsSound) = (coins.gameObject, ui, new Sprite { name = "star" }, Source(coins), new AudioClip { name = "coins" });
		Image bar = Add<Image>("Coin Bar", coins);
		Labels(bar, "Coins Value");
		// Stars 1 to 3 sit under the coin bar. The payment test checks their sprites against the
		// "star" sprite given to Coins.
		for (int i = 1; i <= 3; i++) Add<Image>("Star " + i, bar);
		Score score = Add<Score>("Score", ui);
		(ui.score, score.uiManager, score.scoreAnims, score.addScoreSource) = (score.gameObject, ui, Clips(score, "Coin Bar"), Source(score));
		Labels(score, "Score Value");
		Component count = Add<CustomersCount>("Customer Count", ui);
		ui.customerCount = count.gameObject;
		Add<Image>("Look", count);
		Labels(count, "Served", "Total");
		// One 0.1 s frame after all wiring, so the HUD components run once with their references
		// already set.
		Frame();
	}

	/// <summary>
	/// The two labels joined, compared with strings such as "1:59".
	/// </summary>
	string Clock() => Shown("Minutes") + Shown("Seconds");
	static void Frame() => Engine.Run(0.1f);

	[Fact]
	public void ClockCountsDownAMinuteMoreThenEndsTheLevel()
	{
		BuildHud();
		// The chained assignment sets the level and the customer counter both to 3. The level
		// number forms the key "level3AchievedStars".
		gm.currentLevel = gm.customerCounter = 3;
		ui.setTotalCustomersCoinsUM(3);
		ui.addCoinsUM(new[] { 1, 1, 10 });
		ui.startTimeOfLevel(1);
		ui.increaseTimeOfOrderUM();
		// The waits add up, so 0, 1, 59 and 118 seconds after start are expected to show 1:59,
		// 1:58, 0:59 and 0:00.
		foreach (var (seconds, shown) in new[] { (0, "1:59"), (1, "1:58"), (58, "0:59"), (59, "0:00") })
		{
			Engine.Run(seconds);
			Assert.Equal(shown, Clock());
		}
		// At 0:00 the level has timed out and the tick has played four times, but no stars are
		// saved yet.
		Assert.Equal((true, 4, false), (gm.isTimeOut, ui.timer.GetComponent<AudioSource>().played.Count, PlayerPrefs.HasKey("level3AchievedStars")));
		// Two more seconds pass before the star count is stored and the camera mask changes to
		// layer 5 only.
		Engine.Run(2);
		Assert.Equal((3, 1 << 5), (Pref("level3AchievedStars"), camera.cullingMask));
	}

	[Fact]
	public void StoppedClockFreezesAndNeverEndsTheLevel()
	{
		BuildHud();
		ui.startTimeOfLevel(1);
		ui.stopTimeOfOrderUM();
		Engine.Run(1);
		string stopped = Clock();
		// 100 more seconds would pass the one-minute level time, yet the text and the timeout flag
		// must not change.
		Engine.Run(100);
		Assert.Equal((stopped, false), (Clock(), gm.isTimeOut));
	}

	[Fact]
	public void OrdersPayCoinsFillTheBarLightStarsShowScore()
	{
		BuildHud();
		ui.setTotalCutomersUM(4);
		ui.setTotalCustomersCoinsUM(4);
		gm.customerCounter = 1;
		// Half as many wrong cuts as clean ones pays half; fewer pays in full.
		ui.addCoinsUM(new[] { 2, 1, 20 });
		// Shows the served count "1". The total "/4" comes from setTotalCutomersUM above.
		ui.upDateCustomerUM(1);
		// The customer icon number selects the sprite; 3 gives "c3".
		ui.updateCutomerIconUiM(3);
		// The score shows "15", becomes the high score, and plays the score's "Coin Bar" clip.
		ui.addScoreUM(15);
		Image bar = Find<Image>("Coin Bar");
		// 10 coins fill a quarter of the bar and light one star.
		Assert.Equal(("10", 10, 0.25f, "star", 1), (Shown("Coins Value"), Pref(totalCoins), bar.fillAmount, Find<Image>("Star 1").sprite.name, ui.getAchievedStars()));
		Assert.Equal(("1", "/4", "c3", "coins"), (Shown("Served"), Shown("Total"), Find<Image>("Look").sprite.name, ui.coins.GetComponent<AudioSource>().played.Single()));
		Assert.Equal(("15", 15, true), (Shown("Score Value"), Pref(highScore), ui.score.GetComponent<Animation>().IsPlaying("Coin Bar")));
		gm.customerCounter = 4;
		// Four clean cuts against one wrong is fewer than half, so the full 20 is paid: the total
		// becomes 30, the bar fills to 0.75 and three stars light.
		ui.addCoinsUM(new[] { 4, 1, 20 });
		Assert.Equal(("30", 0.75f, "star", 3), (Shown("Coins Value"), bar.fillAmount, Find<Image>("Star 3").sprite.name, ui.getAchievedStars()));
	}

	[Fact]
	public void PauseSetsTheMaskAndEachButtonRestoresMaskAndTime()
	{
		List<int> loaded = new List<int>();
		// Button 0 is resume, 1 is home and 2 is restart, in the order of the action array below.
		for (int button = 0; button < 3; button++)
		{
			BuildHud();
			// Mask 7 stands for the view before pausing. Each button must bring back this exact
			// value.
			camera.cullingMask = 7;
			GameObject popup = Make("Pause Popup", null, false);
			PauseScript pause = Add<PauseScript>("Pause");
			(pause.uiManager, pause.pauseDialogue, pause.pauseSource) = (ui, Make("Pause Dialogue", popup.transform), Source(pause));
			Animation dialogue = Clips(pause.pauseDialogue.transform, "Pause Dialogue pop up", "Pause Dialogue pop down");
			Frame();
			// Scene loads are recorded instead of performed, so the test can check which buttons
			// load a scene.
			Engine.sceneBuilder = loaded.Add;
			pause.pauseButtonClicked();
			Assert.Equal((true, true, 1 << 5), (popup.activeSelf, dialogue.IsPlaying("Pause Dialogue pop up"), camera.cullingMask));
			// Time is set to stopped by hand, so the check can see the button restore 1.
			Time.timeScale = 0;
			new Action[] { pause.resumeButtonClicked, pause.homeButtonClicked, pause.reStartButtonClicked }[button]();
			// All three buttons restore time and mask, but only resume plays the pop-down clip.
			Assert.Equal((1f, 7, button == 0), (Time.timeScale, camera.cullingMask, dialogue.IsPlaying("Pause Dialogue pop down")));
			Frame();
		}
		// Resume loads nothing, home loads scene 0 and restart loads scene 1.
		Assert.Equal(new[] { 0, 1 }, loaded);
	}

	/// <summary>
	/// The bin sits at x 10 with an Image for the lid and a collider for overlap. Two filled
	/// plates, two trays, one filled stove and a hidden rice bowl give the trash rules state to
	/// clear.
	/// </summary>
	Trash BuildBin()
	{
		BuildHud();
		Trash trash = Make("Bin", null, true, 10).AddComponent<Trash>();
		trash.gameObject.AddComponent<Image>();
		trash.gameObject.AddComponent<BoxCollider2D>();
		(trash.gameManager, trash.openTrashLid, trash.closeTrashLid, trash.trashSource) = (gm, new Sprite { name = "open" }, new Sprite { name = "closed" }, Source(trash));
		Clips(Make("Coin Cut", trash, false).transform, "Coin Cut");
		(gm.isPlateFilled, gm.trays, gm.stoves, gm.isStoveFilled) = (new[] { true, true }, new[] { Make("Tray 0"), Make("Tray 1") }, new[] { Make("Stove") }, new[] { true });
		gm.riceBowl = Make("Rice Bowl", null, false);
		Frame();
		return trash;
	}

	/// <summary>
	/// The new item is a child of spot, so spot's position is where a kept item is expected to
	/// return.
	/// </summary>
	static GameObject Item(string name, GameObject spot, Action<ItemSpecifications> set)
	{
		GameObject item = Make(name, spot.transform);
		item.AddComponent<BoxCollider2D>();
		set(item.AddComponent<ItemSpecifications>());
		return item;
	}

	/// <summary>
	/// Null until the bin has shown a lid sprite.
	/// </summary>
	static string Lid(Trash trash) => trash.GetComponent<Image>().sprite?.name;

	/// <summary>
	/// Moves the item, lets one frame register any overlap, then asks the bin to trash it and runs
	/// one more frame.
	/// </summary>
	static void Drop(Trash trash, GameObject item, float x)
	{
		item.transform.position = new Vector3(x, 0, 0);
		Frame();
		trash.checkIfTriggerThenTrashItem(item);
		Frame();
	}

	[Fact]
	public void PlateOnTheOpenBinIsThrownAwayForCoinsFreeingSpotAndTray()
	{
		PlayerPrefs.SetInt(totalCoins, 20);
		Trash trash = BuildBin();
		GameObject plate = Item("Plate", Make("Plate Spot 1"), item => item.isPlate = true);
		// Tag "1" picks index 1 of the plate flags and trays, so index 0 must stay as it was.
		plate.tag = "1";
		plate.transform.position = trash.transform.position;
		Frame();
		Assert.Equal("open", Lid(trash));
		trash.checkIfTriggerThenTrashItem(plate);
		// Throwing the plate sets the trigger flag to 3, frees plate slot 1, hides tray 1 and
		// leaves slot 0 filled.
		Assert.Equal((3, false, true, false), (gm.setTriggerFlag, gm.isPlateFilled[1], gm.isPlateFilled[0], gm.trays[1].activeSelf));
		// Binning a plate costs 5 coins (20 becomes 15). It also plays the coin-cut clip and the
		// trash sound once.
		Assert.Equal((15, "15", true, 1), (Pref(totalCoins), Shown("Coins Value"), Find<Animation>("Coin Cut").IsPlaying("Coin Cut"), trash.trashSource.played.Count));
		// 0.4 s later the plate is destroyed and the lid is closed again.
		Engine.Run(0.4f);
		Assert.Equal((true, "closed"), (plate == null, Lid(trash)));
	}

	[Fact]
	public void BinningEndsBurnHintsFreesTheStoveAndBringsBackTheRiceBowl()
	{
		Trash trash = BuildBin();
		GameObject steak = Item("Steak", gm.stoves[0], item => item.isCooked = item.isSteak = true);
		Drop(trash, steak, 10);
		// A cooked steak from stove 0 frees that stove and marks the steak-burn hint as done. The
		// vegetable hint stays unset.
		Assert.Equal((true, false, 1, 0), (steak == null, gm.isStoveFilled[0], Pref(steakBurnTotrial), Pref(vegiBurnTotrial)));
		Drop(trash, Item("Vegetable", Make("Spot"), item => item.isBurned = item.isVegetable = true), 10);
		Assert.Equal((1, false), (Pref(vegiBurnTotrial), gm.riceBowl.activeSelf));
		// Only the cooked bowl brings the rice bowl back. The burned vegetable before it left the
		// bowl hidden.
		Drop(trash, Item("Bowl", Make("Spot"), item => item.isCooked = item.isBowl = true), 10);
		Assert.True(gm.riceBowl.activeSelf);
	}

	[Fact]
	public void BinKeepsRawItemsTheCakePlateAndItemsDroppedAwayFromIt()
	{
		PlayerPrefs.SetInt(totalCoins, 20);
		Trash trash = BuildBin();
		GameObject spot = Make("Spot", null, true, -5);
		// A raw patty, a plate named "cake plate", and cooked fries that the test drops away from
		// the bin.
		GameObject[] kept = { Item("Patty", spot, item => { }), Item("cake plate", spot, item => item.isPlate = true), Item("Fries", spot, item => item.isCooked = true) };
		foreach (GameObject item in kept.Take(2)) Drop(trash, item, 10);
		Assert.NotEqual("open", Lid(trash));
		// The fries overlap the bin for one frame, then are dropped at x 0, away from it.
		kept[2].transform.position = trash.transform.position;
		Frame();
		Drop(trash, kept[2], 0);
		// Nothing is binned: the trigger flag becomes 4, the lid is closed and no coins are taken.
		Assert.Equal((4, "closed", 20), (gm.setTriggerFlag, Lid(trash), Pref(totalCoins)));
		Assert.All(kept, item => Assert.Equal(spot.transform.position, item.transform.position));
	}

	/// <summary>
	/// Nine points at x 1 to 9 keep every hint target at its own position.
	/// </summary>
	static Totorial BuildTutorial()
	{
		Totorial t = Add<Totorial>("Tutorial");
		t.hand = Make("Hand", null, false);
		t.hand.AddComponent<Image>();
		t.dumy = Make("Timer");
		GameObject[] p = Enumerable.Range(1, 9).Select(i => Make("Point", null, true, i)).ToArray();
		(t.steakPosition, t.vegiPosition, t.trashPosition, t.vegiGrill, t.steakGrill) = (p[0], p[1], p[2], p[3], p[4]);
		(t.orderPosition, t.platePosition, t.bowlPosition, t.espetadaGrill) = (p[5], p[6], p[7], p[8]);
		(t.handImage1, t.handImage2) = (new Sprite { name = "hand 1" }, new Sprite { name = "hand 2" });
		return t;
	}

	static void HandAt(Totorial t, GameObject point) => Assert.Equal(point.transform.position, t.hand.transform.position);

	[Fact]
	public void EachHintLoopShowsTheHandUntilItsFlagIsSet()
	{
		Totorial t = BuildTutorial();
		// The three legs are expected to end at from, to, from. Tapping hints use the same point
		// for both ends and swap hand sprites instead.
		foreach (var (start, flag, from, to, tapping) in new (Action, string, GameObject, GameObject, bool)[] {
			(t.startCookVegiTot, vegiCookTotrial, t.vegiGrill, t.orderPosition, false),
			(t.startCookSteakTot, steakCookTotrial, t.steakGrill, t.orderPosition, false),
			(t.startTrashSteakTot, steakBurnTotrial, t.steakGrill, t.trashPosition, false),
			(t.startTrashVegiTot, vegiBurnTotrial, t.vegiGrill, t.trashPosition, false),
			(t.startTotorialOfBowl, riceFillTotrial, t.bowlPosition, t.bowlPosition, true),
			(t.tapOnEspitadeGrill, tapOnEspetadaTotrial, t.espetadaGrill, t.espetadaGrill, true) })
		{
			start();
			Assert.True(t.hand.activeSelf);
			for (int leg = 0; leg < 3; leg++)
			{
				Engine.Run(0.8f);
				HandAt(t, leg == 1 ? to : from);
				// For tapping hints, leg 0 gives "hand 2", leg 1 "hand 1" and leg 2 "hand 2".
				// Other hints leave the hand without a sprite.
				Assert.Equal(tapping ? "hand " + (2 - leg % 2) : null, t.hand.GetComponent<Image>().sprite?.name);
			}
			// Setting the hint's flag is what ends its loop. One more leg later the hand is
			// hidden.
			PlayerPrefs.SetInt(flag, 1);
			Engine.Run(0.8f);
			Assert.False(t.hand.activeSelf);
		}
	}

	[Fact]
	public void PlacementHintsTeachPlateThenSteakThenVegetableThenHide()
	{
		Totorial t = BuildTutorial();
		t.platePlaceTot();
		Engine.Run(0.8f);
		HandAt(t, t.platePosition);
		Engine.Run(0.8f);
		HandAt(t, t.orderPosition);
		// Each flag set moves the hint on after two legs (1.6 s): plate, then steak grill, then
		// vegetable grill.
		foreach (var (flag, next) in new[] { (platePlaceTotrial, t.steakGrill), (steakTotrial, t.vegiGrill) })
		{
			PlayerPrefs.SetInt(flag, 1);
			Engine.Run(1.6f);
			HandAt(t, next);
		}
		PlayerPrefs.SetInt(vegiTotrial, 1);
		Engine.Run(1.6f);
		Assert.False(t.hand.activeSelf);
	}

	[Fact]
	public void CoinsAnimationPlaysTheCustomersCoinThenTheCoinBar()
	{
		CoinsAnimationManager manager = Add<CoinsAnimationManager>("Coins Animation");
		Animation bar = Clips(Make("Coin Bar").transform, "Coin Bar");
		manager.coins = new[] { Make("Coin 0", null, false), Make("Coin 1", null, false) };
		CoinsAnimationScript coin = manager.coins[1].AddComponent<CoinsAnimationScript>();
		(coin.coinsAnimationManager, coin.coinsBar) = (manager, bar.gameObject);
		Clips(coin, "Coin 1");
		// Running coin 1 hides the other coin and plays the clip named after it. The coin's own
		// call then starts the bar's clip.
		manager.runCoinAnimationCaM(1);
		coin.runCoinsBarAnimation();
		Assert.Equal((false, true, true, true), (manager.coins[0].activeSelf, coin.gameObject.activeSelf, coin.GetComponent<Animation>().IsPlaying("Coin 1"), bar.IsPlaying("Coin Bar")));
	}
}
