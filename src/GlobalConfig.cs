using UnityEngine;

/// <summary>
/// Saved game state in PlayerPrefs: level records ("Level{n}T", "Level{n}D", "Level{n}I"), the
/// saved level, the selected model and the menu options.
/// </summary>
public static class GlobalConfig
{
    const string SAVED_LEVEL = "SavedLevel";
    const string SELECTED_MODEL = "SelectedModel";
    const string SHOWN_PERSPECTIVE = "ShownPerspective";
    const string TUTORIAL = "Tutorial";
    const string HUD_KEY = "HUD";

    public static bool paused;
    public static bool continueLevel;

    /// <summary>
    /// Progress saved inside a level; level is the level it was saved in, -1 when there is none.
    /// </summary>
    public class SavedLevelData
    {
        public int level;
    }

    public static bool HasKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    public static float GetFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    /// <summary>
    /// Only one level keeps saved progress; callers compare its level with the one they ask for.
    /// </summary>
    public static SavedLevelData SavedLevel(int level)
    {
        SavedLevelData data = new SavedLevelData();
        data.level = PlayerPrefs.GetInt(SAVED_LEVEL, -1);
        return data;
    }

    public static void SaveSelectedModel(int model)
    {
        PlayerPrefs.SetInt(SELECTED_MODEL, model);
    }

    public static bool ShownPerspective()
    {
        return PlayerPrefs.GetInt(SHOWN_PERSPECTIVE, 0) == 1;
    }

    public static void SetShownPerspective()
    {
        PlayerPrefs.SetInt(SHOWN_PERSPECTIVE, 1);
    }

    public static bool Tutorial()
    {
        return PlayerPrefs.GetInt(TUTORIAL, 1) == 1;
    }

    public static bool HUD()
    {
        return PlayerPrefs.GetInt(HUD_KEY, 1) == 1;
    }

    public static void Save(bool tutorial, bool hud)
    {
        PlayerPrefs.SetInt(TUTORIAL, tutorial ? 1 : 0);
        PlayerPrefs.SetInt(HUD_KEY, hud ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Erases the level records and the saved level; options and the shown tutorial stay.
    /// </summary>
    public static void NewGame()
    {
        for (int i = 1; i < 15; i++)
        {
            PlayerPrefs.DeleteKey("Level" + i + "T");
            PlayerPrefs.DeleteKey("Level" + i + "D");
            PlayerPrefs.DeleteKey("Level" + i + "I");
        }
        PlayerPrefs.DeleteKey(SAVED_LEVEL);
        PlayerPrefs.Save();
    }
}
