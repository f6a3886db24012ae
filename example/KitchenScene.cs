// The host's part: the kitchen scene that Unity's editor would hold, built in code with the game's own classes and the
// Inspector values, child order, clips and animation events that the scripts read.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the whole kitchen scene in code. It creates every object and component and sets the
/// Inspector-style values the game scripts read. Children are added in the fixed orders listed by
/// the section comments, so moving a Make, Label or Picture call between siblings changes the child
/// indices those objects end up with.
/// </summary>
public static class KitchenScene
{
	/// <summary>
	/// Number of level buttons BuildLevels creates. Indices 0 to 14 go to the first zone's world,
	/// 15 to 29 to the second and 30 to 49 to the third.
	/// </summary>
	public const int levelCount = 50;

	/// <summary>
	/// Creates a named object, optionally under a parent, at a local position with z fixed at 0.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		// Passing false to SetParent keeps local values, so the localPosition set next is measured
		// from the parent rather than adjusted to keep a world position.
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		// Activation is set last, so an object built with active false is placed and parented
		// first and then switched off.
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Puts a Text on a fresh child at the parent's origin. The text defaults to empty, so value
	/// labels start blank.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Returns the Image rather than the object, so callers take .gameObject when they need the
	/// object itself.
	/// </summary>
	static Image Picture(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		return Make(name, parent, x, y, active).AddComponent<Image>();
	}

	/// <summary>
	/// An Image plus a Button whose onClick gets the given listener. Host's click command invokes
	/// onClick only while that Button is enabled.
	/// </summary>
	static GameObject Btn(string name, GameObject parent, UnityAction onClick, float x = 0, float y = 0)
	{
		GameObject go = Picture(name, parent, x, y).gameObject;
		go.AddComponent<Button>().onClick.AddListener(onClick);
		return go;
	}

	/// <summary>
	/// Sprites and clips here carry only a name; no image or sound data is attached.
	/// </summary>
	static Sprite Sprite(string name) { return new Sprite { name = name }; }
	static AudioClip Sound(string name) { return new AudioClip { name = name }; }

	/// <summary>Clips as "name" or "name:event,event@seconds" (events at 0 s unless a time is given).</summary>
	static Animation Clips(GameObject go, params string[] clips)
	{
		// A spec splits on ':' into the clip name and an optional event list. For example, "Coin
		// 0:hidITeself@1" makes a clip "Coin 0" with one event calling hidITeself at 1 s.
		Animation animation = go.AddComponent<Animation>();
		foreach (string spec in clips)
		{
			// Only the first two parts are read, so any text after a second ':' is ignored.
			string[] parts = spec.Split(':');
			AnimationClip clip = new AnimationClip { name = parts[0] };
			if (parts.Length > 1)
				foreach (string ev in parts[1].Split(','))
				{
					// An event written without '@' gets time 0, and "doOffBlackImage@1" gets time
					// 1.
					string[] at = ev.Split('@');
					clip.AddEvent(new AnimationEvent { functionName = at[0], time = at.Length > 1 ? float.Parse(at[1]) : 0 });
				}
			// The clip is registered under its own name, so it is looked up by that same name.
			animation.AddClip(clip, parts[0]);
		}
		return animation;
	}

	/// <summary>
	/// Calls make with each index from 0 to count-1 in order, so objects are created, and parented
	/// as siblings, in index order. A count of 0 gives an empty array.
	/// </summary>
	static T[] Many<T>(int count, System.Func<int, T> make)
	{
		T[] all = new T[count];
		for (int i = 0; i < count; i++)
			all[i] = make(i);
		return all;
	}

