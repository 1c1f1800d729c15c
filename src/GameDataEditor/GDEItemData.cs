/*
 * Holds one paint or wheel record: an unlock flag, a money value, a paint color, and icon and
 * resouce strings. As in the car record, each setter writes a changed value through GDEDataManager
 * under the record key, an underscore and the field's key name. LoadFromDict reads a dictionary
 * before LoadFromSavedData asks the manager for each key, passing the current value as the
 * default.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One paint or wheel of a car.
    /// </summary>
    [Serializable]
    public class GDEItemData : IGDEData
    {

        /// <summary>
        /// The key strings match the field names, so an item keyed "paint1" keeps its flag under
        /// "paint1_isunlcok".
        /// </summary>
        private static string isunlcokKey = "isunlcok";
        [SerializeField]
        private bool _isunlcok;
        private static string moneyKey = "money";
        [SerializeField]
        private int _money;
        private static string paintcolorKey = "paintcolor";
        [SerializeField]
        private Color _paintcolor;
        private static string iconKey = "icon";
        [SerializeField]
        private string _icon;
        private static string resouceKey = "resouce";
        [SerializeField]
        private string _resouce;

        public GDEItemData()
        {
            _key = string.Empty;
        }

        public GDEItemData(string key)
        {
            _key = key;
        }

        public bool isunlcok
        {
            get { return _isunlcok; }
            set
            {
                if (_isunlcok != value)
                {
                    _isunlcok = value;
                    GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }


        public int money
        {
            get { return _money; }
            set
            {
                if (_money != value)
                {
                    _money = value;
                    GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
                }
            }
        }


        /// <summary>
        /// Color is a struct compared here with Equals, which checks the four components exactly,
        /// so a change in any channel is written with SetColor.
        /// </summary>
        public Color paintcolor
        {
            get { return _paintcolor; }
            set
            {
                if (!_paintcolor.Equals(value))
                {
                    _paintcolor = value;
                    GDEDataManager.SetColor(_key + "_" + paintcolorKey, _paintcolor);
                }
            }
        }


        public string icon
        {
            get { return _icon; }
            set
            {
                if (_icon != value)
                {
                    _icon = value;
                    GDEDataManager.SetString(_key + "_" + iconKey, _icon);
                }
            }
        }


        public string resouce
        {
            get { return _resouce; }
            set
            {
                if (_resouce != value)
                {
                    _resouce = value;
                    GDEDataManager.SetString(_key + "_" + resouceKey, _resouce);
                }
            }
        }


        /// <summary>
        /// Sets _key before any read, so the saved-data lookups use this item's key.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else
            {
                dict.TryGetBool(isunlcokKey, out _isunlcok);
                dict.TryGetInt(moneyKey, out _money);
                dict.TryGetColor(paintcolorKey, out _paintcolor);
                dict.TryGetString(iconKey, out _icon);
                dict.TryGetString(resouceKey, out _resouce);
                // Runs after the dictionary read, passing each dictionary value as the default for
                // its saved key.
                LoadFromSavedData(dataKey);
            }
        }


        /// <summary>
        /// Also runs alone when LoadFromDict gets a null dictionary.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
            _money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
            _paintcolor = GDEDataManager.GetColor(_key + "_" + paintcolorKey, _paintcolor);
            _icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
            _resouce = GDEDataManager.GetString(_key + "_" + resouceKey, _resouce);
        }
    }
}
