// Stands in for the ad SDK: ads are printed; a rewarded video calls its reward back once the player's device reports it
// watched (the host or a test calls RewardedVideoWatched).
using System;

public enum eGameStates { MAINMENU }

public static class AdsManager
{
    static Action reward;
    public static void ShowGameStateAd(eGameStates state) => Console.WriteLine("AdsManager game state ad: " + state);
    public static void ShowRewardedVideo(Action onRewarded) { Console.WriteLine("AdsManager rewarded video shown"); reward = onRewarded; }
    public static void RewardedVideoWatched()
    {
        var r = reward;
        reward = null;
        if (r == null) return;
        Console.WriteLine("AdsManager rewarded video watched");
        r();
    }
}
