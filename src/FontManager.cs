using System;
using UnityEngine;

/// <summary>
/// The fonts of each language, indexed like OptionsGUI.GetLanguageIndex; a null group keeps the
/// text's own font.
/// </summary>
public class FontManager : MonoBehaviour
{
    [Serializable]
    public class FontGroup
    {
        public Font regular;
    }

    static FontManager instance;

    public FontGroup[] groups = new FontGroup[0];

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The group of that language, or null when there is none or no FontManager.
    /// </summary>
    public static FontGroup GetFont(int languageIndex)
    {
        if (instance == null || languageIndex < 0 || languageIndex >= instance.groups.Length)
        {
            return null;
        }
        return instance.groups[languageIndex];
    }
}
