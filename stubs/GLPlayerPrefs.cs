// Small working replacement for Gamelogic's GLPlayerPrefs, an outside library no registry serves:
// each (key, name) pair is kept in PlayerPrefs as "key.name"; a bool is stored as 0 or 1.
using UnityEngine;

namespace Gamelogic
{
    public static class GLPlayerPrefs
    {
        static string Key(string key, string name){
            return key + "." + name;
        }

        public static bool HasKey(string key, string name){
            return PlayerPrefs.HasKey(Key(key, name));
        }

        public static bool GetBool(string key, string name){
            return PlayerPrefs.GetInt(Key(key, name), 0) == 1;
        }

        public static void SetBool(string key, string name, bool value){
            PlayerPrefs.SetInt(Key(key, name), value ? 1 : 0);
        }

        public static int GetInt(string key, string name, int defaultValue = 0){
            return PlayerPrefs.GetInt(Key(key, name), defaultValue);
        }

        public static void SetInt(string key, string name, int value){
            PlayerPrefs.SetInt(Key(key, name), value);
        }

        public static float GetFloat(string key, string name){
            return PlayerPrefs.GetFloat(Key(key, name), 0f);
        }

        public static void SetFloat(string key, string name, float value){
            PlayerPrefs.SetFloat(Key(key, name), value);
        }
    }
}
