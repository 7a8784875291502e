// Stand-in for the Unity engine: PlayerPrefs, kept in a text file that Save writes and the first
// use reads back.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>The file behind the prefs: by default in the user's application data folder.</summary>
        public static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-standin", "PlayerPrefs.txt");
        private static Dictionary<string, object> values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] part = line.Split('\t', 3);
                        values[part[0]] = part[1] == "i" ? int.Parse(part[2]) : part[2];
                    }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        /// <summary>
        /// Writes only when called, where Unity also writes the prefs on quitting.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "i" : "s") + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }
}
