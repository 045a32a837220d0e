using UnityEngine;

public static partial class Scenes
{
    /// <summary>The level's objects and helpers, x 182 to 212.</summary>
    static void LevelObjects()
    {
    }
}
