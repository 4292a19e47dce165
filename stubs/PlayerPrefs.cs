// Engine stand-in: the saved preferences (PlayerPrefs); written from the callers in src/, not from any engine source.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Ints, floats and strings by key, kept in prefs.txt in the data folder (Application.dataPath), one "key TAB type TAB value" line each. Set changes memory; Save writes the file.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.dataPath, "prefs.txt"); }
        }

        /// <summary>
        /// The values, read from the file on first use.
        /// </summary>
        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t', 3);
                            if (parts.Length < 3)
                            {
                                continue;
                            }
                            if (parts[1] == "int")
                            {
                                values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                            }
                            else if (parts[1] == "float")
                            {
                                values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                values[parts[0]] = parts[2];
                            }
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>
        /// Drops the values in memory, so the next use reads the file again (a restart).
        /// </summary>
        public static void Reload()
        {
            values = null;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// The value saved under the key when it has this type, else the default.
        /// </summary>
        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, lines);
        }
    }
}
