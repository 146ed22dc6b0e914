using UnityEngine;

/// <summary>
/// Thin wrapper over PlayerPrefs with defaults for missing keys.
/// </summary>
public static class CPlayerPrefs
{
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
    }
}
