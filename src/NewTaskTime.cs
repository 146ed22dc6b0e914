/*
 * Shows a countdown to a deadline saved in PlayerPrefs on a Text found by path in the scene.
 * Update launches the SecondTime coroutine, which reads the deadline through TimeSpeededNew and
 * rewrites the label each second until the deadline passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewTaskTime : MonoBehaviour
{
    private int hour;
    private int minute;
    private int second;

    public static string TIMESPEEDEDNEW = "TimeSpeededNew";

    private static NewTaskTime _instance;

    public static NewTaskTime instance
    {
        get
        {
            // Creates the instance lazily on first access. ReferenceEquals bypasses Unity's
            // overloaded null check, so only a reference that was never set counts as missing.
            if (ReferenceEquals(_instance, null))
            {
                _instance = new NewTaskTime();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The deadline is stored in PlayerPrefs as a string holding the UTC file time. Without a saved
    /// key it returns the current time, so the remaining time is zero.
    /// </summary>
    public DateTime TimeSpeededNew
    {
        get
        {
            if (PlayerPrefs.HasKey(TIMESPEEDEDNEW))
            {
                // A saved string that isn't a valid long makes long.Parse throw.
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(TIMESPEEDEDNEW)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            PlayerPrefs.SetString(TIMESPEEDEDNEW, value.ToFileTimeUtc().ToString());
        }
    }

    private Text text_timeSpeedSecond;

    void Start()
    {
        GameObject go = GameObject.Find("Novicetask");
        // Needs a "Novicetask" object whose child path NewTask/TaskTime1 holds a Text;
        // GameObject.Find returns null when that object is missing or inactive.
        text_timeSpeedSecond = go.transform.Find("NewTask").Find("TaskTime1").GetComponent<Text>();
    }

    void Update()
    {
        StartCoroutine(SecondTime());
    }

    /// <summary>
    /// 任务倒计时
    /// </summary>
    private IEnumerator SecondTime()
    {

        TimeSpan noviceLiftTime = TimeSpeededNew - DateTime.UtcNow;
        while (noviceLiftTime.TotalSeconds >= 0)
        {
            text_timeSpeedSecond.text = ((int)noviceLiftTime.TotalHours).ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            noviceLiftTime = TimeSpeededNew - DateTime.UtcNow;
        }
    }

}