	/// <summary>
	/// Creates the camera and the game manager first, then gives each sub-manager a back-reference
	/// to the manager before the kitchen, HUD, levels, popups, shop and consent objects are built.
	/// </summary>
	public static void Build(int sceneIndex)
	{
		Camera camera = Make("Main Camera").AddComponent<Camera>();
		GameObject manager = Make("Game Manager");
		FFGameManager gm = manager.AddComponent<FFGameManager>();
		gm.camera = camera;
		gm.gamePlayMusic = Make("Game Music", manager).AddComponent<AudioSource>();
		gm.gamePlayMusic.clip = Sound("game music");
		gm.levelSelectionMusic = Make("Level Music", manager).AddComponent<AudioSource>();
		gm.levelSelectionMusic.clip = Sound("level music");
		gm.tableManagerFF = Make("Table Manager", manager).AddComponent<TableManagerFF>();
		gm.plateManagerFF = Make("Plate Manager", manager).AddComponent<PlateManagerFF>();
		gm.grillManagerFF = Make("Grill Manager", manager).AddComponent<GrillManagerFF>();
		gm.orderManagerFF = Make("Order Manager", manager).AddComponent<OrderManagerFF>();
		gm.unlockThingsManagerFF = Make("Unlock Things Manager", manager).AddComponent<UnlockThingsManagerFF>();
		gm.totorialFF = Make("Tutorial", manager).AddComponent<TotrialFF>();
		gm.coinsAnimationManagerFF = Make("Coins Animation Manager", manager).AddComponent<CoinsAnimationManagerFF>();
		// Chained assignment gives each of these sub-managers the same gm.
		gm.tableManagerFF.ffGameManager = gm.plateManagerFF.ffGameManager = gm.grillManagerFF.ffGameManager = gm;
		gm.orderManagerFF.ffGameManager = gm.unlockThingsManagerFF.ffGameManager = gm.totorialFF.ffGameManager = gm;
		gm.coinsAnimationManagerFF.ffGameManager = gm;

		// Prefabs is inactive, so the fries box and glass built under it stay hidden as templates.
		// ColdDrinkManagerFF clones the glass and calls SetActive(true) on each copy.
		GameObject prefabs = Make("Prefabs", null, 0, 0, false);
		GameObject kitchen = Make("Kitchen");
		// The drag layer is a child of Kitchen; the same object is handed to the table manager and
		// to every grill as the parent for dragged items.
		GameObject dragLayer = Make("Drag Layer", kitchen);
		gm.tableManagerFF.parentForDragItem = dragLayer;
		gm.tableManagerFF.camera = camera;

		// Hint hands.
		System.Func<string, GameObject> hand = name =>
		{
			// Each hand starts inactive with its Image disabled, at (0, 4), which is the move's
			// from point.
			Image image = Picture(name, kitchen, 0, 4, false);
			image.enabled = false;
			TransitionMove move = image.gameObject.AddComponent<TransitionMove>();
			// The move does not start by itself, may run more than once, and goes from (0, 4) to
			// (0, 2).
			move.runOnStart = false;
			move.oneTime = false;
			move.from = new Vector2(0, 4);
			move.to = new Vector2(0, 2);
			GameObject handObject = image.gameObject;
			// handObject is captured so each listener deactivates its own hand when the move
			// completes.
			move.completeAction.AddPersistentListener(() => handObject.SetActive(false));
			return handObject;
		};
		gm.pattyHand = hand("Patty Hand");
		gm.sasuageHand = hand("Sausage Hand");
		gm.totorialFF.burgerHand = hand("Burger Hand");

		// Bin.
		GameObject bin = Picture("Bin", kitchen, 14, -8).gameObject;
		// The bin's collider is a BoxCollider2D on the bin object itself, which is also handed to
		// each grill as its trash.
		bin.AddComponent<BoxCollider2D>();
		TrashFF trash = gm.trashFF = bin.AddComponent<TrashFF>();
		trash.ffGameManager = gm;
		// trashLids[0] is the open lid and [1] the closed one; the bin starts showing the closed
		// lid.
		trash.trashLids = new[] { Sprite("bin open"), Sprite("bin closed") };
		bin.GetComponent<Image>().sprite = trash.trashLids[1];
		trash.itemPlaceSource = bin.AddComponent<AudioSource>();
		trash.itemPlaceSound = Sound("trash");
		// The label reads minus Constants.trashedCoins. It starts inactive and its fade component
		// starts disabled.
		Text coinCut = Label("Coin Cut", bin, "-" + Constants.trashedCoins);
		coinCut.gameObject.SetActive(false);
		TransitionAlpha fade = coinCut.gameObject.AddComponent<TransitionAlpha>();
		fade.oneTime = false;
		fade.enabled = false;
		trash.goldCut = coinCut.gameObject;

		// Item sources: a tap clones the box itself.
		System.Func<string, float, GameObject> source = (name, x) =>
		{
			// Every source box sits at y -8 with a collider, item specifications and a tap
			// component, differing only in x and in the flags set after it is made.
			GameObject box = Picture(name, kitchen, x, -8).gameObject;
			box.AddComponent<BoxCollider2D>();
			box.AddComponent<ItemSpecificationsFF>();
			box.AddComponent<TappingOnItemFF>().ffGameManager = gm;
			return box;
		};
		GameObject plateBox = source("Plate Box", -10);
		plateBox.GetComponent<ItemSpecificationsFF>().isPlate = true;
		GameObject burgerBunBox = source("Burger Bun Box", -8);
		burgerBunBox.GetComponent<ItemSpecificationsFF>().isBuger = true;
		GameObject hotDogBunBox = source("Hot Dog Bun Box", -6);
		hotDogBunBox.GetComponent<ItemSpecificationsFF>().isHotDog = true;
		GameObject pattyBox = source("Patty Box", -4);
		GameObject sausageBox = source("Sausage Box", -2);
		foreach (GameObject box in new[] { pattyBox, sausageBox })
		{
			ItemSpecificationsFF item = box.GetComponent<ItemSpecificationsFF>();
			// Exactly one of isPatty and isSausage is true for each box. The cooked and burned
			// sprites are named after the box, for example "Patty Box cooked".
			item.isPatty = box == pattyBox;
			item.isSausage = box == sausageBox;
			item.cookImage = Sprite(box.name + " cooked");
			item.burnImage = Sprite(box.name + " burned");
		}

		// Plate spots: two open, four behind the plate upgrade.
		gm.plateManagerFF.plates = Many(6, i =>
		{
			// Spots 0 to 5 sit at x -10, -8, -6, -4, -2 and 0. Only spots 0 and 1 start with
			// itemUnlock true, which matches BuildShop's lock manager taking Skip(2) of the same
			// array.
			GameObject spot = Make("Plate Spot " + i, kitchen, -10 + 2 * i, 0);
			spot.AddComponent<PlatePlacementFF>().itemUnlock = i < 2;
			return spot;
		});

		// Grills: one patty and one sausage grill open, the rest behind the grill upgrade. Each grill's children:
		// 0 fire, 1 drop hint, 2 top, 3 shadow, 4 smoke, 5 burn smoke.
		string[] grillNames = { "Patty Grill 1", "Sausage Grill 1", "Patty Grill 2", "Sausage Grill 2", "Patty Grill 3", "Sausage Grill 3" };
		// Both meat boxes get one clip per grill name, in the same order as the grill indices
		// below.
		Clips(pattyBox, grillNames);
		Clips(sausageBox, grillNames);
		gm.grillManagerFF.grills = Many(6, i =>
		{
			// Grill i sits at x -10 + 2i, so grill 3 is at -4. Even indices are patty grills and
			// odd indices are sausage grills, matching the alternating names.
			GameObject go = Picture(grillNames[i], kitchen, -10 + 2 * i, -4).gameObject;
			GrillFF grill = go.AddComponent<GrillFF>();
			grill.isPattyGrill = i % 2 == 0;
			grill.isSausageGrill = i % 2 == 1;
			// Only grills 0 and 1 start unlocked, one of each kind.
			grill.itemUnlock = i < 2;
			grill.grillManagerFF = gm.grillManagerFF;
			grill.tableManagerFF = gm.tableManagerFF;
			grill.ffGameManager = gm;
			grill.parentForDragItem = dragLayer;
			grill.trash = bin;
			grill.grillCamera = camera;
			grill.grillSource = go.AddComponent<AudioSource>();
			grill.grillSound = Sound("grill");
			grill.cookSound = Sound("cooked");
			grill.burnSound = Sound("burned");
			// These six children are added in the order given in the section comment. Fire, the
			// drop hint and both smokes start inactive; the top and the shadow start active.
			Make("Fire", go, 0, 0, false);
			Label("Drop Hint", go, "Drop it on a plate").gameObject.SetActive(false);
			Make("Grill Top", go);
			Make("Grill Shadow", go);
			Picture("Smoke", go, 0, 0, false);
			Picture("Burn Smoke", go, 0, 0, false);
			return go;
		});

		// Fryer: 0 basket (with its cook overlay), 1 idle, 2 cooking, 3 bubbles, 4 hint.
		GameObject fryer = Picture("Fryer", kitchen, 4, -4).gameObject;
		// The manager keeps its own reference to the fryer's FriesFF.
		FriesFF fries = gm.friesFF = fryer.AddComponent<FriesFF>();
		fries.ffGameManager = gm;
		// fries[0] is the empty basket and fries[1] the full one.
		fries.fries = new[] { Sprite("basket empty"), Sprite("basket full") };
		fries.itemPlaceSource = fryer.AddComponent<AudioSource>();
		fries.itemPlaceSound = Sound("fryer");
		fries.cookedFries = Sound("fries cooked");
		// The pulse scales toward 1.1 on x and y and ping-pongs.
		TransitionScale pulse = fryer.AddComponent<TransitionScale>();
		pulse.to = new Vector3(1.1f, 1.1f, 1);
		pulse.type = TweenType.PingPong;
		Image basket = Picture("Fries Basket", fryer);
		// The overlay is fully transparent white. Because it is the basket's child, the fryer's
		// own children stay basket, idle, cooking, bubbles and hint.
		Picture("Cook Overlay", basket.gameObject).color = new Color(1, 1, 1, 0);
		Picture("Fryer Idle", fryer).enabled = false;
		Picture("Fryer Cooking", fryer).enabled = false;
		Make("Bubbles", fryer, 0, 0, false);
		Label("Fryer Hint", fryer, "Tap the fryer");

		// The template lives under the inactive Prefabs object and is marked both fries and
		// cooked, with the item name "Fries".
		GameObject friesBox = Picture("Fries Box", prefabs).gameObject;
		friesBox.AddComponent<BoxCollider2D>();
		ItemSpecificationsFF friesItem = friesBox.AddComponent<ItemSpecificationsFF>();
		friesItem.isFries = friesItem.isCooked = true;
		friesItem.itemName = "Fries";
		gm.tableManagerFF.friesBox = friesBox;
		// Three fries spots sit at x 4, 6 and 8, y 2.
		gm.tableManagerFF.friesPlaces = Many(3, i => Make("Fries Spot " + i, kitchen, 4 + 2 * i, 2));

		// Drink machine with two glass spots; a glass's child 0 is the drink.
		GameObject drinkMachine = Picture("Drink Machine", kitchen, 10, -4).gameObject;
		ColdDrinkManagerFF drinks = gm.coldDrinkManagerFF = drinkMachine.AddComponent<ColdDrinkManagerFF>();
		drinks.ffGameManager = gm;
		// The glass spots are children of the machine at local x 0 and 2, y 4. Their count is how
		// many glasses ColdDrinkManagerFF.Start places.
		drinks.glassPlaces = Many(2, i => Make("Glass Spot " + i, drinkMachine, 2 * i, 4));
		GameObject glass = Picture("Glass", prefabs).gameObject;
		glass.AddComponent<BoxCollider2D>();
		ItemSpecificationsFF glassItem = glass.AddComponent<ItemSpecificationsFF>();
		glassItem.isGlass = true;
		glassItem.itemName = "Drink";
		// The drink starts empty. fillGlass then sets fillAmount to 1 - time / fillingTime each
		// second, so with a 3 s fill it reads 0, 1/3, 2/3 and then 1.
		Picture("Drink", glass).fillAmount = 0;
		drinks.glass = glass;

		// Customers: 0 patience bar, then three order slots.
		gm.orderManagerFF.customers = Many(4, i =>
		{
			// The four customers start inactive at x -6, -2, 2 and 6, y 8, each with a 2 by 2
			// collider.
			GameObject customer = Picture("Customer " + i, kitchen, -6 + 4 * i, 8, false).gameObject;
			customer.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
			// Patience is added first so it is child 0; the order slots "Customer i Order 1" to
			// "Order 3" follow as children 1 to 3.
			Picture("Patience", customer);
			for (int slot = 1; slot <= 3; slot++)
			{
				Text order = Label("Customer " + i + " Order " + slot, customer);
				order.gameObject.AddComponent<OrderDataFF>();
			}
			return customer;
		});

		// The guide starts inactive and is passed to the level manager.
		GameObject guide = Make("Guide", kitchen, 0, 0, false);
		guide.AddComponent<GuideController>();
		Label("Guide Text", guide, "Tap the fryer to cook fries");

		// The order of these calls matters. BuildPopups reads gm.levelManagerFF, which BuildLevels
		// sets, and gm.uiManagerFF, which BuildHud sets. BuildShop reads gm.uiManagerFF and the
		// plate and grill arrays built above.
		GameObject hud = BuildHud(gm);
		// These arrays become itemsForUnlock: the first group goes to level index 0, the drink
		// machine to index 2 and the hot dog items to index 4.
		BuildLevels(gm, guide, new[] { plateBox, burgerBunBox, pattyBox, fryer }, drinkMachine, new[] { hotDogBunBox, sausageBox });
		BuildPopups(gm, hud);
		BuildShop(gm);

		// An InAppPurchases is created here only when FindObjectOfType finds none.
		if (Object.FindObjectOfType<InAppPurchases>() == null)
			Make("In App Purchases").AddComponent<InAppPurchases>();
		GameObject gdpr = Make("GDPR Popup");
		GDRPPopupCallbacks consent = gdpr.AddComponent<GDRPPopupCallbacks>();
		// Each consent button is wired straight to the matching method on the consent component.
		consent.AccetptButton = Btn("GDPR Accept", gdpr, consent.AcceptedButtonClicked);
		consent.AfterAccetpt = Label("GDPR Accepted", gdpr, "Thank you").gameObject;
		// The after-accept label and the after-OK button start hidden.
		consent.AfterAccetpt.SetActive(false);
		consent.OkButton = Label("GDPR Notice", gdpr, "We use your data to show ads").gameObject;
		consent.AfterOk = Btn("GDPR OK", gdpr, consent.OnOkButtonClicked);
		consent.AfterOk.SetActive(false);
		Btn("GDPR Privacy", gdpr, consent.OnPrivacyButtonClicked);
	}

