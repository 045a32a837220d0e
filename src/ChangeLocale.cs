/*
 * Chooses the localization language at startup and switches it when the player picks one. The
 * saved choice is used if it is one of the eight supported names; otherwise the device's system
 * language is mapped to one of them. A pick from the UI also refreshes the Unity Text labels and
 * saves the new choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeLocale : MonoBehaviour
{

    public SystemLanguage language = SystemLanguage.English;

    Dictionary<string, UIToggle> langToggle;

    [EditorButton]
    void ChangeLanguage()
    {
        // Editor-button hook that applies the inspector's language at once, without saving it to
        // PlayerPrefs.
        Localization.language = GetLanguage(language);
    }

    void Awake()
    {
        // The empty default fails IsCorrect, so a first run takes the system-language path.
        string current = PlayerPrefs.GetString("language", string.Empty);

        if (!IsCorrect(current))
        {
            language = Application.systemLanguage;
            current = GetLanguage(language);
        }

        Localization.language = current;
    }

    public static string GetLanguage(SystemLanguage language)
    {
        switch (language)
        {
            // Any language outside these seven cases, including Unknown, maps to English.
            case SystemLanguage.French: return "French";
            case SystemLanguage.German: return "German";
            case SystemLanguage.Italian: return "Italian";
            case SystemLanguage.Portuguese: return "Portuguese";
            case SystemLanguage.Japanese: return "Japanese";
            case SystemLanguage.Russian: return "Russian";
            case SystemLanguage.Spanish: return "Spanish";
            default: return "English";
        }
    }

    public static bool IsCorrect(string lang)
    {
        // This is an exact, case-sensitive match against the eight names GetLanguage can return.
        if (lang.Equals("English"))
        {
            return true;
        }
        if (lang.Equals("French"))
        {
            return true;
        }
        if (lang.Equals("German"))
        {
            return true;
        }
        if (lang.Equals("Italian"))
        {
            return true;
        }
        if (lang.Equals("Portuguese"))
        {
            return true;
        }
        if (lang.Equals("Spanish"))
        {
            return true;
        }
        if (lang.Equals("Japanese"))
        {
            return true;
        }
        if (lang.Equals("Russian"))
        {
            return true;
        }

        return false;
    }

    public void OnChangeLanguage(UILocalize local)
    {
        if (local)
        {
            // The entry's key is used as the language name, and labels are refreshed before the
            // choice is saved.
            Localization.language = local.key;
            UILocalizeUnity.UpdateUnityUI();

            PlayerPrefs.SetString("language", local.key);
        }
    }

}
