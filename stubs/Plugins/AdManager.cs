// Stand-in for the ads plug-in's AdManager: no ad can be watched here, so no ad ever unlocks a level.
public static class AdManager
{
    /// <summary>Whether a watched ad lets the player into that level: never, as no ad was watched.</summary>
    public static bool CanEnterLevel(int level)
    {
        return false;
    }
}
