// Stand-in for the ZPlayerPrefs plug-in (encrypted PlayerPrefs). The stand-in does not encrypt: it
// stores values plainly in PlayerPrefs under their own keys, so the password and salt are unused.
using UnityEngine;

public static class ZPlayerPrefs
{
    public static void Initialize(string newPassword, string newSalt)
    {
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }
}
