// Stand-in for UnityEngine.PlayerPrefs: kept in memory, written to PlayerPrefs.json in
// Application.persistentDataPath on Save (the player saves on quit).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> sValues;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        /// <summary>The store, read from the file on first use. The file holds one section a type: ints, floats, strings.</summary>
        static Dictionary<string, object> Values
        {
            get
            {
                if (sValues != null) return sValues;
                sValues = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return sValues;
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
                {
                    foreach (JsonProperty section in doc.RootElement.EnumerateObject())
                        foreach (JsonProperty p in section.Value.EnumerateObject())
                            sValues[p.Name] = section.Name == "ints" ? p.Value.GetInt32()
                                : section.Name == "floats" ? p.Value.GetSingle() : (object)p.Value.GetString();
                }
                return sValues;
            }
        }

        internal static void Clear(string folder)
        {
            sValues = new Dictionary<string, object>();
            Application.persistentDataPath = folder;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void Save()
        {
            var file = new Dictionary<string, Dictionary<string, object>>
            {
                ["ints"] = Values.Where(p => p.Value is int).ToDictionary(p => p.Key, p => p.Value),
                ["floats"] = Values.Where(p => p.Value is float).ToDictionary(p => p.Key, p => p.Value),
                ["strings"] = Values.Where(p => p.Value is string).ToDictionary(p => p.Key, p => p.Value),
            };
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(file, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
