/*
 * Runs a timed free-reward button. On the level and world select scenes, it shows the rewarded
 * button unless ads were bought. Each frame, it switches the free button between a clickable state
 * and a countdown, based on PlayerData.IsDayRewarded and a UTC deadline kept in PlayerPrefs. When
 * the deadline passes, it sets the flag. The FreeTime coroutine writes the remaining time into
 * TimeText.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FreeRewarded : MonoBehaviour
{
    public GameObject Free;
    public Text TimeText;
    public Text FreeText;

    public static string FREETIMECOUNT = "FreeTimeCount";

    int hour;
    int minute;
    int second;

    public GameObject RewardedButton;
    static FreeRewarded _instance;

    public static FreeRewarded instance
    {
        get
        {
            if (ReferenceEquals(_instance, null))
            {
                _instance = new FreeRewarded();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The deadline is stored as a file-time string (100 ns ticks since 1601 UTC). With no stored
    /// key it reads as the current time, so the reward counts as already due.
    /// </summary>
    public System.DateTime FreeTimeCount
    {
        get
        {
            if (PlayerPrefs.HasKey(FREETIMECOUNT))
            {
                return System.DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(FREETIMECOUNT)));
            }
            else
            {
                return System.DateTime.UtcNow;
            }
        }
        set
        {
            PlayerPrefs.SetString(FREETIMECOUNT, value.ToFileTimeUtc().ToString());
        }
    }

    private void Start()
    {
        // On the two select scenes, the rewarded button is shown only when ads were not bought;
        // otherwise the second check hides it. Other scenes leave it untouched.
        if (SceneManager.GetActiveScene().name == "SelectLevel" || SceneManager.GetActiveScene().name == "SelectWorld")
        {
            if (!PlayerData.instance.IsBuyAds)
            {
                RewardedButton.gameObject.SetActive(true);
                return;
            }
        }
        if (SceneManager.GetActiveScene().name == "SelectLevel" || SceneManager.GetActiveScene().name == "SelectWorld")
        {
            RewardedButton.gameObject.SetActive(false);
        }
    }
    private void Update()
    {
        if (PlayerData.instance.IsDayRewarded)
        {
            Free.GetComponent<Button>().enabled = true;
            TimeText.gameObject.SetActive(false);
            FreeText.gameObject.SetActive(true);
        }
        if (!PlayerData.instance.IsDayRewarded)
        {
            Free.GetComponent<Button>().enabled = false;
            TimeText.gameObject.SetActive(true);
            FreeText.gameObject.SetActive(false);
        }

        // Once the stored deadline is at or before now, the free state is shown and IsDayRewarded
        // is set, so the first block keeps it on later frames.
        if (FreeTimeCount <= System.DateTime.UtcNow && !PlayerData.instance.IsDayRewarded)
        {
            Free.GetComponent<Button>().enabled = true;
            TimeText.gameObject.SetActive(false);
            FreeText.gameObject.SetActive(true);
            PlayerData.instance.IsDayRewarded = true;
        }
        StartCoroutine(FreeTime());
    }

    System.Collections.IEnumerator FreeTime()
    {
        // Shows the Minutes and Seconds parts of the remaining time, e.g. 125 s left gives "02 :
        // 05". The loop ends once the deadline is in the past.
        System.TimeSpan noviceLiftTime = FreeTimeCount - System.DateTime.UtcNow;
        while (noviceLiftTime.TotalSeconds >= 0)
        {
            TimeText.text = noviceLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1);
            noviceLiftTime = FreeTimeCount - System.DateTime.UtcNow;
        }
    }
}
