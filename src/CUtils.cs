using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class CUtils
{
    /// <summary>
    /// Days since 1970-01-01, local time.
    /// </summary>
    public static double GetCurrentTimeInDays()
    {
        return (DateTime.Now - new DateTime(1970, 1, 1)).TotalDays;
    }

    /// <summary>
    /// Splits values by separator and converts each piece to T.
    /// </summary>
    public static List<T> BuildListFromString<T>(string values, char separator)
    {
        List<T> list = new List<T>();
        foreach (string piece in values.Split(separator))
        {
            list.Add((T)Convert.ChangeType(piece, typeof(T)));
        }
        return list;
    }

    // No screen fader in this project, so useScreenFader is ignored.
    public static void LoadScene(int index, bool useScreenFader)
    {
        SceneManager.LoadScene(index);
    }

    public static void SetText(this GameObject go, string value)
    {
        go.GetComponent<Text>().text = value;
    }
}
