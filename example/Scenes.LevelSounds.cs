using UnityEngine;

public static partial class Scenes
{
    /// <summary>More sound objects, x 122 to 182.</summary>
    static void LevelSounds()
    {
    }
}
