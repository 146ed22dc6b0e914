/*
 * Runs a daily side quest, rolled at random as either a word task (reach a WordCount of 55 within
 * 60 minutes, paying rewards at 10 and 55) or a level task (reach 5 right levels within 15
 * minutes, failing at 3 wrong ones). Update drives it every frame: DailyTask rolls the persisted
 * IsTask on a new day, RandomTask arms the chosen task, TaskOver fails a task whose deadline has
 * passed, and the count methods show progress. State lives in TaskManager flags and counters and
 * in deadlines kept by SideQuestsTime. Reward coroutines and failure handlers clear those flags so
 * each outcome fires once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Events;

public class SideQuests : MonoBehaviour {

    public Image Sidequest;
    Text WordTask, WordTextCount;
    Text LevelTask, LevelTaskCount;
    public GameObject Linedrawer;

    public Text time;
    public Text Discount;

    public Text GoldText;

    public Image SideWordTask;
    Button WordAccept;

    public Image SideLevelTask;
    Button LevelAccept;

    public Image TaskTimeOver;
    Text TaskOverText;
    Button TaskOverOK;

    public Image SideLevelImageOne, SideLevelImageTwo, SideLevelImageThree;
    public Sprite XSprite;

    int isTask;

    public static string ISTASK = "IsTask";
    /// <summary>
    /// Persists the rolled quest in PlayerPrefs: 1 selects the word task, 2 the level task and 0
    /// none. A missing key reads as 0.
    /// </summary>
    public int IsTask
    {
        get { return PlayerPrefs.HasKey(ISTASK) ? PlayerPrefs.GetInt(ISTASK) : 0; }
        set { PlayerPrefs.SetInt(ISTASK, value); }
    }

    static SideQuests _instance;
    public static SideQuests instance
    {
        get
        {
            if (ReferenceEquals(_instance, null))
            {
                _instance = new SideQuests();
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Start () {
        // Points the singleton at this scene component, so instance returns it from here on.
        _instance = this;
        // These lookups rely on the child names Word, Level, Text, accept and Image. If a child is
        // missing, Find returns null and the GetComponent call throws.
        WordTask = Sidequest.transform.Find("Word").GetComponent<Text>();
        LevelTask = Sidequest.transform.Find("Level").GetComponent<Text>();
        WordTextCount = WordTask.transform.Find("Text").GetComponent<Text>();
        LevelTaskCount = LevelTask.transform.Find("Text").GetComponent<Text>();

        WordAccept = SideWordTask.transform.Find("accept").GetComponent<Button>();
        LevelAccept = SideLevelTask.transform.Find("accept").GetComponent<Button>();

        TaskOverOK = TaskTimeOver.transform.Find("Image").GetComponent<Button>();
        TaskOverText = TaskTimeOver.transform.Find("Text").GetComponent<Text>();

        // Clearing IsPass keeps LevelQuantity from consuming a pass that was left set before this
        // component started.
        if (TaskManager.instance.IsPass)
        {
            TaskManager.instance.IsPass = false;
        }
    }
	
	// Update is called once per frame
	void Update () {

        // Order matters: RandomTask pushes the deadline forward before TaskOver compares it with
        // the clock, and both run before the count methods that clear IsTask.
        DailyTask();
        RandomTask();
        TaskOver();
        if (TaskManager.instance.TwoGuan == false && TaskManager.instance.CompleteTheWords && TaskManager.instance.IsQuitGame)
        {
            WordCountTask();
        }

        if (TaskManager.instance.TwoGuan == false && TaskManager.instance.CompleteTheLevel && TaskManager.instance.IsQuitGame)
        {
            LevelCountTask();
            LevelQuantity();
        }

        // Each wrong level crosses out one more mark. A count of 2 sets the first two images to
        // XSprite, and a count of 3 sets all three.
        if (TaskManager.instance.WrongLevelCount == 1)
        {
            SideLevelImageOne.sprite = XSprite;
        }
        if (TaskManager.instance.WrongLevelCount == 2)
        {
            SideLevelImageOne.sprite = XSprite;
            SideLevelImageTwo.sprite = XSprite;
        }
        if (TaskManager.instance.WrongLevelCount == 3)
        {
            SideLevelImageOne.sprite = XSprite;
            SideLevelImageTwo.sprite = XSprite;
            SideLevelImageThree.sprite = XSprite;
        }

        // These checks run every frame, so each reward coroutine clears its own Add flag before
        // its first yield, which keeps the next frame from starting it again. Once SideQuestsFail
        // is set, by failure or by completion, the word rewards stay off.
        if (TaskManager.instance.WordCount == 10 && TaskManager.instance.AddTwentyFive && !TaskManager.instance.SideQuestsFail)
        {
            StartCoroutine(Add25Balance());
        }

        if (TaskManager.instance.WordCount == 55 && TaskManager.instance.AddFifty && !TaskManager.instance.SideQuestsFail)
        {
            StartCoroutine(Add50Balance());
        }

        if (TaskManager.instance.RightLevelCount == 5 && TaskManager.instance.AddTwoHundred && !TaskManager.instance.SideQuestsFailTwo)
        {
            StartCoroutine(Add200Balance());

        }

        // Three wrong levels fail the level task. Setting SideQuestsFailTwo first keeps later
        // frames from raising the notice again.
        if(TaskManager.instance.WrongLevelCount == 3 && !TaskManager.instance.SideQuestsFailTwo)
        {
            TaskManager.instance.SideQuestsFailTwo = true;
            TaskTimeOver.gameObject.SetActive(true);
            TaskOverText.text = "mission failed!";
            TaskOverOK.onClick.AddListener(TaskTimeOverLevel);
        }
    }

    public GameObject gameobject;
    public GameObject Ruby;
    /// <summary>
    /// The one-second tween is shorter than the 1.5 s the reward coroutines wait, so the coin
    /// arrives before the object is hidden.
    /// </summary>
    private float animationDuration = 1f;

    /// <summary>
    /// This is the reward sequence the three coroutines share: after 0.25 s the coin object appears
    /// with its amount and flies toward Ruby, then 1.5 s later it is hidden and the amount is
    /// credited. This one pays 25 at WordCount 10.
    /// </summary>
    IEnumerator Add25Balance()
    {
        TaskManager.instance.AddTwentyFive = false;
        yield return new WaitForSeconds(0.25f);
        gameobject.SetActive(true);
        GoldText.text = "25";
        MoveTo(0f, true);
        yield return new WaitForSeconds(1.5f);
        gameobject.SetActive(false);
        CurrencyController.CreditBalance(25);
        yield return new WaitForSeconds(0.5f);
    }

    IEnumerator Add50Balance()
    {
        // Sets one gift flag. IsNomOneGift is set when neither IsNoviceGift nor IsBuyOneGift is
        // set; otherwise IsNomTwoGift is set, but only if IsNomOneGift, IsNoviceGift and
        // IsBuyTwoGift are all unset.
        if (!TaskManager.instance.IsNoviceGift && !TaskManager.instance.IsBuyOneGift)
        {
            TaskManager.instance.IsNomOneGift = true;
        }
        else if (!TaskManager.instance.IsNomOneGift && !TaskManager.instance.IsNoviceGift && !TaskManager.instance.IsBuyTwoGift)
        {
            TaskManager.instance.IsNomTwoGift = true;
        }
        TaskManager.instance.CompleteFirstTask = true;

        TaskManager.instance.AddFifty = false;
        yield return new WaitForSeconds(0.25f);
        gameobject.SetActive(true);
        // Pays 150 at WordCount 55.
        GoldText.text = "150";
        MoveTo(0f, true);
        yield return new WaitForSeconds(1.5f);
        gameobject.SetActive(false);
        CurrencyController.CreditBalance(150);

        // Extends a running Timers.TimeSpeed window by 60 minutes, so one ending in 10 minutes
        // then ends in 70. Otherwise it opens a new 60-minute window from now and shows the time
        // and Discount labels.
        if (Timers.instance.TimeSpeed > DateTime.UtcNow)
        {
            Timers.instance.TimeSpeed = Timers.instance.TimeSpeed.AddMinutes(60);
        }
        else
        {
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            Timers.instance.TimeSpeed = DateTime.UtcNow.AddMinutes(60);
        }


        // Setting SideQuestsFail after success closes the word task: TaskOver no longer checks its
        // deadline, and the reward checks in Update stay off.
        TaskManager.instance.SideQuestsFail = true;
        Sidequest.gameObject.SetActive(false);
        WordTask.gameObject.SetActive(false);
        TaskManager.instance.CompleteTheWords = false;
        TaskManager.instance.WordCount = 0;

        time.gameObject.SetActive(true);
        Discount.text = "25 Coin";

        yield return new WaitForSeconds(0.5f);
    }

    IEnumerator Add200Balance()
    {
        if (!TaskManager.instance.IsNoviceGift && !TaskManager.instance.IsBuyOneGift)
        {
            TaskManager.instance.IsNomOneGift = true;
        }
        else if (!TaskManager.instance.IsNomOneGift && !TaskManager.instance.IsNoviceGift && !TaskManager.instance.IsBuyTwoGift)
        {
            TaskManager.instance.IsNomTwoGift = true;
        }
        TaskManager.instance.CompleteSecondTask = true;

        TaskManager.instance.AddTwoHundred = false;
        // Set before the first yield, so neither the three-wrong-levels check nor the timeout can
        // fail a task that has already earned its 200.
        TaskManager.instance.SideQuestsFailTwo = true;
        yield return new WaitForSeconds(0.25f);
        gameobject.SetActive(true);
        GoldText.text = "200";
        MoveTo(0f, true);
        yield return new WaitForSeconds(1.5f);
        gameobject.SetActive(false);
        CurrencyController.CreditBalance(200);
        Sidequest.gameObject.SetActive(false);
        LevelTask.gameObject.SetActive(false);

        TaskManager.instance.CompleteTheLevel = false;
        TaskManager.instance.RightLevelCount = 0;
        TaskManager.instance.WrongLevelCount = 0;

        time.gameObject.SetActive(true);
        Discount.text = "25 Coin";

        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Runs every frame while the word task is active. IsTask == 1 means the roll is not yet
    /// acknowledged: clearing it stops RandomTask from re-arming the task each frame. The one-time
    /// setup adds 30 minutes to Timers.TimeSpeed and shows the intro panel, with line drawing off
    /// until accept is pressed.
    /// </summary>
    void WordCountTask()
    {
        if(!TaskManager.instance.SideQuestsFail)
        {
            
            if (IsTask == 1)
            {
                IsTask = 0;
                if (Timers.instance.TimeSpeed > DateTime.UtcNow)
                {
                    Timers.instance.TimeSpeed = Timers.instance.TimeSpeed.AddMinutes(30);
                }
                else
                {
                    time.gameObject.SetActive(true);
                    Discount.text = "25 Coin";
                    Timers.instance.TimeSpeed = DateTime.UtcNow.AddMinutes(30);
                }

                SideWordTask.gameObject.SetActive(true);
                Linedrawer.gameObject.SetActive(false);
                WordAccept.onClick.AddListener(BtnWordCount);
            }

            Sidequest.gameObject.SetActive(true);
            WordTask.gameObject.SetActive(true);
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            // Reads, for example, "10/55".
            WordTextCount.text = TaskManager.instance.WordCount + "/55";
        }
    }

    /// <summary>
    /// Accept handler that closes the intro panel and turns line drawing back on.
    /// </summary>
    void BtnWordCount()
    {
        SideWordTask.gameObject.SetActive(false);
        Linedrawer.gameObject.SetActive(true);
    }

    /// <summary>
    /// TimeSpeededThird is the word deadline and TimeSpeededFirst the level deadline. A passed
    /// deadline fails its task only while that task's fail flag is clear, and it sets the flag so
    /// the notice opens once.
    /// </summary>
    void TaskOver()
    {
        if (SideQuestsTime.instance.TimeSpeededThird < DateTime.UtcNow && !TaskManager.instance.SideQuestsFail)
        {
            TaskManager.instance.SideQuestsFail = true;
            TaskTimeOver.gameObject.SetActive(true);
            TaskOverText.text = "游戏任务时间结束!" + '\n' + '\n' + "任务失败!失败了!";
            TaskOverOK.onClick.AddListener(TaskTimeOverOK);
        }

        if (SideQuestsTime.instance.TimeSpeededFirst < DateTime.UtcNow && !TaskManager.instance.SideQuestsFailTwo)
        {
            TaskManager.instance.SideQuestsFailTwo = true;
            TaskTimeOver.gameObject.SetActive(true);
            TaskOverText.text = "游戏任务时间结束!" + '\n' + '\n' + "任务失败!失败了!";
            TaskOverOK.onClick.AddListener(TaskTimeOverOK);
        }
    }

    /// <summary>
    /// OK handler for the timeout notice. It hides the quest UI and resets both tasks and IsTask,
    /// whichever one timed out.
    /// </summary>
    void TaskTimeOverOK()
    {
        TaskTimeOver.gameObject.SetActive(false);
        Sidequest.gameObject.SetActive(false);
        WordTask.gameObject.SetActive(false);
        LevelTask.gameObject.SetActive(false);

        TaskManager.instance.CompleteTheWords = false;
        TaskManager.instance.WordCount = 0;

        TaskManager.instance.CompleteTheLevel = false;
        TaskManager.instance.RightLevelCount = 0;
        TaskManager.instance.WrongLevelCount = 0;

        IsTask = 0;
    }

    /// <summary>
    /// Same reset as a timeout, but this one also moves on to the win dialog, and only for this
    /// failure: the listener is removed so a later notice's OK does not open it again.
    /// </summary>
    void TaskTimeOverLevel()
    {
        TaskOverOK.onClick.RemoveListener(TaskTimeOverLevel);
        TaskTimeOver.gameObject.SetActive(false);
        Sidequest.gameObject.SetActive(false);
        WordTask.gameObject.SetActive(false);
        LevelTask.gameObject.SetActive(false);

        TaskManager.instance.CompleteTheWords = false;
        TaskManager.instance.WordCount = 0;

        TaskManager.instance.CompleteTheLevel = false;
        TaskManager.instance.RightLevelCount = 0;
        TaskManager.instance.WrongLevelCount = 0;

        IsTask = 0;

        DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
    }

    /// <summary>
    /// Follows the same steps as WordCountTask for IsTask == 2. It also clears IsPass so that a
    /// pass from before the intro panel is not counted.
    /// </summary>
    void LevelCountTask()
    {
        if (!TaskManager.instance.SideQuestsFailTwo)
        {
            
            if (IsTask == 2)
            {
                IsTask = 0;
                if (Timers.instance.TimeSpeed > DateTime.UtcNow)
                {
                    Timers.instance.TimeSpeed = Timers.instance.TimeSpeed.AddMinutes(30);
                }
                else
                {
                    time.gameObject.SetActive(true);
                    Discount.text = "25 Coin";
                    Timers.instance.TimeSpeed = DateTime.UtcNow.AddMinutes(30);
                }

                SideLevelTask.gameObject.SetActive(true);
                Linedrawer.gameObject.SetActive(false);
                TaskManager.instance.IsPass = false;
                LevelAccept.onClick.AddListener(BtnLevelCount);
            }

            Sidequest.gameObject.SetActive(true);
            LevelTask.gameObject.SetActive(true);
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            // Reads, for example, "3/5".
            LevelTaskCount.text = TaskManager.instance.RightLevelCount + "/5";
        }
    }

    void BtnLevelCount()
    {
        SideLevelTask.gameObject.SetActive(false);
        Linedrawer.gameObject.SetActive(true);
    }

    /// <summary>
    /// IsPass acts as a one-shot token for each finished level: whichever branch consumes it clears
    /// it, so one pass raises at most one counter. A right level needs IsLevelWrong unset, and a
    /// wrong one also resets IsLevelWrong. Both branches need Prefs.IsLastLevel().
    /// </summary>
    void LevelQuantity()
    {
        if (TaskManager.instance.IsLevelOk && !TaskManager.instance.IsLevelWrong && Prefs.IsLastLevel() && TaskManager.instance.IsPass)
        {
            TaskManager.instance.IsPass = false;
            TaskManager.instance.RightLevelCount++;
            Debug.Log(TaskManager.instance.RightLevelCount);
        }

        if (TaskManager.instance.IsLevelWrong && Prefs.IsLastLevel()  && TaskManager.instance.IsPass)
        {
            TaskManager.instance.IsPass = false;
            TaskManager.instance.IsLevelWrong = false;
            TaskManager.instance.WrongLevelCount++;
            Debug.Log(TaskManager.instance.WrongLevelCount);
        }
    }

    /// <summary>
    /// Day tracking uses only the local day-of-month number. The first frame with IsNewDay clear
    /// stores today as LastTime, and a later frame on a different day, or one with IsFirstTime set,
    /// starts a new day.
    /// </summary>
    void DailyTask()
    {
        TaskManager.instance.CurrentTime = DateTime.Now.Day;

        if(!TaskManager.instance.IsNewDay)
        {
            TaskManager.instance.LastTime = TaskManager.instance.CurrentTime;
            TaskManager.instance.IsNewDay = true;
        }

        if (DateTime.Now.Day != TaskManager.instance.LastTime || TaskManager.instance.IsFirstTime)
        {

            // Both tasks are reset unless both were completed. If only CompleteFirstTask is set,
            // the condition is still true and everything is cleared.
            if (!TaskManager.instance.CompleteFirstTask || !TaskManager.instance.CompleteSecondTask)
            {
                Sidequest.gameObject.SetActive(false);
                WordTask.gameObject.SetActive(false);
                TaskManager.instance.CompleteTheWords = false;
                TaskManager.instance.WordCount = 0;

                Sidequest.gameObject.SetActive(false);
                LevelTask.gameObject.SetActive(false);
                TaskManager.instance.CompleteTheLevel = false;
                TaskManager.instance.RightLevelCount = 0;
                TaskManager.instance.WrongLevelCount = 0;

                TaskManager.instance.CompleteFirstTask = false;
                TaskManager.instance.CompleteSecondTask = false;
            }
            TaskManager.instance.IsFirstTime = false;
            TaskManager.instance.LastTime = TaskManager.instance.CurrentTime;
            // For ints, Random.Range excludes the upper bound, so IsTask becomes 1 or 2.
            IsTask = UnityEngine.Random.Range(1, 3);
            TaskManager.instance.IsNewDay = false;
        }
    }

    void RandomTask()
    {
        // Runs every frame while IsTask is 1 or 2, restarting the counters and the deadline (60
        // minutes for words, 15 for levels) until the matching count method clears IsTask.
        if(IsTask == 1)
        {
            TaskManager.instance.CompleteTheWords = true;
            SideQuestsTime.instance.TimeSpeededThird = DateTime.UtcNow.AddMinutes(60);
            TaskManager.instance.WordCount = 0;
            TaskManager.instance.AddTwentyFive = true;
            TaskManager.instance.AddFifty = true;
            TaskManager.instance.SideQuestsFail = false;
        }

        else if(IsTask == 2)
        {
            TaskManager.instance.CompleteTheLevel = true;
            TaskManager.instance.RightLevelCount = 0;
            TaskManager.instance.WrongLevelCount = 0;
            TaskManager.instance.IsLevelOk = true;
            TaskManager.instance.IsLevelWrong = false;
            SideQuestsTime.instance.TimeSpeededFirst = DateTime.UtcNow.AddMinutes(15);
            TaskManager.instance.SideQuestsFailTwo = false;
            TaskManager.instance.AddTwoHundred = true;
        }
    }

    /// <summary>
    /// Uses iTween to move the coin object once, in local space, to Ruby's local position over
    /// animationDuration, then sends OnMovingCompleted.
    /// </summary>
    void MoveTo(float delay, bool deactivateLater)
    {
        Hashtable table = new Hashtable();
        table.Add("islocal", true);
        table.Add("position", Ruby.transform.localPosition);
        table.Add("time", animationDuration);
        table.Add("looptype", iTween.LoopType.none);
        table.Add("oncomplete", "OnMovingCompleted");
        iTween.MoveTo(gameobject, table);
    }
}
