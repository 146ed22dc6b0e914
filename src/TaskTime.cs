using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main quest countdown, shown under Novicetask/MainTask/TaskTime2.
/// </summary>
public class TaskTime : MonoBehaviour
{
    public static string TIMESPEEDEDSECOND = "TimeSpeededSecond";

    private static TaskTime _instance;

    public static TaskTime instance
    {
        get
        {
            if (ReferenceEquals(_instance, null))
            {
                _instance = new TaskTime();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The main quest deadline, stored like NewTaskTime.TimeSpeededNew; now when unset.
    /// </summary>
    public DateTime TimeSpeededSecond
    {
        get
        {
            if (PlayerPrefs.HasKey(TIMESPEEDEDSECOND))
            {
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(TIMESPEEDEDSECOND)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            PlayerPrefs.SetString(TIMESPEEDEDSECOND, value.ToFileTimeUtc().ToString());
        }
    }

    private Text text_timeSpeedSecond;
    private bool counting;

    void Start()
    {
        GameObject go = GameObject.Find("Novicetask");
        text_timeSpeedSecond = go.transform.Find("MainTask").Find("TaskTime2").GetComponent<Text>();
    }

    // A countdown stopped with its object starts again when the object shows.
    void OnDisable()
    {
        counting = false;
    }

    void Update()
    {
        // One countdown at a time; it re-reads the deadline each second.
        if (!counting)
        {
            StartCoroutine(SecondTime());
        }
    }

    private IEnumerator SecondTime()
    {
        counting = true;
        TimeSpan mainLiftTime = TimeSpeededSecond - DateTime.UtcNow;
        while (mainLiftTime.TotalSeconds >= 0)
        {
            text_timeSpeedSecond.text = ((int)mainLiftTime.TotalHours).ToString().PadLeft(2, '0') + " : " + mainLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + mainLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            mainLiftTime = TimeSpeededSecond - DateTime.UtcNow;
        }
        counting = false;
    }
}
