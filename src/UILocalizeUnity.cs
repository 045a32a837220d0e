using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Localizes a Unity UI Text by key. Start caches the Text, registers it in a shared static list,
/// and applies the current language's font and string; OnEnable reapplies them on later
/// activations. UpdateUnityUI refreshes every registered element and drops null entries, and
/// OnDestroy unregisters the component.
/// </summary>
[RequireComponent(typeof(Text))]
public class UILocalizeUnity : MonoBehaviour, ILocalizable
{
    public string key;

    Text text;
    /// <summary>
    /// Guards OnEnable, which runs before Start on first activation, when text is not yet cached.
    /// </summary>
    bool mStarted = false;

    /// <summary>
    /// Stays null until the first registration, so UpdateUnityUI does nothing before then.
    /// </summary>
    static List<ILocalizable> elements = null;

    public string value
    {
        set
        {
            if (text != null)
            {
                text.text = value;
            }
        }
    }

    void OnEnable()
    {
        if (mStarted)
        {
            OnUnityLocalize();
        }
    }

    void Start()
    {
        text = GetComponent<Text>();
        AddLocalizable(this);

        mStarted = true;
        OnUnityLocalize();
    }

    void OnDestroy()
    {
        RemoveLocalizable(this);
    }

    public void OnUnityLocalize()
    {
        FontManager.FontGroup font = FontManager.GetFont(OptionsGUI.GetLanguageIndex(Localization.language));

        // The font changes only when FontManager has a regular font for the language index.
        if (font != null && font.regular != null)
        {
            text.font = font.regular;
        }

        // A null or empty key is written as it is rather than looked up.
        if (string.IsNullOrEmpty(key))
        {
            value = key;
        }
        else
        {
            value = Localization.Get(key);
        }
    }

    public static void UpdateUnityUI()
    {
        if (elements != null)
        {
            for (int i = 0; i < elements.Count; i++)
            {
                if (elements[i] == null)
                {
                    elements.RemoveAt(i);
                    i--;
                }
                else
                {
                    elements[i].OnUnityLocalize();
                }
            }
        }
    }

    public static void AddLocalizable(ILocalizable element)
    {
        if (element == null)
        {
            return;
        }
        if (elements == null)
        {
            elements = new List<ILocalizable>();
        }

        elements.Add(element);
    }

    public static void RemoveLocalizable(ILocalizable element)
    {
        if (element == null)
        {
            return;
        }
        if (elements == null)
        {
            return;
        }

        elements.Remove(element);
    }
}
