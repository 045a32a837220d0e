/// <summary>
/// Layers the sound scripts compare with (int)GameLayers.X.
/// </summary>
public enum GameLayers
{
    WaterTrigger = 4,
    MainCharacter = Layers.PLAYER
}
