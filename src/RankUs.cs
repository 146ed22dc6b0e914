/*
 * Handles the two ways out of a rating panel. Either choice plays the button sound, hides the
 * panel and sets shared TaskManager flags, then opens either the novice gift or the win dialog.
 */
using UnityEngine;

public class RankUs : MonoBehaviour {
    
    public GameObject NoviceGift;
    string Share = "YOUR_APP_STORE_ID";

    public void RateStore()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        gameObject.SetActive(false);
        TaskManager.instance.IsRankUsCount = true;
        TaskManager.instance.IsThirtyRank = true;

        // The gift appears only after world 0, sub-world 1, level 3 with BackWin set, and rating
        // also needs IsFailNewTask, which Close does not check. Otherwise the win dialog replaces
        // the current one.
        if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 1 && Prefs.currentLevel == 3 && TaskManager.instance.BackWin && TaskManager.instance.IsFailNewTask)
        {
            NoviceGift.SetActive(true);
        }
        else
        {
            DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
        }
    }

    public void Close()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        gameObject.SetActive(false);
        TaskManager.instance.IsRankUsCount = true;
        TaskManager.instance.IsFifteenRank = true;

        if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 1 && Prefs.currentLevel == 3 && TaskManager.instance.BackWin)
        {
            NoviceGift.SetActive(true);
        }
        else
        {
            DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
        }
    }
}
