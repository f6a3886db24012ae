/*
 * Plays the kitchen's cooking, plating and binning rules through host commands and checks the
 * results on scene components. Each test seeds PlayerPrefs first, because StartKitchen builds the
 * scene from them. It then sends click, drag and wait commands through Play and reads fields such
 * as isFilled, isCooked or a plate's itemName. Waits come in pairs just before and just after an
 * expected moment, which pins a cook, burn or fill time to a window of a few tenths of a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The kitchen's jobs, played on the host's scene with taps, drags and waits.</summary>
public class KitchenTests : EngineTest
{
	/// <summary>
	/// Matches the exact object name, so counting "Patty Box(Clone)" leaves out anything named
	/// "Patty Box(Clone)(Clone)".
	/// </summary>
	static int Count(string name) => Object.FindObjectsOfType<ItemSpecificationsFF>().Count(i => i.name == name);
	static PlatePlacementFF Spot(int n) => Find<PlatePlacementFF>("Plate Spot " + n);
	static GameObject Item(string name) => GameObject.Find(name);

	[Fact]
	public void BurgerPattyCooksThenGoesOnThePlateAndFreesTheGrill()
	{
		// Grill level 1 opens Patty Grill 2, so the later check that it stays empty shows the one
		// patty went to grill 1.
		PlayerPrefs.SetInt("GrillUpgrade", 1);
		StartKitchen();
		Play("click Plate Box", "click Burger Bun Box", "click Patty Box", "wait 4.7");
		// The cooked look laid over the patty is not a source: tapping it brings no second patty.
		Assert.Contains("can't be clicked", Play("click Patty Box(Clone)(Clone)"));
		Assert.False(Find<GrillFF>("Patty Grill 2").isFilled);
		GrillFF grill = Find<GrillFF>("Patty Grill 1");
		ItemSpecificationsFF patty = Find<ItemSpecificationsFF>("Patty Box(Clone)");
		Assert.True(grill.isFilled && grill.itemOnGrillForCook == patty.gameObject && GameObject.Find("Kitchen/Patty Grill 1/Fire") != null);
		Assert.False(patty.isCooked);
		// 4.7 s of waiting left the patty raw and 0.3 s more cooks it, so with these taps cooking
		// ends between 4.7 s and 5.0 s.
		Play("wait 0.3");
		Assert.True(patty.isCooked);
		Assert.NotNull(Item("Patty Hand"));
		Play("drag Patty Box(Clone) Plate Box(Clone)");
		Assert.Equal("Burger", Spot(0).plate.GetComponent<ItemSpecificationsFF>().itemName);
		Assert.False(grill.isFilled);
		Assert.Null(GameObject.Find("Kitchen/Patty Grill 1/Fire"));
	}

	[Fact]
	public void HotDogBunTakesACookedSausageButNotAPatty()
	{
		PlayerPrefs.SetInt(Constants.currentLevelFF, 4);
		StartKitchen();
		// Level 4 brings out the sausage and hot dog bun sources; each meat goes onto its own
		// grill, and 5.2 s cooks both.
		Play("click Plate Box", "click Hot Dog Bun Box", "click Sausage Box", "click Patty Box", "wait 5.2");
		Assert.NotNull(Item("Sausage Hand"));
		Play("drag Patty Box(Clone) Plate Box(Clone)");
		// The patty the hot dog bun refuses snaps back to its grill, and the plate's itemName
		// stays empty.
		Assert.True(Item("Patty Box(Clone)").transform.position == Item("Patty Grill 1").transform.position);
		Assert.Equal("", Spot(0).plate.GetComponent<ItemSpecificationsFF>().itemName);
		Play("drag Sausage Box(Clone) Plate Box(Clone)");
		Assert.Equal("HotDog", Spot(0).plate.GetComponent<ItemSpecificationsFF>().itemName);
		Assert.False(Find<GrillFF>("Sausage Grill 1").isFilled);
		Assert.True(Find<GrillFF>("Patty Grill 1").isFilled);
	}

	[Fact]
	public void PattyLeftOnTheGrillBurnsAndTheBinTakesItForCoins()
	{
		PlayerPrefs.SetInt("isItStartOfGame", 1);
		PlayerPrefs.SetInt(Constants.totalCoinsFF, 20);
		StartKitchen();
		// The burn window is 14.8 s to 15.1 s, and isCooked is cleared as isBurned is set.
		Play("click Patty Box", "wait 14.8");
		ItemSpecificationsFF patty = Find<ItemSpecificationsFF>("Patty Box(Clone)");
		Assert.True(patty.isCooked && !patty.isBurned);
		Play("wait 0.3");
		Assert.True(patty.isBurned && !patty.isCooked);
		Play("drag Patty Box(Clone) Bin");
		Assert.Null(Item("Patty Box(Clone)"));
		// Binning the burned patty costs coins: 20 becomes 15 both in PlayerPrefs and on the
		// label.
		Assert.Equal(15, PlayerPrefs.GetInt(Constants.totalCoinsFF));
		Assert.Equal("15", Find<UnityEngine.UI.Text>("Coins Value").text);
		GrillFF grill = Find<GrillFF>("Patty Grill 1");
		Assert.False(grill.isFilled);
		// With auto-trash on, the next burned patty goes to the bin by itself, for nothing.
		Play("click Auto Trash", "click Patty Box", "wait 15.2");
		GameObject burned = Item("Patty Box(Clone)");
		Assert.NotNull(burned);
		Assert.False(grill.isFilled);
		// A patty put on the freed grill while the burned one flies to the bin stays and cooks.
		Play("click Patty Box", "wait 0.5");
		// A destroyed GameObject converts to false, so this checks that the burned patty is gone
		// by now.
		Assert.False(burned);
		GameObject next = Item("Patty Box(Clone)");
		Assert.True(next && grill.isFilled && grill.itemOnGrillForCook == next);
		Assert.Equal(15, PlayerPrefs.GetInt(Constants.totalCoinsFF));
		// The bin is not left armed: a cooked patty dropped nowhere goes back to its grill.
		Play("wait 4.7");
		// (0, 4, 0) lies over no drop target, so on release the patty goes back to the grill's
		// position.
		Host.DragTo(next, new Vector3(0, 4, 0));
		Assert.True(next && next.transform.position == grill.transform.position);
	}

	[Fact]
	public void FryerCooksOnceAndFillsTheCounter()
	{
		StartKitchen();
		Play("click Fast Food Zone", "click Level 1", "wait 2", "click Play");
		Assert.NotNull(Item("Guide"));
		FriesFF fryer = Find<FriesFF>("Fryer");
		// The second tap during cooking starts nothing; the sound list at the end holds a single
		// "fryer".
		Play("click Fryer", "click Fryer", "wait 1.5");
		Assert.Null(Item("Fryer Hint"));
		Assert.Null(Item("Guide"));
		// At 1.5 + 3.2 = 4.7 s the fryer still cooks, and by 4.9 s it has finished and filled all
		// three counter places.
		Play("wait 3.2");
		Assert.True(fryer.isCooking);
		Assert.Equal(0, Count("Fries Box(Clone)"));
		Play("wait 0.2");
		Assert.False(fryer.isCooking);
		Assert.True(Find<TableManagerFF>("Table Manager").friesOnPlaces.All(box => box != null && box.activeInHierarchy));
		Assert.Equal(3, Count("Fries Box(Clone)"));
		// The counter is full: a tap does nothing.
		Play("click Fryer");
		Assert.False(fryer.isCooking);
		Assert.Equal(new[] { "fryer", "fries cooked" }, fryer.itemPlaceSource.played);
	}

	[Fact]
	public void GlassFillsOverSecondsThenCanBeTaken()
	{
		PlayerPrefs.SetInt(Constants.currentLevelFF, 2);
		StartKitchen();
		Play("wait 2");
		GameObject glass = Item("Glass(Clone)");
		// The glass is half full after 2 s and full after 4.1 s; the drag component is only added
		// once it is full.
		Assert.Equal(0.5f, glass.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
		Assert.Null(glass.GetComponent<ItemDragFF>());
		Play("wait 2.1");
		Assert.Equal(1f, glass.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().fillAmount, 3);
		Assert.True(glass.GetComponent<ItemDragFF>().isMoveable);
	}

	[Fact]
	public void DroppedItemGoesBackToItsPlaceOrIntoTheBin()
	{
		StartKitchen();
		Play("click Plate Box", "click Plate Box");
		GameObject plate = Item("Plate Box(Clone)");
		// With plates on spots 0 and 1, a drop over no target sends this plate back to spot 0.
		Host.DragTo(plate, new Vector3(0, 4, 0));
		Assert.True(plate.transform.position == Spot(0).transform.position);
		Assert.Equal(4, Find<FFGameManager>("Game Manager").setTriggerOfGameManager);
		Play("drag Plate Box(Clone) Bin");
		Assert.False(plate);
		Assert.Null(Spot(0).plate);
		// The freed spot takes the next plate, whose tag is the spot index as text.
		Play("click Plate Box");
		Assert.Equal("0", Spot(0).plate.tag);
	}

	[Fact]
	public void TapWithNoFreePlaceDropsTheCloneAndChangesNothing()
	{
		StartKitchen();
		// One bun and one patty remain: the bun tapped with no plate out and the bun tapped onto a
		// plate that already has one are dropped, and so is the patty that finds grill 1 taken.
		Play("click Burger Bun Box", "click Plate Box", "click Burger Bun Box", "click Burger Bun Box", "click Patty Box", "click Patty Box");
		Assert.Equal(1, Count("Burger Bun Box(Clone)"));
		Assert.Equal(1, Count("Patty Box(Clone)"));
		Assert.Same(Item("Burger Bun Box(Clone)"), Spot(0).bun);
		Assert.Null(Spot(1).plate);
		Assert.Same(Item("Patty Box(Clone)"), Find<GrillFF>("Patty Grill 1").itemOnGrillForCook);
	}

	[Fact]
	public void LockedSpotsTakeNothingUntilTheUpgradeUnlocksThem()
	{
		PlayerPrefs.SetInt("isItStartOfGame", 1);
		PlayerPrefs.SetInt(Constants.totalCoinsFF, 200);
		StartKitchen();
		// Only spots 0 and 1 start open, so the third plate is dropped; 200 coins pay 100 each for
		// the first plate and grill levels.
		Play("click Plate Box", "click Plate Box", "click Plate Box");
		Assert.Equal(2, Count("Plate Box(Clone)"));
		Assert.Null(Spot(2).plate);
		Play("click Upgrades", "click Buy Plate", "click Buy Grill", "click Close Upgrades", "click Plate Box", "click Patty Box", "click Patty Box");
		Assert.Equal("2", Spot(2).plate.tag);
		Assert.True(Find<GrillFF>("Patty Grill 1").isFilled && Find<GrillFF>("Patty Grill 2").isFilled);
	}
}
