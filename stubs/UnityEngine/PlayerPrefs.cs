// Stand-in for the Unity engine (UnityEngine.PlayerPrefs): the values are kept in memory, and Load and
// Save (to the file the host names) make a save outlive the program.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Values live in one dictionary keyed by name, so setting a key with another type replaces the
    /// old value. Only Save writes them out, as JSON split by type. Load first empties the
    /// dictionary and then reads them back.
    /// </summary>
    public static class PlayerPrefs
    {
        class Stored
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Dictionary<string, object> values = new Dictionary<string, object>();

        // The stand-in's own: the file that Load reads and Save writes.
        public static string file;

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            // Unity also writes prefs on its own when the application quits. Here nothing is kept
            // unless Save is called with file set.
            if (file == null)
                return;
            Stored stored = new Stored();
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (pair.Value is int)
                    stored.ints[pair.Key] = (int)pair.Value;
                else if (pair.Value is float)
                    stored.floats[pair.Key] = (float)pair.Value;
                else
                    stored.strings[pair.Key] = (string)pair.Value;
            }
            File.WriteAllText(file, JsonSerializer.Serialize(stored));
        }

        // The stand-in's own: reads the file back, if there is one.
        public static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file))
                return;
            Stored stored = JsonSerializer.Deserialize<Stored>(File.ReadAllText(file));
            foreach (KeyValuePair<string, int> pair in stored.ints)
                values[pair.Key] = pair.Value;
            foreach (KeyValuePair<string, float> pair in stored.floats)
                values[pair.Key] = pair.Value;
            foreach (KeyValuePair<string, string> pair in stored.strings)
                values[pair.Key] = pair.Value;
        }
    }
}
