// Stand-in for NGUI's Localization: reads the shipped table Resources/Localization.csv (a KEY column,
// then one column per language, named in the first row; fields may be quoted, with "" for a quote).
// Setting the language loads its column and updates every UILocalize, as NGUI's "OnLocalize"
// broadcast does. Get gives the text, or the key itself where the table has none. Until a language
// is set, English is used; StandIn.Reset forgets the language.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
    static string mLanguage;
    static Dictionary<string, string> mTexts;

    static Localization()
    {
        StandIn.Resetting += () => mTexts = null;
    }

    public static string language
    {
        get
        {
            if (mTexts == null)
            {
                Load("English");
            }
            return mLanguage;
        }
        set
        {
            Load(value);
            foreach (UILocalize localize in Object.FindObjectsOfType<UILocalize>())
            {
                localize.OnLocalize();
            }
        }
    }

    public static string Get(string key)
    {
        if (mTexts == null)
        {
            Load("English");
        }
        string text;
        if (key != null && mTexts.TryGetValue(key, out text) && !string.IsNullOrEmpty(text))
        {
            return text;
        }
        return key;
    }

    static void Load(string lang)
    {
        mLanguage = lang;
        mTexts = new Dictionary<string, string>();
        TextAsset asset = Resources.Load<TextAsset>("Localization");
        List<List<string>> rows = asset == null ? new List<List<string>>() : ReadCsv(asset.text);
        int column = rows.Count > 0 ? rows[0].IndexOf(lang) : -1;
        for (int i = 1; i < rows.Count && column > 0; i++)
        {
            if (rows[i].Count > column && rows[i][0].Length > 0)
            {
                mTexts[rows[i][0]] = rows[i][column];
            }
        }
        StandIn.Log("language " + lang + ": " + mTexts.Count + " texts");
    }

    static List<List<string>> ReadCsv(string csv)
    {
        List<List<string>> rows = new List<List<string>>();
        List<string> row = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < csv.Length; i++)
        {
            char c = csv[i];
            if (quoted)
            {
                if (c != '"')
                {
                    field.Append(c);
                }
                else if (i + 1 < csv.Length && csv[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else
                {
                    quoted = false;
                }
            }
            else if (c == '"')
            {
                quoted = true;
            }
            else if (c == ',' || c == '\n')
            {
                row.Add(field.ToString());
                field.Clear();
                if (c == '\n')
                {
                    rows.Add(row);
                    row = new List<string>();
                }
            }
            else if (c != '\r')
            {
                field.Append(c);
            }
        }
        if (field.Length > 0 || row.Count > 0)
        {
            row.Add(field.ToString());
            rows.Add(row);
        }
        return rows;
    }
}
