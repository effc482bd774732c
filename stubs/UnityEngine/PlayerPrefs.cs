// Stand-in for the Unity engine: UnityEngine.PlayerPrefs, kept in a plain text file (key=value lines),
// in the working folder unless PLAYERPREFS_FILE names another path. As Unity writes them when the
// application quits, every change is written at once.
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public static class PlayerPrefs
    {
        private static string sPath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        private static Dictionary<string, string> sValues = File.Exists(sPath)
            ? File.ReadAllLines(sPath).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return sValues.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return HasKey(key) ? int.Parse(sValues[key]) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return HasKey(key) ? sValues[key] : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            sValues[key] = value;
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(sPath, sValues.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