	static GameObject BuildHud(FFGameManager gm)
	{
		// The HUD sits at y 30. Each later top-level screen sits 30 units higher (60, 90, 120,
		// 150, 180, 210), and Host's drag command uses these positions.
		GameObject hud = Make("HUD", null, 0, 30);
		UiManagerFF ui = gm.uiManagerFF = hud.AddComponent<UiManagerFF>();
		ui.ffGameManager = gm;

		ui.score = Make("Score", hud);
		ScoreFF score = ui.score.AddComponent<ScoreFF>();
		score.uiManagerff = ui;
		// The score's Animation holds one clip, "Coin Bar".
		score.scoreAnims = Clips(ui.score, "Coin Bar");
		score.addScoreSource = ui.score.AddComponent<AudioSource>();
		score.addScoreSound = Sound("score");
		Label("Score Label", ui.score, "Score");
		Label("Score Value", ui.score);

		// Coins: 0 the bar (its text, then three stars), 1 the bar's animation.
		ui.coins = Make("Coins", hud);
		CoinsFF coins = ui.coins.AddComponent<CoinsFF>();
		coins.uiManagerFF = ui;
		coins.star = Sprite("star");
		coins.addCoinsSource = ui.coins.AddComponent<AudioSource>();
		coins.addCoinsSound = Sound("coins");
		// The bar is child 0 of Coins and starts at fillAmount 0. Its children are the value text
		// and then Bar Star 1 to 3.
		Image bar = Picture("Coin Bar", ui.coins);
		bar.fillAmount = 0;
		Label("Coins Value", bar.gameObject);
		for (int i = 1; i <= 3; i++)
			Picture("Bar Star " + i, bar.gameObject);
		// The glow becomes Coins' child 1 and has its own "Coin Bar" clip.
		Clips(Make("Coin Bar Glow", ui.coins), "Coin Bar");

		// Clock: 0 icon, 1 label, 2 minutes, 3 seconds.
		ui.timer = Make("Timer", hud);
		ClockFF clock = ui.timer.AddComponent<ClockFF>();
		clock.uiManagerFF = ui;
		clock.clockSource = ui.timer.AddComponent<AudioSource>();
		clock.clockSound = Sound("tick");
		// The clock's children are added in the order icon, label, minutes, seconds.
		Picture("Clock Icon", ui.timer);
		Label("Time Label", ui.timer, "Time");
		Label("Minutes", ui.timer);
		Label("Seconds", ui.timer);

		// Customer count: 0 look, 1 label, 2 served, 3 "/total".
		ui.customerCount = Make("Customer Count", hud);
		ui.customerCount.AddComponent<CustomersCountFF>().uiManagerff = ui;
		Picture("Customer Look", ui.customerCount);
		Label("Customers Label", ui.customerCount, "Customers");
		// Served starts at "0" and the total label starts blank.
		Label("Served", ui.customerCount, "0");
		Label("Total Customers", ui.customerCount);

		Btn("Time Stop", hud, gm.dotimeStopOnGM);
		Btn("One More Minute", hud, gm.dotimeIncreaseOnGM);
		Btn("Auto Trash", hud, gm.doAutoTrashOnGM);
		Btn("Upgrades", hud, ui.OpenUpgradeMenu);
		GameObject adButton = Btn("Ad Button", hud, ui.clickOnAdButton);
		// The ad button's Animation, with its shake clip, is stored on the manager.
		gm.adButton = Clips(adButton, "Ad Button Shake");

		// Coins that fly to the bar when an order ends, one per customer spot.
		gm.coinsAnimationManagerFF.coins = Many(4, i =>
		{
			// Each of the four coins starts inactive under the HUD and is given the coin bar as
			// its target.
			GameObject coin = Picture("Coin " + i, hud, 0, 0, false).gameObject;
			coin.AddComponent<CoinsAnimationScriptFF>().coinsAnimationManagerff = gm.coinsAnimationManagerFF;
			coin.GetComponent<CoinsAnimationScriptFF>().coinsBar = bar.gameObject;
			coin.AddComponent<MISC>();
			// MISC on the same object has hidITeself, the method the clip's event names at 1 s.
			// For example, "Coin 2" gets a clip "Coin 2" with that event.
			Clips(coin, "Coin " + i + ":hidITeself@1");
			return coin;
		});
		return hud;
	}

