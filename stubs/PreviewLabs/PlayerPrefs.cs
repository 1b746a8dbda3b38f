// Small working replacement for the PreviewLabs PlayerPrefs plug-in: saved values live in memory,
// Flush writes them to PlayerPrefs.txt in the working folder, and the first use reads that file back.
using System;
using System.Collections.Generic;
using System.IO;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FileName))
                    foreach (var line in File.ReadAllLines(FileName))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string key = Uri.UnescapeDataString(parts[0]), value = Uri.UnescapeDataString(parts[2]);
                        values[key] = parts[1] == "i" ? (object)int.Parse(value) : value;
                    }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return Values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static string GetString(string key) { return Values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { values = new Dictionary<string, object>(); }

        public static void Flush()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
                lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + (pair.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(pair.Value.ToString()));
            File.WriteAllLines(FileName, lines);
        }
    }
}
