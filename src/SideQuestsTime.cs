/*
 * Persists the two side-quest deadlines in PlayerPrefs and shows their countdowns. SideQuests
 * writes TimeSpeededFirst for the level task and TimeSpeededThird for the word task, and its
 * TaskOver compares them with the clock. While CompleteTheLevel or CompleteTheWords is set, Update
 * starts the matching countdown coroutine. That coroutine writes a label found under the
 * Sidequests object once per second until the deadline passes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class SideQuestsTime : MonoBehaviour
{
    public static string TIMESPEEDEDFIRST = "TimeSpeededFirst";
    public static string TIMESPEEDEDTHIRD = "TimeSpeededThird";

    private int hour;
    private int minute;
    private int second;

    static SideQuestsTime _instance;
    public static SideQuestsTime instance
    {
        get
        {
            if (ReferenceEquals(_instance, null))
            {
                _instance = new SideQuestsTime();
            }
            return _instance;
        }
    }

    Text text_timeSpendFirst;
    Text text_timeSpeedThird;

    public DateTime TimeSpeededFirst
    {
        get
        {
            if (PlayerPrefs.HasKey(TIMESPEEDEDFIRST))
            {
                // The stored value is file time, in 100 ns ticks since 1601, kept as a string.
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(TIMESPEEDEDFIRST)));
            }
            else
            {
                // A missing key reads as the current time, a deadline that has just been reached.
                return DateTime.UtcNow;
            }
        }

        set
        {
            // Stored as UTC file-time text so the value survives restarts and reads back through
            // FromFileTimeUtc.
            PlayerPrefs.SetString(TIMESPEEDEDFIRST, value.ToFileTimeUtc().ToString());
        }
    }

    public DateTime TimeSpeededThird
    {
        get
        {
            if (PlayerPrefs.HasKey(TIMESPEEDEDTHIRD))
            {
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(TIMESPEEDEDTHIRD)));
            }
            else
            {
                return DateTime.UtcNow;
            }
        }

        set
        {
            PlayerPrefs.SetString(TIMESPEEDEDTHIRD, value.ToFileTimeUtc().ToString());
        }
    }

    void Start()
    {
        // Needs a Sidequests object whose Level/TaskTime4 and Word/TaskTime3 children carry Text
        // components.
        var TaskTime = GameObject.Find("Sidequests");

        text_timeSpendFirst = TaskTime.transform.Find("Level").Find("TaskTime4").GetComponent<Text>();
        text_timeSpeedThird = TaskTime.transform.Find("Word").Find("TaskTime3").GetComponent<Text>();
    }

    void Update()
    {
        if (TaskManager.instance.CompleteTheWords)
        {
            StartCoroutine(ThirdTime());
        }

        if (TaskManager.instance.CompleteTheLevel)
        {
            StartCoroutine(FirstTime());
        }
    }

    IEnumerator FirstTime()
    {
        TimeSpan noviceLiftTime = TimeSpeededFirst - DateTime.UtcNow;
        // The loop ends once the deadline passes, and the label keeps its last value.
        while (noviceLiftTime.TotalSeconds >= 0)
        {
            // Shows only minutes and seconds, so 14 min 7 s left reads "14 : 07".
            text_timeSpendFirst.text = noviceLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            noviceLiftTime = TimeSpeededFirst - DateTime.UtcNow;
        }
    }

    IEnumerator ThirdTime()
    {
        TimeSpan noviceLiftTime = TimeSpeededThird - DateTime.UtcNow;
        while (noviceLiftTime.TotalSeconds >= 0)
        {
            // Hours come from TotalHours, so 59 min 30 s left reads "00 : 59 : 30".
            text_timeSpeedThird.text = ((int)noviceLiftTime.TotalHours).ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            noviceLiftTime = TimeSpeededThird - DateTime.UtcNow;
        }
    }
}