	static void BuildLevels(FFGameManager gm, GameObject guide, GameObject[] firstItems, GameObject drinkMachine, GameObject[] hotDogItems)
	{
		// The level selection root sits at y 60; the button sound source is on that root.
		GameObject selection = Make("Level Selection", null, 0, 60);
		LevelManagerFF levels = gm.levelManagerFF = selection.AddComponent<LevelManagerFF>();
		levels.ffGameManager = gm;
		levels.buttonSource = selection.AddComponent<AudioSource>();
		levels.buttonSound = Sound("button");
		levels.totalCoins = Label("Total Coins", selection);
		levels.guide = guide;

		GameObject loading = Make("Loading Screen", null, 0, 90);
		foreach (string side in new[] { "Loading Left", "Loading Right" })
		{
			// Each loading half starts its move from x -20 or x 20, lasts 0.5 s, does not start by
			// itself and can run again.
			TransitionMove move = Make(side, loading).AddComponent<TransitionMove>();
			move.runOnStart = false;
			move.oneTime = false;
			move.from = new Vector2(side == "Loading Left" ? -20 : 20, 0);
			move.duration = 0.5f;
		}

		// The map: three zones; the zone's world holds its level buttons.
		GameObject map = Make("Map", selection);
		MapScreen mapScreen = map.AddComponent<MapScreen>();
		mapScreen.ffGameManager = gm;
		mapScreen.levelCompleteSprite = Sprite("zone open");
		string[] zones = { "Fast Food Zone", "Cafe Zone", "Dessert Zone" };
		// Each zone button calls ClickOnLevel with its own index from 0 to 2; levelButon keeps the
		// three buttons' Images.
		mapScreen.levelButon = Many(3, i => { int zone = i; return Btn(zones[i], map, () => mapScreen.ClickOnLevel(zone)).GetComponent<Image>(); });
		mapScreen.oopsPopUp = Make("Oops Popup", map, 0, 0, false);
		mapScreen.textInPopUp = Label("Oops Text", mapScreen.oopsPopUp);
		Btn("Oops OK", mapScreen.oopsPopUp, mapScreen.OKButtonPressed);
		// The worlds parent and every world start inactive.
		mapScreen.worldsParent = Make("Worlds", selection, 0, 0, false);
		Btn("Close Zone", mapScreen.worldsParent, mapScreen.OnCLoseButtonClicked);
		mapScreen.worlds = Many(3, i => Make(zones[i] + " Levels", mapScreen.worldsParent, 0, 0, false));

		// Level buttons: 0 number, 1 lock, 2 to 4 stars. Level n has 1 + n / 2 customers, 2 + n / 10 minutes.
		Sprite complete = Sprite("level open");
		levels.levels = Many(levelCount, i =>
		{
			// Index 0 to 14 goes to world 0, 15 to 29 to world 1, and the rest to world 2; for
			// example, index 29 (Level 30) lands in the Cafe Zone world.
			GameObject button = Picture("Level " + (i + 1), mapScreen.worlds[i < 15 ? 0 : i < 30 ? 1 : 2]).gameObject;
			// The tag holds the zero-based index as text, so Level 1 is tagged "0".
			button.tag = i.ToString();
			// Buttons start disabled, so Host's click command reports a level as not clickable
			// until its Button is enabled.
			button.AddComponent<Button>().enabled = false;
			LevelFF level = button.AddComponent<LevelFF>();
			button.GetComponent<Button>().onClick.AddListener(level.clickOnSelectLevelButton);
			level.levelManagerFF = levels;
			level.complete = complete;
			// Integer division steps these values. Index 0 gives 1 customer, 2 minutes and 10
			// coins. Index 9 gives 5 customers, 2 minutes and 50 coins. Index 49 gives 25
			// customers, 6 minutes and 250 coins.
			level.totalCustomers = 1 + i / 2;
			level.timeOfLevel = 2 + i / 10;
			level.minimumEarning = 10 * level.totalCustomers;
			level.levelNumber = i + 1;
			level.loadingScreen = loading;
			level.levelSelectSource = button.AddComponent<AudioSource>();
			level.levelSelectSound = Sound("level select");
			level.itemsForUnlock = i == 0 ? firstItems : i == 2 ? new[] { drinkMachine } : i == 4 ? hotDogItems : new GameObject[0];
			// The children are added in the order number, lock, then three stars that start
			// disabled.
			Label("Number", button, (i + 1).ToString());
			Picture("Lock", button);
			for (int star = 1; star <= 3; star++)
				Picture("Star " + star, button).enabled = false;
			return button;
		});

		// Target screen: 0 title, 1 customers, 2 coins panel (its 1 is the coins), 3 play.
		GameObject targetPopup = Make("Target Popup", null, 0, 120, false);
		// The target screen is the only child of an inactive popup holder.
		GameObject target = levels.targetScreen = Make("Target Screen", targetPopup);
		target.AddComponent<MISC>();
		// The pop-down clip calls doOffBlackImage at 0 s.
		Clips(target, "Target screen", "Target screen pop down:doOffBlackImage");
		Label("Target Title", target, "Customers to serve");
		Label("Target Customers", target);
		// The panel's label is added before the value, which makes the coins text its child 1.
		GameObject coinsPanel = Make("Target Coins Panel", target);
		Label("Target Coins Label", coinsPanel, "Earn");
		Label("Target Coins", coinsPanel);
		Btn("Play", target, levels.clickOnPlayButton);
	}

