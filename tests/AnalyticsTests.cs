/*
 * Checks how the game's Analytics calls become design, progression and resource events, read back
 * from the GameAnalytics stub's recorded lines. The constructor empties the shared list, so each
 * test sees only its own events.
 */
using GameAnalyticsSDK;
using Xunit;

// The game state is static, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AnalyticsTests
{
    public AnalyticsTests()
    {
        GameAnalytics.events.Clear();
    }

    [Fact]
    public void DesignEventsJoinTheirPartsWithColons()
    {
        Analytics.LogScreen("Menu");
        Analytics.LogEvent("Button", "Play", 2);
        Assert.Equal(new[] { "design LogScreen:Menu", "design Button:Play:2" }, GameAnalytics.events);
    }

    [Fact]
    public void ProgressionEventsCarryTheLevelAsNameAndScore()
    {
        Analytics.GamePlayStart(3);
        Analytics.GamePlayComplete(3);
        Analytics.GamePlayFail(4);
        Assert.Equal(new[] {
            "progression Start GamePlay:level:3 score 3",
            "progression Complete GamePlay:level:3 score 3",
            "progression Fail GamePlay:level:4 score 4" }, GameAnalytics.events);
    }

    [Fact]
    public void CurrencyIsASourceWhenAddedAndASinkWhenRemoved()
    {
        Analytics.AddVirtualCurrency("coins", 50, "reward");
        Analytics.RemoveVirtualCurrency("coins", 20, "weapon", "scope");
        // The trailing colon in the Source line shows an empty or null item id for added currency.
        Assert.Equal(new[] { "resource Source 50 coins reward:", "resource Sink 20 coins weapon:scope" }, GameAnalytics.events);
    }
}
