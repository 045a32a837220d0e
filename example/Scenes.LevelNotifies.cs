using UnityEngine;

public static partial class Scenes
{
    /// <summary>The notifies, activators and level parts, x 92 to 122.</summary>
    static void LevelNotifies()
    {
    }
}
