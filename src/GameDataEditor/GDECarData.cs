/*
 * Holds one car's fields, each paired with a static key name. A setter stores a new value and,
 * only when it differs, writes it through GDEDataManager under the record key, an underscore and
 * that key name. LoadFromDict fills the fields from a data dictionary and then calls
 * LoadFromSavedData, which asks GDEDataManager for each key and passes the current value as the
 * default. With a null dictionary only the saved-data read happens. The two item lists are plain
 * fields: they are loaded, but no setter writes them back.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// One car: price, lock, upgrade level, stats, and its paints and wheels (items saved by key).
    /// </summary>
    [Serializable]
    public class GDECarData : IGDEData
    {

        /// <summary>
        /// Each static string names a field inside the saved key; for a record keyed "car1",
        /// _toshow is written as "car1_toshow".
        /// </summary>
        private static string toshowKey = "toshow";
        [SerializeField]
        private string _toshow;
        private static string realmoneyKey = "realmoney";
        [SerializeField]
        private string _realmoney;
        private static string payKeyKey = "payKey";
        [SerializeField]
        private string _payKey;
        private static string isunlcokKey = "isunlcok";
        [SerializeField]
        private bool _isunlcok;
        private static string currentLevelKey = "currentLevel";
        [SerializeField]
        private int _currentLevel;
        private static string moneyKey = "money";
        [SerializeField]
        private int _money;
        private static string upgradeMoneyKey = "upgradeMoney";
        [SerializeField]
        private int _upgradeMoney;
        private static string maxSpeedKey = "maxSpeed";
        [SerializeField]
        private float _maxSpeed;
        private static string speedAddKey = "speedAdd";
        [SerializeField]
        private float _speedAdd;
        private static string maxHandingKey = "maxHanding";
        [SerializeField]
        private float _maxHanding;
        private static string handingAddKey = "handingAdd";
        [SerializeField]
        private float _handingAdd;
        /// <summary>
        /// The four item fields hold whole GDEItemData objects, read and written with the Custom
        /// calls rather than a typed Get or Set.
        /// </summary>
        private static string nowpaintKey = "nowpaint";
        [SerializeField]
        private GDEItemData _nowpaint;
        private static string nowwheelKey = "nowwheel";
        [SerializeField]
        private GDEItemData _nowwheel;
        private static string temppaintKey = "temppaint";
        [SerializeField]
        private GDEItemData _temppaint;
        private static string tempwheelKey = "tempwheel";
        [SerializeField]
        private GDEItemData _tempwheel;
        /// <summary>
        /// The lists have no key-writing setter, so adding to or replacing them sends nothing to
        /// GDEDataManager.
        /// </summary>
        private static string paint_listKey = "paint_list";
        public List<GDEItemData> paint_list;
        private static string wheel_listKey = "wheel_list";
        public List<GDEItemData> wheel_list;

        /// <summary>
        /// _key starts empty here and is replaced when LoadFromDict or LoadFromSavedData runs.
        /// </summary>
        public GDECarData()
        {
            _key = string.Empty;
        }

        /// <summary>
        /// With a key given, the setters can write at once; nothing is read until a Load method
        /// runs.
        /// </summary>
        public GDECarData(string key)
        {
            _key = key;
        }

        /// <summary>
        /// Every property here follows one pattern: the getter returns the field, and the setter
        /// writes only on a change, so assigning the same value twice writes once.
        /// </summary>
        public string toshow
        {
            get { return _toshow; }
            set
            {
                if (_toshow != value)
                {
                    _toshow = value;
                    GDEDataManager.SetString(_key + "_" + toshowKey, _toshow);
                }
            }
        }


        public string realmoney
        {
            get { return _realmoney; }
            set
            {
                if (_realmoney != value)
                {
                    _realmoney = value;
                    GDEDataManager.SetString(_key + "_" + realmoneyKey, _realmoney);
                }
            }
        }


        public string payKey
        {
            get { return _payKey; }
            set
            {
                if (_payKey != value)
                {
                    _payKey = value;
                    GDEDataManager.SetString(_key + "_" + payKeyKey, _payKey);
                }
            }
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


        /// <summary>
        /// Setting currentLevel from 2 to 3 writes 3 under key_currentLevel; setting 3 again writes
        /// nothing.
        /// </summary>
        public int currentLevel
        {
            get { return _currentLevel; }
            set
            {
                if (_currentLevel != value)
                {
                    _currentLevel = value;
                    GDEDataManager.SetInt(_key + "_" + currentLevelKey, _currentLevel);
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


        public int upgradeMoney
        {
            get { return _upgradeMoney; }
            set
            {
                if (_upgradeMoney != value)
                {
                    _upgradeMoney = value;
                    GDEDataManager.SetInt(_key + "_" + upgradeMoneyKey, _upgradeMoney);
                }
            }
        }


        /// <summary>
        /// Float setters compare with !=, so even a tiny change such as 1.0 to 1.0001 is written.
        /// </summary>
        public float maxSpeed
        {
            get { return _maxSpeed; }
            set
            {
                if (_maxSpeed != value)
                {
                    _maxSpeed = value;
                    GDEDataManager.SetFloat(_key + "_" + maxSpeedKey, _maxSpeed);
                }
            }
        }


        public float speedAdd
        {
            get { return _speedAdd; }
            set
            {
                if (_speedAdd != value)
                {
                    _speedAdd = value;
                    GDEDataManager.SetFloat(_key + "_" + speedAddKey, _speedAdd);
                }
            }
        }


        public float maxHanding
        {
            get { return _maxHanding; }
            set
            {
                if (_maxHanding != value)
                {
                    _maxHanding = value;
                    GDEDataManager.SetFloat(_key + "_" + maxHandingKey, _maxHanding);
                }
            }
        }


        public float handingAdd
        {
            get { return _handingAdd; }
            set
            {
                if (_handingAdd != value)
                {
                    _handingAdd = value;
                    GDEDataManager.SetFloat(_key + "_" + handingAddKey, _handingAdd);
                }
            }
        }


        /// <summary>
        /// Custom setters compare with != and hand the whole item to SetCustom under key_nowpaint.
        /// </summary>
        public GDEItemData nowpaint
        {
            get { return _nowpaint; }
            set
            {
                if (_nowpaint != value)
                {
                    _nowpaint = value;
                    GDEDataManager.SetCustom(_key + "_" + nowpaintKey, _nowpaint);
                }
            }
        }


        public GDEItemData nowwheel
        {
            get { return _nowwheel; }
            set
            {
                if (_nowwheel != value)
                {
                    _nowwheel = value;
                    GDEDataManager.SetCustom(_key + "_" + nowwheelKey, _nowwheel);
                }
            }
        }


        public GDEItemData temppaint
        {
            get { return _temppaint; }
            set
            {
                if (_temppaint != value)
                {
                    _temppaint = value;
                    GDEDataManager.SetCustom(_key + "_" + temppaintKey, _temppaint);
                }
            }
        }


        public GDEItemData tempwheel
        {
            get { return _tempwheel; }
            set
            {
                if (_tempwheel != value)
                {
                    _tempwheel = value;
                    GDEDataManager.SetCustom(_key + "_" + tempwheelKey, _tempwheel);
                }
            }
        }


        /// <summary>
        /// Sets _key first, so LoadFromSavedData and any later setter use this record's key.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            // Without a dictionary, only the saved-data read runs.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else
            {
                // The fields read here are the ones LoadFromSavedData then asks about, in the same
                // order, so each dictionary value becomes the default for its saved key.
                dict.TryGetString(toshowKey, out _toshow);
                dict.TryGetString(realmoneyKey, out _realmoney);
                dict.TryGetString(payKeyKey, out _payKey);
                dict.TryGetBool(isunlcokKey, out _isunlcok);
                dict.TryGetInt(currentLevelKey, out _currentLevel);
                dict.TryGetInt(moneyKey, out _money);
                dict.TryGetInt(upgradeMoneyKey, out _upgradeMoney);
                dict.TryGetFloat(maxSpeedKey, out _maxSpeed);
                dict.TryGetFloat(speedAddKey, out _speedAdd);
                dict.TryGetFloat(maxHandingKey, out _maxHanding);
                dict.TryGetFloat(handingAddKey, out _handingAdd);
                dict.TryGetCustom(nowpaintKey, out _nowpaint);
                dict.TryGetCustom(nowwheelKey, out _nowwheel);
                dict.TryGetCustom(temppaintKey, out _temppaint);
                dict.TryGetCustom(tempwheelKey, out _tempwheel);
                dict.TryGetCustomList(paint_listKey, out paint_list);
                dict.TryGetCustomList(wheel_listKey, out wheel_list);
                // Runs after the dictionary read, handing each dictionary value to GDEDataManager
                // as the default for its saved key.
                LoadFromSavedData(dataKey);
            }
        }


        /// <summary>
        /// Can also be called alone to refresh a record from saved data; each Get receives the
        /// current field as its default.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _toshow = GDEDataManager.GetString(_key + "_" + toshowKey, _toshow);
            _realmoney = GDEDataManager.GetString(_key + "_" + realmoneyKey, _realmoney);
            _payKey = GDEDataManager.GetString(_key + "_" + payKeyKey, _payKey);
            _isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
            _currentLevel = GDEDataManager.GetInt(_key + "_" + currentLevelKey, _currentLevel);
            _money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
            _upgradeMoney = GDEDataManager.GetInt(_key + "_" + upgradeMoneyKey, _upgradeMoney);
            _maxSpeed = GDEDataManager.GetFloat(_key + "_" + maxSpeedKey, _maxSpeed);
            _speedAdd = GDEDataManager.GetFloat(_key + "_" + speedAddKey, _speedAdd);
            _maxHanding = GDEDataManager.GetFloat(_key + "_" + maxHandingKey, _maxHanding);
            _handingAdd = GDEDataManager.GetFloat(_key + "_" + handingAddKey, _handingAdd);
            _nowpaint = GDEDataManager.GetCustom(_key + "_" + nowpaintKey, _nowpaint);
            _nowwheel = GDEDataManager.GetCustom(_key + "_" + nowwheelKey, _nowwheel);
            _temppaint = GDEDataManager.GetCustom(_key + "_" + temppaintKey, _temppaint);
            _tempwheel = GDEDataManager.GetCustom(_key + "_" + tempwheelKey, _tempwheel);
            // The lists are read by key like the single values, even though no setter writes them.
            paint_list = GDEDataManager.GetCustomList(_key + "_" + paint_listKey, paint_list);
            wheel_list = GDEDataManager.GetCustomList(_key + "_" + wheel_listKey, wheel_list);
        }
    }
}
