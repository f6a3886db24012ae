/// <summary>
/// PlayerPrefs keys and the game's fixed figures. Times are whole seconds, since the cooking loops count down to exactly 0.
/// </summary>
public static class Constants
{
	//settings
	public const string musicSource = "musicSource";
	public const string soundSource = "soundSource";
	public const string purchaseEverything = "purchaseEverything";

	//fast food progress
	public const string currentLevelFF = "currentLevelFF";
	public const string totalCoinsFF = "totalCoinsFF";
	public const string highScoreFF = "highScoreFF";

	//second restaurant progress
	public const string totalCoins = "totalCoins";
	public const string highScore = "highScore";

	//tutorial flags
	public const string tappedOnFryer = "tappedOnFryer";
	public const string pattyCookedDropOnPlate = "pattyCookedDropOnPlate";
	/// <summary>
	/// Read with a default of 0; TotrialFF shows the burger hint only while this is 0 and then
	/// stores 1, so it appears once.
	/// </summary>
	public const string burgerTotrial = "burgerTotrial";
	public const string platePlaceTotrial = "platePlaceTotrial";
	public const string steakTotrial = "steakTotrial";
	public const string vegiTotrial = "vegiTotrial";
	public const string steakCookTotrial = "steakCookTotrial";
	public const string vegiCookTotrial = "vegiCookTotrial";
	public const string steakBurnTotrial = "steakBurnTotrial";
	public const string vegiBurnTotrial = "vegiBurnTotrial";
	public const string riceFillTotrial = "riceFillTotrial";
	public const string tapOnEspetadaTotrial = "tapOnEspetadaTotrial";

	//figures
	public const int cookingfTimeOfSteak = 5;
	public const int pickTimeOfSteak = 10;
	public const int cookingfTimeOfFries = 5;
	public const int fillingTimeOfGlass = 4;
	/// <summary>
	/// An order's patience bar starts full and drops by 1/120 each second in waitForServe; at 0 the
	/// order times out, so each customer waits two minutes.
	/// </summary>
	public const int waitingTimeOfCustomer = 120;
	/// <summary>
	/// Random.Range(1, customerLooks + 1) with ints excludes the upper bound, so 4 picks a look
	/// from 1 to 4.
	/// </summary>
	public const int customerLooks = 4;
	public const int trashedCoins = 5;
}

public enum EaseType
{
	Linear,
	EaseInQuad,
	EaseOutQuad
}

/// <summary>
/// Once stops at the end, Loop jumps back to the start, and PingPong reverses direction;
/// TransitionScale applies these.
/// </summary>
public enum TweenType
{
	Once,
	Loop,
	PingPong
}
