using UnityEngine;
using Xunit;

public class SmokeCheck : EngineTest
{
	[Fact]
	public void BurgerServedWinsTheFirstLevel()
	{
		StartKitchen();
		Play("click Fast Food Zone", "click Level 1", "wait 2", "click Play", "click Plate Box", "click Burger Bun Box",
			"click Patty Box", "wait 7", "drag Patty Box(Clone) Plate Box(Clone)", "wait 3", "drag Plate Box(Clone) Customer 0", "wait 4");
		Assert.Equal("1", Find<UnityEngine.UI.Text>("Win Served").text);
	}
}
