using UnityEngine;

public static partial class Scenes
{
    /// <summary>The player's mode zones and the puzzles, x 32 to 92.</summary>
    static void LevelModes()
    {
    }
}
