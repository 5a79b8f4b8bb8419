// Part of the stand-in for the Unity engine: PlayerPrefs, kept in
// <persistentDataPath>/PlayerPrefs.txt (one "type<TAB>key<TAB>value" line per key, with
// backslash escapes), read on first use and written by Save().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, object> s_Values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null) Load();
                return s_Values;
            }
        }

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static void SetString(string key, string value) { Values[key] = value ?? ""; }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        /// <summary>
        /// Only this call writes the file. Unity also saves on quit, so values set here without a
        /// Save are lost when the process ends.
        /// </summary>
        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type, text;
                if (pair.Value is int)
                {
                    type = "i";
                    text = ((int)pair.Value).ToString(CultureInfo.InvariantCulture);
                }
                else if (pair.Value is float)
                {
                    type = "f";
                    text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
                }
                else
                {
                    type = "s";
                    text = (string)pair.Value;
                }
                sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            string path = FilePath;
            string temp = path + ".tmp";
            File.WriteAllText(temp, sb.ToString(), new UTF8Encoding(false));
            File.Move(temp, path, true);
        }

        static void Load()
        {
            s_Values = new Dictionary<string, object>();
            string path = FilePath;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllText(path, Encoding.UTF8).Split('\n'))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]);
                string text = Unescape(parts[2]);
                switch (parts[0])
                {
                    case "i": s_Values[key] = int.Parse(text, CultureInfo.InvariantCulture); break;
                    case "f": s_Values[key] = float.Parse(text, CultureInfo.InvariantCulture); break;
                    case "s": s_Values[key] = text; break;
                }
            }
        }

        // Forgets the values in memory; the next use reads the file again.
        internal static void DropCache()
        {
            s_Values = null;
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
