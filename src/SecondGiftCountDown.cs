/*
 * Counts down the 24-hour window that starts at PlayerData.firstTwoTime, refreshing a label each
 * second. When the time runs out it hides the gift object and clears TaskManager.IsNomTwoGift.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class SecondGiftCountDown : MonoBehaviour {

    public Text NomTwoGiftText;
    public GameObject NomTwoGift;

    // Use this for initialization
    void Start () {

        StartCoroutine(CountdownOfNowTwoGift());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator CountdownOfNowTwoGift()
    {
        // Remaining time is recomputed from the clock on every pass rather than decremented, so
        // waits longer than one second do not make the display drift.
        TimeSpan noviceLiftTime = PlayerData.instance.firstTwoTime.AddDays(1) - DateTime.UtcNow;
        while ((noviceLiftTime.TotalHours >= 0 && noviceLiftTime.Minutes >= 0 && noviceLiftTime.TotalSeconds >= 0))
        {
            // Hours come from TotalHours, so the label is not capped at 23. For example, 23 h 4
            // min 9 s remaining shows as "23 : 04 : 09".
            NomTwoGiftText.text = ((int)noviceLiftTime.TotalHours).ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Minutes.ToString().PadLeft(2, '0') + " : " + noviceLiftTime.Seconds.ToString().PadLeft(2, '0');
            yield return new WaitForSeconds(1f);
            noviceLiftTime = PlayerData.instance.firstTwoTime.AddDays(1) - DateTime.UtcNow;
        }
        NomTwoGift.SetActive(false);
        TaskManager.instance.IsNomTwoGift = false;
    }
}