	static void BuildPopups(FFGameManager gm, GameObject hud)
	{
		// This is the level manager that BuildLevels stored on gm.
		LevelManagerFF levels = gm.levelManagerFF;
		// The win and lose popups: 0 to 2 stars, 3 coins panel (its 1 the coins), 4 title, 5 summary
		// (its 1 served and "/total", its 2 the score).
		levels.levelDialogues = Many(2, i =>
		{
			// Index 0 builds the win dialogue and index 1 the lose dialogue, so levelDialogues[0]
			// is Level Complete.
			bool win = i == 0;
			GameObject holder = Make(win ? "Win Popup" : "Lose Popup", null, 0, 150, false);
			GameObject dialogue = Make(win ? "Level Complete" : "Level Fail", holder);
			GameOverFF gameOver = dialogue.AddComponent<GameOverFF>();
			gameOver.ffGameManager = gm;
			gameOver.levelManagerFF = levels;
			gameOver.stars = new[] { Sprite("star empty"), Sprite("star full") };
			gameOver.sourceToPlaySound = dialogue.AddComponent<AudioSource>();
			gameOver.counting = Sound("counting");
			gameOver.buttonSound = Sound("button");
			gameOver.levelCompleteSound = Sound("level complete");
			gameOver.levelFailSound = Sound("level fail");
			// All events fire at 0 s. The lose clip has no countCoins event.
			Clips(dialogue, win ? "Level Complete pop up:setStars,showCustomers,countCoins,countScore,runAd"
				: "Level Fail pop up:setStars,showCustomers,countScore,runAd");
			// Three stars come first as children 0 to 2. The coins panel, title and summary follow
			// as 3 to 5, then the tip and total earning labels.
			for (int star = 1; star <= 3; star++)
				Picture((win ? "Win" : "Lose") + " Star " + star, dialogue);
			GameObject coinsPanel = Make((win ? "Win" : "Lose") + " Coins Panel", dialogue);
			Label("Coins Label", coinsPanel, "Coins");
			Label((win ? "Win" : "Lose") + " Coins", coinsPanel);
			Label("Title", dialogue, win ? "Level Complete" : "Level Failed");
			GameObject summary = Make("Summary", dialogue);
			Label("Summary Label", summary, "Customers");
			GameObject served = Make("Customers", summary);
			Label((win ? "Win" : "Lose") + " Served", served);
			Label((win ? "Win" : "Lose") + " Total", served);
			Label((win ? "Win" : "Lose") + " Score", Make("Score", summary));
			gameOver.tip = Label((win ? "Win" : "Lose") + " Tip", dialogue);
			gameOver.totalEarning = Label((win ? "Win" : "Lose") + " Total Earning", dialogue);
			string prefix = win ? "Win " : "Lose ";
			// The prefix gives win and lose buttons distinct names, which Host's name lookup needs
			// to tell them apart.
			Btn(prefix + "Next", dialogue, gameOver.reStartGame);
			Btn(prefix + "Home", dialogue, gameOver.clickOnHomeButton);
			Btn(prefix + "Play Again", dialogue, gameOver.PlayAgain);
			Btn(prefix + "Watch Video", dialogue, gameOver.WatchVideoToEarnFiftyCoins);

			// The rate-us popup is a sibling of the dialogue inside the holder and starts
			// inactive.
			gameOver.rateUsPopUp = Make(prefix + "Rate Us", holder, 0, 0, false);
			gameOver.rateUsDialogue = Make(prefix + "Rate Us Dialogue", gameOver.rateUsPopUp);
			Clips(gameOver.rateUsDialogue, "Rate US Down Animation");
			Label("Rate Question", gameOver.rateUsDialogue, "Do you like the game?");
			Btn(prefix + "Like", gameOver.rateUsDialogue, gameOver.clickOnLikeButton);
			Btn(prefix + "Dont Like", gameOver.rateUsDialogue, gameOver.clickOnDontLikeButton);
			Btn(prefix + "Not Now", gameOver.rateUsDialogue, gameOver.clickOnNotNow);
			Btn(prefix + "Rate Now", gameOver.rateUsDialogue, gameOver.YesRateUs);
			Btn(prefix + "No Rate", gameOver.rateUsDialogue, gameOver.NoRateUs);
			return dialogue;
		});

		// Pause: the HUD's button and the dialogue each carry the script, as the Inspector wires their buttons; Resume goes to
		// the script that paused. The pop-down clip hides the popup at its end.
		GameObject pausePopup = Make("Pause Popup", null, 0, 180, false);
		// The dialogue sits under the inactive pause popup, beside the inactive settings popup.
		GameObject pauseDialogue = Make("Pause Dialogue", pausePopup);
		pauseDialogue.AddComponent<MISC>();
		// The pop-down clip calls doOffBlackImage at 1 s.
		Clips(pauseDialogue, "Pause Dialogue pop up", "Pause Dialogue pop down:doOffBlackImage@1");
		GameObject settings = Make("Settings Popup", pausePopup, 0, 0, false);
		settings.AddComponent<MISC>();
		Label("Settings Title", settings, "Settings");
		// Close Settings calls MISC.hidITeself on the settings object itself.
		Btn("Close Settings", settings, settings.GetComponent<MISC>().hidITeself);
		// Btn needs a listener, so the button is built with an empty one. The real listener is
		// added once its PauseScriptFF exists.
		GameObject pauseButton = Btn("Pause", hud, () => { });
		foreach (GameObject holder in new[] { pauseButton, pauseDialogue })
		{
			// Both holders get identical wiring, and each gets its own AudioSource.
			PauseScriptFF pause = holder.AddComponent<PauseScriptFF>();
			pause.uiManagerff = gm.uiManagerFF;
			pause.pauseDialogue = pauseDialogue;
			pause.levelManagerFF = levels;
			pause.settingPopUp = settings;
			pause.pauseSource = holder.AddComponent<AudioSource>();
			pause.pausePopUpSound = Sound("pause up");
			pause.pausePopDownSound = Sound("pause down");
			pause.buttonClick = Sound("button");
		}
		pauseButton.GetComponent<Button>().onClick.AddListener(pauseButton.GetComponent<PauseScriptFF>().pauseButtonClicked);
		PauseScriptFF dialogueScript = pauseDialogue.GetComponent<PauseScriptFF>();
		Btn("Resume", pauseDialogue, pauseButton.GetComponent<PauseScriptFF>().resumeButtonClicked);
		// Every pause button except Resume goes to the dialogue's script.
		Btn("Pause Home", pauseDialogue, dialogueScript.homeButtonClicked);
		Btn("Restart", pauseDialogue, dialogueScript.reStartButtonClicked);
		Btn("Settings", pauseDialogue, dialogueScript.SettingOn);
		Btn("Pause Play Again", pauseDialogue, dialogueScript.PlayAgain);
	}

