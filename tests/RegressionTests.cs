/*
 * Replays single scenarios on the host's scene: a plate dragged over the bin and away, Play Again
 * from two menus, when the Pause event is sent, and the coin sound setting. Each checks one
 * result.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Faults mended in the scripts, one test each; each fails without its mend.</summary>
public class RegressionTests : EngineTest
{
	[Fact]
	public void PlateDraggedOverTheBinAndAwayIsNotThrownAway()
	{
		StartKitchen();
		Play("click Plate Box");
		GameObject plate = GameObject.Find("Plate Box(Clone)");
		// Calling OnDrag with the bin's position moves the plate over the bin; after a frame it is
		// released elsewhere and must return to spot 0 with no coins paid.
		plate.GetComponent<ItemDragFF>().OnDrag(new PointerEventData { position = GameObject.Find("Bin").transform.position });
		Play("wait 0.1");
		Host.DragTo(plate, new Vector3(0, 4, 0));
		Assert.True(plate);
		Assert.True(plate.transform.position == GameObject.Find("Plate Spot 0").transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.totalCoinsFF));
	}

	[Fact]
	public void PlayAgainStartsTheLevelAfreshFromTheWinPopupAndThePauseMenu()
	{
		StartKitchen();
		Play(StartTests.session);
		Play("click Win Play Again");
		Assert.Equal("1", Find<Text>("Target Customers").text);
		// Each Play Again restarts the clock: 1:58 shows after 1 s here and 1:54 after 5 s on the
		// second restart.
		Play("click Play", "wait 1");
		Assert.Equal("1:", Find<Text>("Minutes").text);
		Assert.Equal("58", Find<Text>("Seconds").text);
		Play("click Pause", "wait 1", "click Pause Play Again");
		Assert.Equal("1", Find<Text>("Target Customers").text);
		Play("click Play", "wait 5");
		Assert.Equal("1:", Find<Text>("Minutes").text);
		Assert.Equal("54", Find<Text>("Seconds").text);
		Assert.NotNull(GameObject.Find("Customer 0"));
		Assert.Equal("0", Find<Text>("Served").text);
	}

	[Fact]
	public void PauseEventIsSentWhenPausedNotAtStart()
	{
		Assert.DoesNotContain("design event: Pause", Printed(StartKitchen));
		Assert.Contains("GameAnalytics design event: Pause", Play("click Fast Food Zone", "click Level 1", "wait 2", "click Play", "click Pause"));
	}

	[Fact]
	public void CoinSoundIsOnByDefaultLikeEveryOtherSound()
	{
		StartKitchen();
		Play(StartTests.session);
		Assert.Contains("coins", Find<CoinsFF>("Coins").addCoinsSource.played);
		// The second restaurant's coins read the same setting.
		GameObject coins = new GameObject("Restaurant Coins");
		new GameObject("Bar").transform.SetParent(coins.transform);
		new GameObject("Total").AddComponent<Text>().transform.SetParent(coins.transform.GetChild(0));
		Coins restaurantCoins = coins.AddComponent<Coins>();
		Play("wait 0.1");
		Assert.True(restaurantCoins.isSoundOn);
	}
}
