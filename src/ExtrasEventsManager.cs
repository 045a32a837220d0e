/// <summary>
/// Static hub of game events, held as public delegate fields that any script can subscribe to. Only
/// the distance event has a raiser here: UpdateDistance invokes OnUpdateDistance with the value and
/// does nothing when no handler is attached.
/// </summary>
public static class ExtrasEventsManager
{
    public delegate void ExtrasEvent();
    public delegate void ExtrasEventInt(int value);

    public static ExtrasEvent OnGameStart;
    public static ExtrasEvent OnGamePause;
    public static ExtrasEvent OnGameResume;
    public static ExtrasEvent OnGameEnd;
    public static ExtrasEvent OnPlayerDied;
    public static ExtrasEvent OnPlayerRespawned;

    public static ExtrasEventInt OnUpdateDistance;
    public static void UpdateDistance(int value)
    {
        if (OnUpdateDistance != null)
            OnUpdateDistance(value);
    }
}
