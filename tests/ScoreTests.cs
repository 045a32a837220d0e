/*
 * Checks fixed ScoreCalculator results for time against a limit, prizes, deaths, bonus and the two
 * progress values.
 */
using UnityEngine;
using Xunit;

public class ScoreTests
{
    [Fact]
    public void ScoresAndTiers()
    {
        StandIn.Reset();
        // With 60 as the first argument, 50 gives 3100, 75 gives 2000 and 91 gives 0.
        Assert.Equal(3100, ScoreCalculator.Time(60, 50));
        Assert.Equal(2000, ScoreCalculator.Time(60, 75));
        Assert.Equal(0, ScoreCalculator.Time(60, 91));
        Assert.Equal(1500, ScoreCalculator.Prizes(4, 6));
        Assert.Equal(1000, ScoreCalculator.Deaths(6));
        Assert.Equal(1000, ScoreCalculator.Bonus(0));
        Assert.Equal(1f, ScoreCalculator.ProgressTime(90, 60));
        Assert.Equal(2f, ScoreCalculator.ProgressDeaths(5));
    }
}
