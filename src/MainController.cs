using UnityEngine;

public class MainController : MonoBehaviour
{
    public static MainController instance;

    public static string TASKCOUNT = "TaskCount";
    public static string TASKCOUNTS = "TaskCounts";

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 1 when the level just entered was reached by passing the one before. Set by the board and
    /// kept in PlayerPrefs so it survives the scene reload between levels.
    /// </summary>
    public int TaskCount
    {
        get { return PlayerPrefs.HasKey(TASKCOUNT) ? PlayerPrefs.GetInt(TASKCOUNT) : 0; }
        set { PlayerPrefs.SetInt(TASKCOUNT, value); }
    }

    /// <summary>
    /// Which quest reward is due (1-4), 0 for none.
    /// </summary>
    public int TaskCounts
    {
        get { return PlayerPrefs.HasKey(TASKCOUNTS) ? PlayerPrefs.GetInt(TASKCOUNTS) : 0; }
        set { PlayerPrefs.SetInt(TASKCOUNTS, value); }
    }

    /// <summary>
    /// Finishes the level by showing the win dialog.
    /// </summary>
    public void OnComplete()
    {
        DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
    }
}
