// Stand-in for Unity's PlayerPrefs: the values live in a plain text file, one "key=value" a line,
// written on each Set; the file is named by PLAYERPREFS_FILE, else playerprefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string FilePath{
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, string> Load(){
            Dictionary<string, string> _values = new Dictionary<string, string>();
            if (File.Exists(FilePath)){
                foreach (string _line in File.ReadAllLines(FilePath)){
                    int _split = _line.IndexOf('=');
                    _values[_line.Substring(0, _split)] = _line.Substring(_split + 1);
                }
            }
            return _values;
        }

        /// <summary>
        /// Rewrites the whole file on each change, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        static void Set(string key, string value){
            Dictionary<string, string> _values = Load();
            _values[key] = value;
            File.WriteAllLines(FilePath, _values.Select(v => v.Key + "=" + v.Value));
        }

        public static bool HasKey(string key){
            return Load().ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue){
            return Load().TryGetValue(key, out string _value) ? int.Parse(_value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value){
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue){
            return Load().TryGetValue(key, out string _value) ? float.Parse(_value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value){
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
