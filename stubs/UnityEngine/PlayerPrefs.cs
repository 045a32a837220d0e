// Stand-in for UnityEngine.PlayerPrefs: kept in memory, read at first use from PlayerPrefs.json under
// Application.persistentDataPath and written there on Save (the stand-in's Quit saves too).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Each key maps to a two-item array of a type tag and the value as text. The whole table loads
    /// from the file on first access, and a StandIn reset drops it so the next access reads the
    /// file again. A getter returns its default when the key is missing or was stored under another
    /// tag.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> values;

        static PlayerPrefs()
        {
            StandIn.Resetting += () => values = null;
        }

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        static Dictionary<string, string[]> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string[]>();
                }
                return values;
            }
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = new[] { "int", value.ToString() };
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = new[] { "float", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture) };
        }

        public static void SetString(string key, string value)
        {
            Values[key] = new[] { "string", value };
        }

        static string Get(string key, string type)
        {
            return Values.TryGetValue(key, out string[] e) && e[0] == type ? e[1] : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string s = Get(key, "int");
            return s == null ? defaultValue : int.Parse(s);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string s = Get(key, "float");
            return s == null ? defaultValue : float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, "string") ?? defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}
