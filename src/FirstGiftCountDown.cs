/*
 * Counts down the day after PlayerData's firstOneTime, refreshing an hh : mm : ss label once a
 * second. When that day has passed, it hides the gift object and clears TaskManager's IsNomOneGift
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class FirstGiftCountDown : MonoBehaviour
{
    public Text NomOneGiftText;
    public GameObject NomOneGift;

    void Start()
    {
        StartCoroutine(CountdownOfNowOneGift());
    }

    void Update()
    {

    }

    /// <summary>
    /// 第一天新手礼包倒计时
    /// </summary>
    private IEnumerator CountdownOfNowOneGift()
    {
        TimeSpan noviceLiftTime = PlayerData.instance.firstOneTime.AddDays(1) - DateTime.UtcNow;
        // Only the TotalSeconds test decides the loop, since the other terms can't be negative
        // while it isn't. The time is recomputed from the clock each pass.
        while (((int)noviceLiftTime.TotalHours) >= 0
                    & noviceLiftTime.Minutes >= 0
                    & noviceLiftTime.TotalSeconds >= 0)
        {
            // With 1 h 5 m 9 s left, the label reads "01 : 05 : 09".
            NomOneGiftText.text = ((int)noviceLiftTime.TotalHours).ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            noviceLiftTime = PlayerData.instance.firstOneTime.AddDays(1) - DateTime.UtcNow;
        }
        NomOneGift.SetActive(false);
        TaskManager.instance.IsNomOneGift = false;
    }
}
