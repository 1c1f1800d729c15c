// Replacement for the GameDataEditor runtime: items read from Resources/<file>.json, changes saved in PlayerPrefs under "<item>_<field>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;
        public string Key { get { return _key; } }
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        public abstract void LoadFromSavedData(string dataKey);
    }

    public static class GDEDataManager
    {
        // Item key -> its fields, in file order; values are bool, int, float, string, List<object> or Dictionary<string, object>.
        public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

        public static void Init(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(Resources.Load<TextAsset>(file).text))
                DataDictionary = (Dictionary<string, object>)Parse(doc.RootElement);
        }

        static object Parse(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Parse(p.Value);
                    return d;
                case JsonValueKind.Array: return e.EnumerateArray().Select(Parse).ToList();
                case JsonValueKind.Number:
                    int i;
                    return e.TryGetInt32(out i) ? i : (object)e.GetSingle();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = new List<string>();
            foreach (KeyValuePair<string, object> item in DataDictionary)
            {
                string s;
                if (((Dictionary<string, object>)item.Value).TryGetString("_gdeSchema", out s) && s == schema) keys.Add(item.Key);
            }
            return keys.Count > 0;
        }

        public static bool Get(string key, out Dictionary<string, object> dict)
        {
            object o;
            DataDictionary.TryGetValue(key, out o);
            dict = o as Dictionary<string, object>;
            return dict != null;
        }

        public static void ResetToDefault(string item, string field)
        {
            PlayerPrefs.DeleteKey(item + "_" + field);
        }

        public static bool GetBool(string key, bool defVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) == 1 : defVal; }
        public static void SetBool(string key, bool val) { PlayerPrefs.SetInt(key, val ? 1 : 0); }
        public static int GetInt(string key, int defVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defVal; }
        public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
        public static float GetFloat(string key, float defVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defVal; }
        public static void SetFloat(string key, float val) { PlayerPrefs.SetFloat(key, val); }
        public static string GetString(string key, string defVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defVal; }
        public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); }

        // Colour saved as "r,g,b,a".
        public static Color GetColor(string key, Color defVal)
        {
            if (!PlayerPrefs.HasKey(key)) return defVal;
            float[] c = Split(PlayerPrefs.GetString(key)).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Color(c[0], c[1], c[2], c[3]);
        }

        public static void SetColor(string key, Color val)
        {
            PlayerPrefs.SetString(key, string.Join(",", new[] { val.r, val.g, val.b, val.a }.Select(f => f.ToString(CultureInfo.InvariantCulture))));
        }

        // Int list saved comma-joined.
        public static List<int> GetIntList(string key, List<int> defVal)
        {
            return PlayerPrefs.HasKey(key) ? Split(PlayerPrefs.GetString(key)).Select(int.Parse).ToList() : defVal;
        }

        public static void SetIntList(string key, List<int> val)
        {
            PlayerPrefs.SetString(key, string.Join(",", val));
        }

        // A custom item is saved as its key, loaded back from DataDictionary (with its own saved values).
        public static T GetCustom<T>(string key, T defVal) where T : IGDEData, new()
        {
            return PlayerPrefs.HasKey(key) ? DictionaryExtensions.LoadItem<T>(PlayerPrefs.GetString(key), null) ?? defVal : defVal;
        }

        public static void SetCustom<T>(string key, T val) where T : IGDEData
        {
            PlayerPrefs.SetString(key, val.Key);
        }

        // A custom list is saved as its keys comma-joined.
        public static List<T> GetCustomList<T>(string key, List<T> defVal) where T : IGDEData, new()
        {
            return PlayerPrefs.HasKey(key) ? Split(PlayerPrefs.GetString(key)).Select(k => DictionaryExtensions.LoadItem<T>(k, null)).ToList() : defVal;
        }

        static string[] Split(string s)
        {
            return s.Split(',', StringSplitOptions.RemoveEmptyEntries);
        }
    }

    public static class DictionaryExtensions
    {
        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            object o;
            bool ok = dict.TryGetValue(key, out o) && o is bool;
            value = ok && (bool)o;
            return ok;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            object o;
            bool ok = dict.TryGetValue(key, out o) && (o is int || o is float);
            value = ok ? Convert.ToInt32(o) : 0;
            return ok;
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            object o;
            bool ok = dict.TryGetValue(key, out o) && (o is int || o is float);
            value = ok ? Convert.ToSingle(o) : 0f;
            return ok;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            object o;
            dict.TryGetValue(key, out o);
            value = o as string;
            return value != null;
        }

        // Colour as {"r":..,"g":..,"b":..,"a":..}.
        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
        {
            object o;
            dict.TryGetValue(key, out o);
            Dictionary<string, object> c = o as Dictionary<string, object>;
            float r = 0f, g = 0f, b = 0f, a = 1f;
            if (c != null)
            {
                c.TryGetFloat("r", out r);
                c.TryGetFloat("g", out g);
                c.TryGetFloat("b", out b);
                if (!c.TryGetFloat("a", out a)) a = 1f;
            }
            value = new Color(r, g, b, a);
            return c != null;
        }

        public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> value)
        {
            object o;
            dict.TryGetValue(key, out o);
            List<object> l = o as List<object>;
            value = l == null ? null : l.Select(Convert.ToInt32).ToList();
            return l != null;
        }

        // The value is the item's own field dictionary, or a string naming another item.
        public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out T value) where T : IGDEData, new()
        {
            TValue o;
            value = dict.TryGetValue(key, out o) ? LoadItem<T>(key.ToString(), o) : null;
            return value != null;
        }

        // The value is a list of item keys.
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
        {
            object o;
            dict.TryGetValue(key, out o);
            List<object> l = o as List<object>;
            value = l == null ? null : l.Select(k => LoadItem<T>(null, k)).ToList();
            return l != null;
        }

        // An item from its field dictionary (under key) or from the item named by a string; null when neither.
        internal static T LoadItem<T>(string key, object fieldsOrName) where T : IGDEData, new()
        {
            string name = fieldsOrName as string;
            if (name != null) key = name;
            Dictionary<string, object> fields = fieldsOrName as Dictionary<string, object>;
            if (fields == null && key != null) GDEDataManager.Get(key, out fields);
            if (fields == null) return null;
            T item = new T();
            item.LoadFromDict(key, fields);
            return item;
        }
    }
}
