using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The discount timer: while TimeSpeed is in the future prices show the discount.
/// </summary>
public class Timers : MonoBehaviour
{
    public static string TIMESPEED = "TimeSpeed";

    private static Timers _instance;

    public static Timers instance
    {
        get
        {
            if (ReferenceEquals(_instance, null))
            {
                _instance = new Timers();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The discount end time, stored like NewTaskTime.TimeSpeededNew; now when unset.
    /// </summary>
    public DateTime TimeSpeed
    {
        get
        {
            if (PlayerPrefs.HasKey(TIMESPEED))
            {
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(TIMESPEED)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            PlayerPrefs.SetString(TIMESPEED, value.ToFileTimeUtc().ToString());
        }
    }

    // Wired by the scene.
    public Text timeText;

    private bool counting;

    // A countdown stopped with its object starts again when the object shows.
    void OnDisable()
    {
        counting = false;
    }

    void Update()
    {
        // One countdown at a time; it re-reads TimeSpeed each second, so extensions show.
        if (!counting && timeText != null)
        {
            StartCoroutine(SpeedTime());
        }
    }

    private IEnumerator SpeedTime()
    {
        counting = true;
        TimeSpan liftTime = TimeSpeed - DateTime.UtcNow;
        while (liftTime.TotalSeconds >= 0)
        {
            timeText.text = ((int)liftTime.TotalHours).ToString().PadLeft(2, '0') + " : " + liftTime.Minutes.ToString().PadLeft(2, '0') + " : " + liftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            liftTime = TimeSpeed - DateTime.UtcNow;
        }
        counting = false;
    }
}
