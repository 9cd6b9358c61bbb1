// Stand-in for Unity's PlayerPrefs: ints and strings by key, which Save writes to a text file,
// one "key<TAB>i or s<TAB>value" line each, and Open reads back on the next run.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;
        static bool changed;

        // The host's and the tests' own entry: keeps the preferences in this file from now on.
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            changed = false;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('\t');
                    values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : parts[2];
                }
            }
        }

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            changed = true;
        }

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            changed = true;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void Save()
        {
            if (!changed || file == null)
                return;
            changed = false;
            File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "i" : "s") + "\t" + v.Value));
        }
    }
}
