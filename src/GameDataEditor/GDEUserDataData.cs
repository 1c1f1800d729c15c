/*
 * Holds the player's record: money, the current level number, the current car name, a day flag,
 * nightTimeBrakeAlpha and FreeModeUnockStarNumber. Each setter writes a changed value through
 * GDEDataManager under the record key, an underscore and the field's key name. LoadFromDict reads
 * a dictionary first, and LoadFromSavedData then asks the manager for each key with the current
 * value as the default. CarParkGameRule reads nowlevel and nowcar when a level starts and adds to
 * money on a win or a checkpoint.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// The player's money, level, car and day or night choice.
    /// </summary>
    [Serializable]
    public class GDEUserDataData : IGDEData
    {

        /// <summary>
        /// For a record keyed "user", money is kept under "user_money".
        /// </summary>
        private static string moneyKey = "money";
        [SerializeField]
        private int _money;
        private static string nowlevelKey = "nowlevel";
        [SerializeField]
        private int _nowlevel;
        private static string nowcarKey = "nowcar";
        [SerializeField]
        private string _nowcar;
        private static string isDayTimeKey = "isDayTime";
        [SerializeField]
        private bool _isDayTime;
        private static string nightTimeBrakeAlphaKey = "nightTimeBrakeAlpha";
        [SerializeField]
        private float _nightTimeBrakeAlpha;
        private static string FreeModeUnockStarNumberKey = "FreeModeUnockStarNumber";
        [SerializeField]
        private int _FreeModeUnockStarNumber;

        public GDEUserDataData()
        {
            _key = string.Empty;
        }

        public GDEUserDataData(string key)
        {
            _key = key;
        }

        /// <summary>
        /// An addition such as userData.money += 100 reads and then sets the property, so 500
        /// becomes 600 and 600 is written; adding 0 writes nothing.
        /// </summary>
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
        /// CarParkGameRule loads the level for nowlevel and unlocks "level" + (nowlevel + 1) when
        /// that key exists; for example, nowlevel 4 unlocks level5.
        /// </summary>
        public int nowlevel
        {
            get { return _nowlevel; }
            set
            {
                if (_nowlevel != value)
                {
                    _nowlevel = value;
                    GDEDataManager.SetInt(_key + "_" + nowlevelKey, _nowlevel);
                }
            }
        }


        /// <summary>
        /// CarParkGameRule copies nowcar into the bus's CarName, so the scene shows the saved car.
        /// </summary>
        public string nowcar
        {
            get { return _nowcar; }
            set
            {
                if (_nowcar != value)
                {
                    _nowcar = value;
                    GDEDataManager.SetString(_key + "_" + nowcarKey, _nowcar);
                }
            }
        }


        public bool isDayTime
        {
            get { return _isDayTime; }
            set
            {
                if (_isDayTime != value)
                {
                    _isDayTime = value;
                    GDEDataManager.SetBool(_key + "_" + isDayTimeKey, _isDayTime);
                }
            }
        }


        /// <summary>
        /// Compared with != as a float, so any change at all is written.
        /// </summary>
        public float nightTimeBrakeAlpha
        {
            get { return _nightTimeBrakeAlpha; }
            set
            {
                if (_nightTimeBrakeAlpha != value)
                {
                    _nightTimeBrakeAlpha = value;
                    GDEDataManager.SetFloat(_key + "_" + nightTimeBrakeAlphaKey, _nightTimeBrakeAlpha);
                }
            }
        }


        public int FreeModeUnockStarNumber
        {
            get { return _FreeModeUnockStarNumber; }
            set
            {
                if (_FreeModeUnockStarNumber != value)
                {
                    _FreeModeUnockStarNumber = value;
                    GDEDataManager.SetInt(_key + "_" + FreeModeUnockStarNumberKey, _FreeModeUnockStarNumber);
                }
            }
        }


        /// <summary>
        /// Sets _key before the reads, so every lookup uses this record's key.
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
                dict.TryGetInt(moneyKey, out _money);
                dict.TryGetInt(nowlevelKey, out _nowlevel);
                dict.TryGetString(nowcarKey, out _nowcar);
                dict.TryGetBool(isDayTimeKey, out _isDayTime);
                dict.TryGetFloat(nightTimeBrakeAlphaKey, out _nightTimeBrakeAlpha);
                dict.TryGetInt(FreeModeUnockStarNumberKey, out _FreeModeUnockStarNumber);
                // Runs after the dictionary read, so each dictionary value becomes the default for
                // its saved key.
                LoadFromSavedData(dataKey);
            }
        }


        /// <summary>
        /// Called alone when LoadFromDict gets no dictionary.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
            _nowlevel = GDEDataManager.GetInt(_key + "_" + nowlevelKey, _nowlevel);
            _nowcar = GDEDataManager.GetString(_key + "_" + nowcarKey, _nowcar);
            _isDayTime = GDEDataManager.GetBool(_key + "_" + isDayTimeKey, _isDayTime);
            _nightTimeBrakeAlpha = GDEDataManager.GetFloat(_key + "_" + nightTimeBrakeAlphaKey, _nightTimeBrakeAlpha);
            _FreeModeUnockStarNumber = GDEDataManager.GetInt(_key + "_" + FreeModeUnockStarNumberKey, _FreeModeUnockStarNumber);
        }
    }
}
