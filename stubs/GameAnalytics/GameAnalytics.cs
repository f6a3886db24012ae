// Stands in for the GameAnalytics SDK: a design event is printed.
namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) => System.Console.WriteLine("GameAnalytics design event: " + eventName);
    }
}
