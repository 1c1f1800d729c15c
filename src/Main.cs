/*
 * Gives global access to the Game Data Editor store through a lazily created singleton. The
 * singleton lives across scene loads and starts the store when it wakes. It also opens an exit
 * dialog when Escape is pressed outside the loading and gameplay scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameDataEditor;

public class Main : MonoBehaviour
{
    private static Main mainSington;

    public GDELevelDataData level;
    public GDEUserDataData data;
    void Awake()
    {
        GDEDataManager.Init("gde_data");
    }
    /// <summary>
    /// Returns the whole data dictionary. Callers then read typed records from it with
    /// TryGetCustom.
    /// </summary>
    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }

    public List<string> GetKeysBySchema(string schemaName)
    {
        List<string> result;
        GDEDataManager.GetAllDataKeysBySchema(schemaName, out result);
        return result;
    }

    public List<T> GetAllItems<T>(string schemaName) where T : IGDEData, new()
    {
        List<T> result = new List<T>();
        List<string> keys = GetKeysBySchema(schemaName);
        for (int i = 0; i < keys.Count; i++)
        {
            T item;
            GetGameDate().TryGetCustom(keys[i], out item);
            result.Add(item);
        }
        return result;
    }

    /// <summary>
    /// The record is read again on every call and also cached in the public field.
    /// </summary>
    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        GetGameDate().TryGetCustom("level" + levelIndex, out level);
        return level;
    }

    public GDEUserDataData GetUserData()
    {
        GetGameDate().TryGetCustom("UserData", out data);
        return data;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevelName == "Loading" || Application.loadedLevelName.Contains("ingame"))
            {
                return;
            }
            // Find keeps a second dialog from opening. The renamed copy matches that Find, since
            // an instantiated copy would otherwise carry a "(Clone)" suffix.
            if (GameObject.Find("ExitGame") == null)
            {
                GameObject.Instantiate(Resources.Load("ExitGame"))  .name = "ExitGame";
            }
        }
    }

    public static Main Sington()
    {
        // Unity runs Awake inside AddComponent, so the data store is already started when the new
        // instance is first returned.
        if (mainSington == null)
        {
            GameObject main = new GameObject();
            main.name = "Main";
            DontDestroyOnLoad(main);
            mainSington = main.AddComponent<Main>();
            return mainSington;
        }
        else
        {
            return mainSington;
        }
    }
}
