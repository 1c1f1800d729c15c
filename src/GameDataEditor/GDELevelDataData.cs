/*
 * Holds one level-data record whose values come from two layers: a dictionary of defaults read
 * through GDEDataManager.Get, and per-field saved values that GDEDataManager reads and writes
 * under the record key joined to a field key by an underscore. LoadFromDict fills the fields from
 * the dictionary and then always calls LoadFromSavedData, whose reads receive those dictionary
 * values, so saved values are applied last. Scalar property setters write through to saved data
 * only when the value changes. The four public lists are saved only when the matching Set_ method
 * is called. Each Reset_ method asks GDEDataManager to restore one field and then rereads it from
 * the dictionary.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// [Serializable] together with [SerializeField] on the private backing fields lets Unity
    /// serialize the scalar values. The public lists are serialized without the attribute, and the
    /// static key strings are not serialized at all.
    /// </summary>
    [Serializable]
    public class GDELevelDataData : IGDEData
    {

        /// <summary>
        /// Each static ...Key string is both the field's name in the dictionary and the suffix of
        /// its saved-data key. Changing one breaks the match with data already stored under the old
        /// text.
        /// </summary>
        private static string isunlcokKey = "isunlcok";
        [SerializeField]
        private bool _isunlcok;
        private static string nowStarsKey = "nowStars";
        [SerializeField]
        private int _nowStars;
        private static string moneyKey = "money";
        [SerializeField]
        private int _money;
        private static string g3stFeeKey = "g3stFee";
        [SerializeField]
        private int _g3stFee;
        private static string g2stFeeKey = "g2stFee";
        [SerializeField]
        private int _g2stFee;
        private static string g1stFeeKey = "g1stFee";
        [SerializeField]
        private int _g1stFee;
        private static string MaxFeeRecordKey = "MaxFeeRecord";
        [SerializeField]
        private int _MaxFeeRecord;
        private static string exItemMoneyKey = "exItemMoney";
        [SerializeField]
        private int _exItemMoney;
        private static string TimeLeftRewardRatioKey = "TimeLeftRewardRatio";
        [SerializeField]
        private float _TimeLeftRewardRatio;
        private static string maxComplaintValueKey = "maxComplaintValue";
        [SerializeField]
        private float _maxComplaintValue;
        private static string timeOutComplaintSpeedKey = "timeOutComplaintSpeed";
        [SerializeField]
        private float _timeOutComplaintSpeed;
        private static string missionTimeListKey = "missionTimeList";
        /// <summary>
        /// The four lists are plain public fields with no setter logic. Adding, removing or
        /// replacing items changes nothing in saved data until Set_missionTimeList, or the matching
        /// Set_ method for that list, is called.
        /// </summary>
        public List<int> missionTimeList;
        private static string missionBaseFeeListKey = "missionBaseFeeList";
        public List<int> missionBaseFeeList;
        private static string missionTypeKey = "missionType";
        public List<int> missionType;
        private static string complaintLevelValuesKey = "complaintLevelValues";
        public List<int> complaintLevelValues;

        /// <summary>
        /// The parameterless constructor leaves _key empty, so a setter called before any load
        /// writes under keys like "_money" that belong to no record.
        /// </summary>
        public GDELevelDataData()
        {
            _key = string.Empty;
        }

        public GDELevelDataData(string key)
        {
            _key = key;
        }

        public bool isunlcok
        {
            get { return _isunlcok; }
            set
            {
                // Writing only on change means reassigning the current value costs no save call;
                // every scalar setter uses the same guard.
                if (_isunlcok != value)
                {
                    _isunlcok = value;
                    // For example, with _key "level3", setting isunlcok to true stores true under
                    // "level3_isunlcok".
                    GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
                }
            }
        }


        public int nowStars
        {
            get { return _nowStars; }
            set
            {
                if (_nowStars != value)
                {
                    _nowStars = value;
                    GDEDataManager.SetInt(_key + "_" + nowStarsKey, _nowStars);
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


        public int g3stFee
        {
            get { return _g3stFee; }
            set
            {
                if (_g3stFee != value)
                {
                    _g3stFee = value;
                    GDEDataManager.SetInt(_key + "_" + g3stFeeKey, _g3stFee);
                }
            }
        }


        public int g2stFee
        {
            get { return _g2stFee; }
            set
            {
                if (_g2stFee != value)
                {
                    _g2stFee = value;
                    GDEDataManager.SetInt(_key + "_" + g2stFeeKey, _g2stFee);
                }
            }
        }


        public int g1stFee
        {
            get { return _g1stFee; }
            set
            {
                if (_g1stFee != value)
                {
                    _g1stFee = value;
                    GDEDataManager.SetInt(_key + "_" + g1stFeeKey, _g1stFee);
                }
            }
        }


        public int MaxFeeRecord
        {
            get { return _MaxFeeRecord; }
            set
            {
                if (_MaxFeeRecord != value)
                {
                    _MaxFeeRecord = value;
                    GDEDataManager.SetInt(_key + "_" + MaxFeeRecordKey, _MaxFeeRecord);
                }
            }
        }


        public int exItemMoney
        {
            get { return _exItemMoney; }
            set
            {
                if (_exItemMoney != value)
                {
                    _exItemMoney = value;
                    GDEDataManager.SetInt(_key + "_" + exItemMoneyKey, _exItemMoney);
                }
            }
        }


        public float TimeLeftRewardRatio
        {
            get { return _TimeLeftRewardRatio; }
            set
            {
                // Float fields are compared with !=, so a value that differs only by rounding
                // still triggers a save. Assigning NaN writes every time because NaN never equals
                // itself.
                if (_TimeLeftRewardRatio != value)
                {
                    _TimeLeftRewardRatio = value;
                    GDEDataManager.SetFloat(_key + "_" + TimeLeftRewardRatioKey, _TimeLeftRewardRatio);
                }
            }
        }


        public float maxComplaintValue
        {
            get { return _maxComplaintValue; }
            set
            {
                if (_maxComplaintValue != value)
                {
                    _maxComplaintValue = value;
                    GDEDataManager.SetFloat(_key + "_" + maxComplaintValueKey, _maxComplaintValue);
                }
            }
        }


        public float timeOutComplaintSpeed
        {
            get { return _timeOutComplaintSpeed; }
            set
            {
                if (_timeOutComplaintSpeed != value)
                {
                    _timeOutComplaintSpeed = value;
                    GDEDataManager.SetFloat(_key + "_" + timeOutComplaintSpeedKey, _timeOutComplaintSpeed);
                }
            }
        }


        public void Set_missionTimeList()
        {
            // Saves the list as it is at this moment, including any items changed in place since
            // the last call.
            GDEDataManager.SetIntList(_key + "_" + missionTimeListKey, missionTimeList);
        }


        public void Set_missionBaseFeeList()
        {
            GDEDataManager.SetIntList(_key + "_" + missionBaseFeeListKey, missionBaseFeeList);
        }


        public void Set_missionType()
        {
            GDEDataManager.SetIntList(_key + "_" + missionTypeKey, missionType);
        }


        public void Set_complaintLevelValues()
        {
            GDEDataManager.SetIntList(_key + "_" + complaintLevelValuesKey, complaintLevelValues);
        }


        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // _key is set before anything else, so the composed keys used by LoadFromSavedData and
            // by later setters belong to dataKey.
            _key = dataKey;
            // A null dictionary skips the defaults layer. The fields keep what they already held
            // (zero, false or null on a fresh object), and only saved data can change them.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else
            {
                dict.TryGetBool(isunlcokKey, out _isunlcok);
                dict.TryGetInt(nowStarsKey, out _nowStars);
                dict.TryGetInt(moneyKey, out _money);
                dict.TryGetInt(g3stFeeKey, out _g3stFee);
                dict.TryGetInt(g2stFeeKey, out _g2stFee);
                dict.TryGetInt(g1stFeeKey, out _g1stFee);
                dict.TryGetInt(MaxFeeRecordKey, out _MaxFeeRecord);
                dict.TryGetInt(exItemMoneyKey, out _exItemMoney);
                dict.TryGetFloat(TimeLeftRewardRatioKey, out _TimeLeftRewardRatio);
                dict.TryGetFloat(maxComplaintValueKey, out _maxComplaintValue);
                dict.TryGetFloat(timeOutComplaintSpeedKey, out _timeOutComplaintSpeed);
                dict.TryGetIntList(missionTimeListKey, out missionTimeList);
                dict.TryGetIntList(missionBaseFeeListKey, out missionBaseFeeList);
                dict.TryGetIntList(missionTypeKey, out missionType);
                dict.TryGetIntList(complaintLevelValuesKey, out complaintLevelValues);
                // This call runs after the dictionary reads so that saved values override the
                // defaults just loaded, not the other way round.
                LoadFromSavedData(dataKey);
            }
        }


        public override void LoadFromSavedData (string dataKey)
        {
            _key = dataKey;
            // Each read is passed the field's current value along with the key. When this method
            // is called from LoadFromDict, the dictionary values are what these reads receive;
            // when it is called alone, they receive whatever the object already held.
            _isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
            _nowStars = GDEDataManager.GetInt(_key + "_" + nowStarsKey, _nowStars);
            _money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
            _g3stFee = GDEDataManager.GetInt(_key + "_" + g3stFeeKey, _g3stFee);
            _g2stFee = GDEDataManager.GetInt(_key + "_" + g2stFeeKey, _g2stFee);
            _g1stFee = GDEDataManager.GetInt(_key + "_" + g1stFeeKey, _g1stFee);
            _MaxFeeRecord = GDEDataManager.GetInt(_key + "_" + MaxFeeRecordKey, _MaxFeeRecord);
            _exItemMoney = GDEDataManager.GetInt(_key + "_" + exItemMoneyKey, _exItemMoney);
            _TimeLeftRewardRatio = GDEDataManager.GetFloat(_key + "_" + TimeLeftRewardRatioKey, _TimeLeftRewardRatio);
            _maxComplaintValue = GDEDataManager.GetFloat(_key + "_" + maxComplaintValueKey, _maxComplaintValue);
            _timeOutComplaintSpeed = GDEDataManager.GetFloat(_key + "_" + timeOutComplaintSpeedKey, _timeOutComplaintSpeed);
            missionTimeList = GDEDataManager.GetIntList(_key + "_" + missionTimeListKey, missionTimeList);
            missionBaseFeeList = GDEDataManager.GetIntList(_key + "_" + missionBaseFeeListKey, missionBaseFeeList);
            missionType = GDEDataManager.GetIntList(_key + "_" + missionTypeKey, missionType);
            complaintLevelValues = GDEDataManager.GetIntList(_key + "_" + complaintLevelValuesKey, complaintLevelValues);
        }


        public void Reset_isunlcok()
        {            
            // Restores the stored value first, then reads the field back from the defaults
            // dictionary only. Unlike LoadFromDict, this does not consult saved data again.
            GDEDataManager.ResetToDefault(_key, isunlcokKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(isunlcokKey, out _isunlcok);
        }


        public void Reset_nowStars()
        {            
            GDEDataManager.ResetToDefault(_key, nowStarsKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(nowStarsKey, out _nowStars);
        }


        public void Reset_money()
        {            
            GDEDataManager.ResetToDefault(_key, moneyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(moneyKey, out _money);
        }


        public void Reset_g3stFee()
        {            
            GDEDataManager.ResetToDefault(_key, g3stFeeKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(g3stFeeKey, out _g3stFee);
        }


        public void Reset_g2stFee()
        {            
            GDEDataManager.ResetToDefault(_key, g2stFeeKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(g2stFeeKey, out _g2stFee);
        }


        public void Reset_g1stFee()
        {            
            GDEDataManager.ResetToDefault(_key, g1stFeeKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(g1stFeeKey, out _g1stFee);
        }


        public void Reset_MaxFeeRecord()
        {            
            GDEDataManager.ResetToDefault(_key, MaxFeeRecordKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(MaxFeeRecordKey, out _MaxFeeRecord);
        }


        public void Reset_exItemMoney()
        {            
            GDEDataManager.ResetToDefault(_key, exItemMoneyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(exItemMoneyKey, out _exItemMoney);
        }


        public void Reset_TimeLeftRewardRatio()
        {            
            GDEDataManager.ResetToDefault(_key, TimeLeftRewardRatioKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(TimeLeftRewardRatioKey, out _TimeLeftRewardRatio);
        }


        public void Reset_maxComplaintValue()
        {            
            GDEDataManager.ResetToDefault(_key, maxComplaintValueKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(maxComplaintValueKey, out _maxComplaintValue);
        }


        public void Reset_timeOutComplaintSpeed()
        {            
            GDEDataManager.ResetToDefault(_key, timeOutComplaintSpeedKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetFloat(timeOutComplaintSpeedKey, out _timeOutComplaintSpeed);
        }


        public void Reset_missionTimeList()
        {            
            GDEDataManager.ResetToDefault(_key, missionTimeListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntList(missionTimeListKey, out missionTimeList);
        }


        public void Reset_missionBaseFeeList()
        {            
            GDEDataManager.ResetToDefault(_key, missionBaseFeeListKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntList(missionBaseFeeListKey, out missionBaseFeeList);
        }


        public void Reset_missionType()
        {            
            GDEDataManager.ResetToDefault(_key, missionTypeKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntList(missionTypeKey, out missionType);
        }


        public void Reset_complaintLevelValues()
        {            
            GDEDataManager.ResetToDefault(_key, complaintLevelValuesKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntList(complaintLevelValuesKey, out complaintLevelValues);
        }


        /// <summary>
        /// Resets all 15 fields in an order different from their declaration. This is harmless
        /// because each ResetToDefault call names only its own field.
        /// </summary>
        public void ResetAll()
        {
            
            GDEDataManager.ResetToDefault(_key, isunlcokKey);
            GDEDataManager.ResetToDefault(_key, nowStarsKey);
            GDEDataManager.ResetToDefault(_key, moneyKey);
            GDEDataManager.ResetToDefault(_key, g3stFeeKey);
            GDEDataManager.ResetToDefault(_key, g2stFeeKey);
            GDEDataManager.ResetToDefault(_key, g1stFeeKey);
            GDEDataManager.ResetToDefault(_key, missionTimeListKey);
            GDEDataManager.ResetToDefault(_key, missionBaseFeeListKey);
            GDEDataManager.ResetToDefault(_key, missionTypeKey);
            GDEDataManager.ResetToDefault(_key, TimeLeftRewardRatioKey);
            GDEDataManager.ResetToDefault(_key, maxComplaintValueKey);
            GDEDataManager.ResetToDefault(_key, complaintLevelValuesKey);
            GDEDataManager.ResetToDefault(_key, MaxFeeRecordKey);
            GDEDataManager.ResetToDefault(_key, timeOutComplaintSpeedKey);
            GDEDataManager.ResetToDefault(_key, exItemMoneyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Reloading through LoadFromDict, rather than rereading each field, lets a null
            // dictionary fall back to saved data. It also reapplies saved values after the
            // defaults, so the fields end up matching the reset stored data.
            LoadFromDict(_key, dict);
        }
    }
}
