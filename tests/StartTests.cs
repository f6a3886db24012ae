/*
 * Plays the game end to end through text commands sent to the host, the way a new user would. One
 * test follows the README session to the win popup and checks its texts and the saved fast-food
 * level. The other never serves a customer and waits until the lose popup appears.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The start: the README's session, typed into the host as a new user would.</summary>
public class StartTests : EngineTest
{
	/// <summary>The README's short session up to its "show".</summary>
	internal static readonly string[] session = { "click Fast Food Zone", "click Level 1", "wait 2", "click Play", "click Plate Box",
		"click Burger Bun Box", "click Patty Box", "wait 7", "drag Patty Box(Clone) Plate Box(Clone)", "wait 3", "drag Plate Box(Clone) Customer 0", "wait 4" };

	[Fact]
	public void ReadmeSessionPlaysLevelOneToTheWinPopup()
	{
		StartKitchen();
		// The win popup is shown as "Label: value" lines, and each expected line must appear in
		// that output.
		string shown = Play(session.Append("show Win Popup").ToArray());
		foreach (string line in new[] { "Title: Level Complete", "Win Served: 1", "Win Total: /1", "Win Coins: 10", "Win Score: 10" })
			Assert.Contains(line, shown);
		// Winning level one stores 1 as the current fast-food level.
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.currentLevelFF));
	}

	[Fact]
	public void WaitingOutLevelOneEndsOnTheLosePopup()
	{
		StartKitchen();
		// 125 seconds pass with no customer served, so the level runs out of time.
		string shown = Play("click Fast Food Zone", "click Level 1", "wait 2", "click Play", "wait 125", "show Lose Popup");
		foreach (string line in new[] { "Title: Level Failed", "Lose Served: 0", "Lose Total: /1" })
			Assert.Contains(line, shown);
	}
}
