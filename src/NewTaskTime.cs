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
            if (_instance == null)
            {
                _instance = new NewTaskTime();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The deadline is stored in PlayerPrefs as a float holding the UTC file time. Without a saved
    /// key it returns the current time, so the remaining time is zero.
    /// </summary>
    public DateTime TimeSpeededNew
    {
        get
        {
            // The value is read back as a float and cast to long before conversion.
            if (PlayerPrefs.HasKey(TIMESPEEDEDNEW))
            {
                float nom = PlayerPrefs.GetFloat(TIMESPEEDEDNEW);
                return DateTime.FromFileTimeUtc((long)(nom));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            // The file time is written through SetFloat, so it is kept at float precision.
            PlayerPrefs.SetFloat(TIMESPEEDEDNEW, value.ToFileTimeUtc());
        }
    }

    private Text text_timeSpeedSecond;

    void Start()
    {
        GameObject go = GameObject.Find("Novicetask");
        // A GameObject named "Novicetask" with child path NewTask/TaskTime1 must exist when Start
        // runs, or the lookup throws.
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
            // Hours are the truncated TotalHours and are padded to two digits. For example, 30
            // hours shows as "30".
            text_timeSpeedSecond.text = ((int)noviceLiftTime.TotalHours).ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            noviceLiftTime = TimeSpeededNew - DateTime.UtcNow;
        }
    }

}
