/*
 * Every value is held as a string in one in-memory dictionary: setters convert with ToString, and
 * getters parse the string back, falling back to the default only when the key is absent. The file
 * is touched only when LoadUserDatas replaces the dictionary or SaveUserDatas writes it whole as
 * JSON, so changes are lost unless saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Key-value store of the profile, kept in one file under Application.persistentDataPath.
/// </summary>
public static class UserPrefs
{
    private const string FileName = "UserDatas.json";
    private static Dictionary<string, string> Datas = new Dictionary<string, string>();

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, FileName); }
    }

    public static void SetInt(string key, int value)
    {
        Datas[key] = value.ToString();
    }

    public static int GetInt(string key, int defaultValue)
    {
        string value;
        // A key holding non-numeric text, written with SetString for instance, makes this throw
        // FormatException instead of returning the default.
        return Datas.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        Datas[key] = value;
    }

    public static string GetString(string key, string defaultValue)
    {
        string value;
        return Datas.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetBoolean(string key, bool value)
    {
        // Stored as "True" or "False", which bool.Parse reads back.
        Datas[key] = value.ToString();
    }

    public static bool GetBoolean(string key, bool defaultValue)
    {
        string value;
        return Datas.TryGetValue(key, out value) ? bool.Parse(value) : defaultValue;
    }

    public static void SaveUserDatas()
    {
        // Overwrites the whole file, so keys not held in memory are dropped from it.
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(Datas));
    }

    /// <summary>
    /// Replaces what is held with the saved file; no file leaves the store empty.
    /// </summary>
    public static void LoadUserDatas()
    {
        Datas = File.Exists(FilePath)
            ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();
    }
}
