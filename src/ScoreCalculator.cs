/*
 * Static scoring helpers that sort time, deaths and pickups into tiers from 0 to 3 and scale them
 * by 1000 points. Time also adds 10 points per second under par. The Progress methods return the
 * same tiers unscaled.
 */
using UnityEngine;

public class ScoreCalculator
{
    const int timeValue = 10;
    const int baseScore = 1000;

    public static int Time(float parTime, float elapsedTime)
    {
        // Times are truncated to whole seconds before comparing. With par 60, tier 3 runs to 60 s,
        // tier 2 to 75, tier 1 to 90, and 0 beyond; elapsed 50 gives 3000 + 10×10 = 3100.
        var parQuarter = parTime / 4;
        var value = (int)elapsedTime > (int)parTime ?
                        (int)elapsedTime > (int)(parTime + parQuarter) ?
                            (int)elapsedTime > (int)(parTime + parQuarter * 2) ?
                                0
                                :
                                1
                            :
                            2
                        :
                        3;
        value *= baseScore;
        value += (int)((Mathf.Clamp(parTime - elapsedTime, 0, float.MaxValue)) * timeValue);
        return value;
    }

    public static int Deaths(int deaths)
    {
        // 0 deaths gives 3, 1–5 gives 2, 6–10 gives 1, more gives 0; timeValue doubles as the
        // 10-death cutoff.
        var value = deaths != 0 ?
                        deaths > 5 ?
                            deaths > timeValue ?
                                0
                                :
                                1
                            :
                            2
                        :
                        3;
        value *= baseScore;
        return value;
    }

    public static int Prizes(int pickedItems, int totalItems)
    {
        // Picks are capped at 3. With 3 items in total each pick is worth 1000, so 2 of 3 gives
        // 2000.
        return (int)(Mathf.Clamp(pickedItems, 0, 3) * (3f / totalItems) * baseScore);
    }

    public static int Bonus(int bonus)
    {
        // A bonus of 1, 2 or 3 maps to 10000, 20000 or 30000; any other value gives 1000.
        return bonus == 3 ? 30000 : bonus == 2 ? 20000 : bonus == 1 ? 10000 : baseScore;
    }

    public static int TimeBonus(float parTime, float elapsedTime)
    {
        return (int)(Mathf.Clamp(parTime - elapsedTime, 0, float.MaxValue) * timeValue);
    }

    public static float ProgressTime(float best, float par)
    {
        var parQuarter = par / 4;
        // Turns par into thresholds here: the parameters named parQuarter and parHalf receive
        // par×1.25 and par×1.5, truncated to whole seconds.
        return ProgressTime((int)best, (int)par,
                            (int)(par + parQuarter), (int)(par + parQuarter*2));
    }

    static float ProgressTime(int best, int par, int parQuarter, int parHalf)
    {
        var value = best > par ?
                        best > parQuarter ?
                            best > parHalf ?
                                0
                                :
                                1
                            :
                            2
                        :
                        3;
        return value;
    }

    public static float ProgressDeaths(int deaths)
    {
        var value = deaths != 0 ?
                        deaths > 5 ?
                            deaths > timeValue ?
                                0
                                :
                                1
                            :
                            2
                        :
                        3;
        return value;
    }

    public static float ProgressItems(int pickedItems, int totalItems)
    {
        // Not capped, unlike Prizes: 2 of 6 items gives 1.0.
        return (3f / totalItems) * pickedItems;
    }
}
