/*
 * Runs a one-day countdown from PlayerData's firstStartTime, showing hours, minutes and seconds
 * each second. After expiry it disables the novice gift object and sets TaskManager's IsNoviceGift
 * to false.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class GiftCountDown : MonoBehaviour
{
    public Text NoviceGiftText;
    public GameObject NoviceGift;

    void Start()
    {
        StartCoroutine(CountdownOfNovicePackage());
    }

    void Update()
    {

    }

    /// <summary>
    /// 新手礼包倒计时
    /// </summary>
    private IEnumerator CountdownOfNovicePackage()
    {
        TimeSpan noviceLiftTime = PlayerData.instance.firstStartTime.AddDays(1) - DateTime.UtcNow;
        // The loop ends once TotalSeconds turns negative; the hour and minute checks never fail
        // earlier. Each pass takes a fresh reading of the clock.
        while (((int)noviceLiftTime.TotalHours) >= 0
                    & noviceLiftTime.Minutes >= 0
                    & noviceLiftTime.TotalSeconds >= 0)
        {
            // Hours are truncated from TotalHours, so 23.9 hours left shows "23".
            NoviceGiftText.text = ((int)noviceLiftTime.TotalHours).ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            noviceLiftTime = PlayerData.instance.firstStartTime.AddDays(1) - DateTime.UtcNow;
        }
        NoviceGift.SetActive(false);
        TaskManager.instance.IsNoviceGift = false;
    }
}
