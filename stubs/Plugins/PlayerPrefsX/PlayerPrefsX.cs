/*
 * Stand-in for PlayerPrefsX (the ArrayPrefs2 add-on to PlayerPrefs): bools, longs and int arrays
 * kept in the engine's PlayerPrefs under the key given, so PlayerPrefs.HasKey sees them. A missing
 * key reads as the default (false, 0, an empty array).
 */
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }

    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name, 0) == 1;
    }

    public static void SetLong(string key, long value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    public static long GetLong(string key, long defaultValue = 0)
    {
        long value;
        return long.TryParse(PlayerPrefs.GetString(key, string.Empty), out value) ? value : defaultValue;
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }

    public static int[] GetIntArray(string key)
    {
        string text = PlayerPrefs.GetString(key, string.Empty);
        return text.Length == 0 ? new int[0] : Array.ConvertAll(text.Split(','), int.Parse);
    }
}