	static void BuildShop(FFGameManager gm)
	{
		// The upgrade menu starts inactive at y 210, and the UI manager keeps it as upgradeMenu.
		GameObject menu = Make("Upgrade Menu", null, 0, 210, false);
		UpGradeManager shop = menu.AddComponent<UpGradeManager>();
		gm.uiManagerFF.upgradeMenu = menu;
		shop.scenename = "Kitchen";
		shop.greenDotSprite = Sprite("dot green");
		shop.equipmentMenu = Make("Equipment", menu);
		shop.ingredientMenu = Make("Ingredients", menu);
		shop.inAppMenu = Make("Shop", menu);
		// The three tabs pass "E", "I" and "S" to MenuClick.
		Btn("Equipment Tab", menu, () => shop.MenuClick("E"));
		Btn("Ingredients Tab", menu, () => shop.MenuClick("I"));
		Btn("Shop Tab", menu, () => shop.MenuClick("S"));
		Btn("Close Upgrades", menu, shop.CloseUpgradeMenun);
		// The not-enough-coins panel is active itself but hidden while the menu stays inactive.
		shop.enoughCoins = Make("Not Enough Coins", menu);
		Label("Not Enough Coins Text", shop.enoughCoins, "Not enough coins");
		Btn("Not Enough Coins OK", shop.enoughCoins, shop.OkButton);

		// Each call stores its price array on the shop and receives the row's button, price label
		// and dots through the out parameters.
		Upgrade(shop.equipmentMenu, "Grill", shop.grillUpdatePrices = new[] { 100, 200, 300 }, () => shop.EquipmentUpgradeItems("Grill"),
			out shop.grillUpgradeButton, out shop.grillPrice, out shop.grillUpgradeDOts);
		Upgrade(shop.equipmentMenu, "Juice Machine", shop.juiceMachineUpdatePrices = new[] { 150, 250, 350 }, () => shop.EquipmentUpgradeItems("Juice Machine"),
			out shop.juiceMachineUpgradeButton, out shop.juiceMachinePRice, out shop.juiceMachineUpgradeDots);
		Upgrade(shop.equipmentMenu, "Plate", shop.platePrices = new[] { 100, 200, 300 }, () => shop.EquipmentUpgradeItems("Plate"),
			out shop.plateUpgradeButton, out shop.platePrice, out shop.plateUpgradeDots);
		Upgrade(shop.equipmentMenu, "Fries Machine", shop.friesMachinePrices = new[] { 150, 250, 350 }, () => shop.EquipmentUpgradeItems("Fires Machine"),
			out shop.friesUpgradeButton, out shop.friesMachinePrice, out shop.friesMachineUpgradeDots);
		Upgrade(shop.ingredientMenu, "Burger", shop.burgerUpdatePrices = new[] { 50, 100, 150 }, () => shop.IngredientUpgradeItems("Burger"),
			out shop.burgerUpgradeButton, out shop.burgerPrice, out shop.burgerUpgradeDots);
		Upgrade(shop.ingredientMenu, "Hot Dog", shop.hotDogUpdatePrices = new[] { 50, 100, 150 }, () => shop.IngredientUpgradeItems("HotDog"),
			out shop.hotDogUpgradeButton, out shop.hotDogPrice, out shop.hotDogUpgradeDots);
		Upgrade(shop.ingredientMenu, "Juice", shop.juiceUpdatePrices = new[] { 50, 100, 150 }, () => shop.IngredientUpgradeItems("Juice"),
			out shop.juiceUpgradeButton, out shop.juicePrice, out shop.juiceUpgradeDots);
		Upgrade(shop.ingredientMenu, "Fries", shop.firesUpdatePrices = new[] { 50, 100, 150 }, () => shop.IngredientUpgradeItems("Fries"),
			out shop.firesUpgradeButton, out shop.friesPrice, out shop.friesUpgradeDots);

		Btn("Buy 1000 Coins", shop.inAppMenu, shop.PurchaseThousandCoins);
		Btn("Remove Ads", shop.inAppMenu, shop.PurchaseRemoveAd);
		Btn("Restore Purchases", shop.inAppMenu, shop.Restore);
		Btn("Watch Video For Coins", shop.inAppMenu, shop.WatchVideoToEarnFiftyCoins);
		Btn("Open Offers", shop.inAppMenu, shop.ShowInAppPopUp);
		// The offers popup starts inactive inside the shop tab.
		shop.inaapPopup = Make("Offers Popup", shop.inAppMenu, 0, 0, false);
		Btn("Close Offers", shop.inaapPopup, shop.CloseInAppPopUp);

		// Locks on the plate spots and grills past the open ones.
		GameObject locks = Make("Lock Manager");
		LockManager lockManager = locks.AddComponent<LockManager>();
		lockManager.upgradeMenu = menu;
		lockManager.equimentMenu = shop.equipmentMenu;
		lockManager.IngrdrntMenu = shop.ingredientMenu;
		lockManager.containerForScroll = Make("Upgrade Scroll", menu);
		for (int i = 0; i < 2; i++)
		{
			// Two TransitionMove components go on the scroll container, with targets (0, 0) and
			// (0, 4).
			TransitionMove scroll = lockManager.containerForScroll.AddComponent<TransitionMove>();
			scroll.runOnStart = false;
			scroll.oneTime = false;
			scroll.to = new Vector2(0, 4 * i);
		}
		// The locks cover plate spots 2 to 5 and grills 2 to 5, the ones built with itemUnlock
		// false.
		lockManager.plates = gm.plateManagerFF.plates.Skip(2).ToArray();
		lockManager.grills = gm.grillManagerFF.grills.Skip(2).ToArray();
		// Each lock button is a child of its spot or grill, named for example "Plate Spot 2 Lock",
		// and opens the upgrade menu with "Plate" or "Grill".
		lockManager.platesLockButton = lockManager.plates.Select(spot => Btn(spot.name + " Lock", spot, () => lockManager.ShowUpgradeMenu("Plate"))).ToArray();
		lockManager.grillsLockButton = lockManager.grills.Select(grill => Btn(grill.name + " Lock", grill, () => lockManager.ShowUpgradeMenu("Grill"))).ToArray();
	}

	/// <summary>One upgrade row: its button (sending the name the shop switches on), price label and three dots.</summary>
	static void Upgrade(GameObject tab, string name, int[] prices, UnityAction buy, out GameObject button, out Text price, out Image[] dots)
	{
		// The row is named, for example, "Grill Upgrade". The price label shows prices[0], so the
		// array needs at least one entry; the grill row starts at "100". Three dots follow as
		// "Grill Dot 1" to "Grill Dot 3".
		GameObject row = Make(name + " Upgrade", tab);
		button = Btn("Buy " + name, row, buy);
		price = Label(name + " Price", row, prices[0].ToString());
		dots = Many(3, i => Picture(name + " Dot " + (i + 1), row));
	}
}
