/*
 * Tracks and shows progress for one novice quest and six main quests, each nine steps long, and
 * pays coin rewards as they advance. On each scene start, Start caches child UI parts and runs
 * NoviceReward and MainTaskPrompt. These match the current world, sub-world and level from Prefs
 * against TaskManager flags, show either a prompt or the progress window, and move the LevelCount
 * step counter kept in PlayerPrefs. Every frame, Update refreshes the discount label, checks the
 * quest deadlines held by TaskTime and NewTaskTime, sizes the scrollbars from LevelCount, and
 * starts a reward coroutine when MainController.TaskCounts is 1 to 4. A reward shows a coin
 * object, tweens it toward Ruby, credits coins through CurrencyController and pushes out the
 * Timers.TimeSpeed discount window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/**
 * 新手任务任务窗口
 * 
***/

public class NoviceTask : MonoBehaviour {

    //新手任务窗口
    public GameObject Novicetask;
    //任务奖励窗口
    public Text CountText;
    /// <summary>
    /// Progress label of the main quest, found in Start under MainTask/Scrollbar
    /// Vertical/countText. It shows the step, a slash and 9 on three separate lines, such as
    /// "3\n/\n9".
    /// </summary>
    private Text MainCountText;
    /// <summary>
    /// Scroll view of the novice quest inside the quest window. Its vertical scrollbar size serves
    /// as a progress bar: Update sets it from LevelCount, and the reward coroutines set it to 0.333
    /// or 1.
    /// </summary>
    private ScrollRect NewTaskText;
    /// <summary>
    /// Scroll view of the main quest. Its scrollbar follows the same LevelCount steps as the novice
    /// view, so both views read one shared counter.
    /// </summary>
    private ScrollRect MainTaskText;
    //新任务特效
    public Image NewTask;
    /// <summary>
    /// The "accept" child button of NewTask. NoviceReward adds CloseNewTask to it when the novice
    /// prompt is shown.
    /// </summary>
    private Button NewTaskAccept;
    //主任务特效
    public Image MainTask;
    /// <summary>
    /// The "accept" child button of MainTask. The prompt branch of each of the six main quests adds
    /// CloseMainTask to it.
    /// </summary>
    private Button MainTaskAccept;
    //新任务奖励图片
    public Image NewTaskGift;
    /// <summary>
    /// Gift image of the main quest window. The progress branches hide it from currentLevel 3
    /// onward in every main quest.
    /// </summary>
    public Image MainTaskGift;
    //任务过时
    public Image TaskTimeOver;
    /// <summary>
    /// Button found as the "Image" child of TaskTimeOver. TaskOver attaches TaskTimeOverOK to it
    /// when a deadline passes.
    /// </summary>
    private Button TaskOverOK;
    /// <summary>
    /// Text child of TaskTimeOver that TaskOver fills with the failure message before showing the
    /// panel.
    /// </summary>
    private Text TaskOverText;
    //钱
    public Text GoldText;
    //任务划线
    public GameObject Linedrawer;
    //评分窗口
    public Image RankUs;
    //折扣时间
    public Text time;
    /// <summary>
    /// Reward label next to the discount timer. NoviceTime rewrites it every frame: "25 Coin" while
    /// Timers.TimeSpeed lies in the future, and "50 Coin" once it has passed.
    /// </summary>
    public Text Discount;

    private int world;
    private int subWorld;
    private int level;

    private int _levelcount;
    private int _noviceCount;
    /// <summary>
    /// The novice quest and every main quest store their progress under this one key. Resetting it
    /// in EndBalance, EndMainBalance or TaskOver, when a quest times out, clears the progress
    /// shared by all of them, so the next quest starts at its first step.
    /// </summary>
    public static string LEVELCOUNT = "LevelCount";
    /// <summary>
    /// PlayerPrefs key behind the NoviceCount property, read and written the same way as
    /// LEVELCOUNT.
    /// </summary>
    public static string NOVICECOUNT = "NoviceCount";   

    /// <summary>
    /// Holds the component assigned in Start, which the instance property returns.
    /// </summary>
    private static NoviceTask _instance;
    /// <summary>
    /// Returns the component whose Start has run. If it is read before any Start, the getter builds
    /// one with new and keeps it until a Start replaces it.
    /// </summary>
    public static NoviceTask instance
    {
        get
        {
            // ReferenceEquals compares the raw reference, so Unity's overloaded null test for
            // destroyed objects does not apply to this check.
            if (ReferenceEquals(_instance, null))
            {
                _instance = new NoviceTask();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Step counter of whichever quest is running, shared by the novice quest and all main quests.
    /// Every get reads PlayerPrefs and returns 0 when the key has never been saved. Every set
    /// writes straight through, so a LevelCount += 1 is one read followed by one write.
    /// </summary>
    public int LevelCount
    {
        // HasKey guards the first run: without a saved key the counter starts at 0, which matches
        // none of the scrollbar branches in Update.
        get { return PlayerPrefs.HasKey(LEVELCOUNT) ? PlayerPrefs.GetInt(LEVELCOUNT) : 0; }
        set { PlayerPrefs.SetInt(LEVELCOUNT, value); }
    }

    /// <summary>
    /// Same PlayerPrefs pattern as LevelCount under the NoviceCount key, defaulting to 0 when the
    /// key is absent.
    /// </summary>
    public int NoviceCount
    {
        get { return PlayerPrefs.HasKey(NOVICECOUNT) ? PlayerPrefs.GetInt(NOVICECOUNT) : 0; }
        set { PlayerPrefs.SetInt(NOVICECOUNT, value); }
    }

    /// <summary>
    /// Runs once per scene load, so quest progress moves at most one step per load. The Find calls
    /// must come before NoviceReward and MainTaskPrompt, because those add listeners to the accept
    /// buttons and write to the count labels.
    /// </summary>
    void Start()
    {
        // From here on, instance returns this scene's component rather than any object built by
        // the getter.
        _instance = this;
        world = Prefs.currentWorld;
        subWorld = Prefs.currentSubWorld;
        level = Prefs.currentLevel;
        //新手任务窗口关闭按钮
        NewTaskAccept = NewTask.transform.Find("accept").GetComponent<Button>();
        MainTaskAccept = MainTask.transform.Find("accept").GetComponent<Button>();
        NewTaskText = Novicetask.transform.Find("NewTask").GetComponent<ScrollRect>();
        MainTaskText = Novicetask.transform.Find("MainTask").GetComponent<ScrollRect>();
        // Walks three levels down from MainTask to Scrollbar Vertical to countText, so the label
        // must keep that exact hierarchy.
        MainCountText = Novicetask.transform.Find("MainTask").Find("Scrollbar Vertical").Find("countText").GetComponent<Text>();
        TaskOverOK = TaskTimeOver.transform.Find("Image").GetComponent<Button>();
        TaskOverText = TaskTimeOver.transform.Find("Text").GetComponent<Text>();
        // Novice checks run before main quest checks, and the two groups never match the same
        // scene. The novice branches need world 0 with sub-world 0 or 1, and the main branches
        // need sub-world 2, so only one group can change LevelCount on a given load.
        NoviceReward();
        MainTaskPrompt();
        // Picks the first label from TaskManager.TheTimer. On the first frame, NoviceTime
        // overwrites both the timer visibility and this label from Timers.TimeSpeed.
        if (TaskManager.instance.TheTimer == true)
        {
            time.gameObject.SetActive(true);
            Discount.text = "25 金币";
        }
        else if (TaskManager.instance.TheTimer == false)
        {
            time.gameObject.SetActive(false);
            Discount.text = "50 金币";
        }
    }

    /// <summary>
    /// Each frame the discount label is refreshed and the deadlines are checked before the bars are
    /// sized. A quest that times out this frame therefore has LevelCount reset to 0 already, which
    /// matches no size branch below and leaves the bars as they were.
    /// </summary>
    void Update()
    {
        // Refreshes the discount state first, so TaskManager.TheTimer is current for any code that
        // reads it later in the frame.
        NoviceTime();
        TaskOver();

        // The novice bar size is (LevelCount - 1) × 0.111, rounded to three places: a count of 4
        // gives 0.333 and a count of 9 gives 0.888. Counts 1 to 3 need TaskManager.FirstGuan and
        // counts 4 to 9 need TwoGuan. A count of 0 or above 9 changes nothing.
        if (LevelCount == 1)      //第一个任务窗口到第一关
        {
            if (TaskManager.instance.FirstGuan == true)    //进入第一关内
            {
                // Rewritten every frame while the condition holds. Any other size, such as the
                // 0.333 set by AddBalance, only lasts if FirstGuan is false, which is why
                // AddBalance clears it.
                NewTaskText.verticalScrollbar.size = 0;          //图片放在最前面1-0
            }
        }
        else if (LevelCount == 2)      //第一个任务窗口到第三关
        {
            if (TaskManager.instance.FirstGuan == true)    //进入第三关内
            {
                NewTaskText.verticalScrollbar.size = 0.111f;          //图片放在第2个1-0.111
            }
        }
        else if (LevelCount == 3)      //第一个任务窗口到第五关
        {
            if (TaskManager.instance.FirstGuan == true)    //进入第五关内
            {
                NewTaskText.verticalScrollbar.size = 0.222f;          //图片放在第3个1-0.222
            }
        }
        else if (LevelCount == 4)  
        {
            // Count 4 is the first step tied to TwoGuan rather than FirstGuan. This matches
            // NoviceReward, where the branch at currentLevel 10 requires TwoGuan and moves the
            // count from 3 to 4.
            if (TaskManager.instance.TwoGuan == true)    //进入第六关内
            {
                NewTaskText.verticalScrollbar.size = 0.333f;          //图片放在第4个1-0.333
            }
        }
        else if (LevelCount == 5)      //第一个任务窗口到第八关
        {
            if (TaskManager.instance.TwoGuan == true)    //进入第八关内
            {
                NewTaskText.verticalScrollbar.size = 0.444f;          //图片放在第5个1-0.444
            }
        }
        else if (LevelCount == 6)  
        {
            if (TaskManager.instance.TwoGuan == true)    //进入第九关内
            {
                NewTaskText.verticalScrollbar.size = 0.555f;          //图片放在第6个1-0.555
            }
        }
        else if (LevelCount == 7)      //第一个任务窗口到第十一关
        {
            if (TaskManager.instance.TwoGuan == true)    //进入第十一关内
            {
                NewTaskText.verticalScrollbar.size = 0.666f;          //图片放在第7个1-0.666
            }
        }
        else if (LevelCount == 8)
        {
            if (TaskManager.instance.TwoGuan == true)    //进入第二关卡第一关
            {
                NewTaskText.verticalScrollbar.size = 0.777f;          //图片放在第8个1-0.777
            }
        }
        else if (LevelCount == 9)      //第一个任务窗口到第二关卡第二关
        {
            if (TaskManager.instance.TwoGuan == true)    //进入第二关卡第二关内
            {
                // Last novice step in this chain. Only EndBalance sets the full size of 1.
                NewTaskText.verticalScrollbar.size = 0.888f;
            }
        }


        // Same size mapping for the main quest bar, driven by the same LevelCount. It applies
        // while any of the six main-quest flags is true, so if novice and main flags are set
        // together, both bars take the same size.
        if (LevelCount == 1)      //第1个主线任务窗口到第一主线任务
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)
            {
                // A count of 1 puts the main bar at 0, its starting size, right after a main
                // quest's prompt branch assigns LevelCount = 1.
                MainTaskText.verticalScrollbar.size = 0;          //图片放在第1位
            }
        }
        else if (LevelCount == 2)      //第2个主线任务窗口到第一主线任务子关卡的第二关
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)    //进入子关卡二的第一关内
            {
                MainTaskText.verticalScrollbar.size = 0.111f;          //图片放在第2个1-0.111
            }
        }
        else if (LevelCount == 3)      //第3个主线任务窗口到第一关卡主线任务子关卡的第三关
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)    //进入子关卡二的第一三关内
            {
                MainTaskText.verticalScrollbar.size = 0.222f;          //图片放在第3个1-0.222
            }
        }
        else if (LevelCount == 4)      //第4个主线任务窗口到第一主线任务子关卡的第四关
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)    
            {
                MainTaskText.verticalScrollbar.size = 0.333f;          //图片放在第四个1-
            }
        }
        else if (LevelCount == 5)      //第5个主线任务窗口到第一主线任务的第五关
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)    
            {
                MainTaskText.verticalScrollbar.size = 0.444f;          //图片放在第五个
            }
        }
        else if (LevelCount == 6)      //第6个主线任务窗口到第一主线任务的第六关
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)    
            {
                MainTaskText.verticalScrollbar.size = 0.555f;          //图片放在第六个
            }
        }
        else if (LevelCount == 7)      //第7个主线任务窗口到第一主线任务的第七关
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)    //进入子关卡二的第一三关内
            {
                MainTaskText.verticalScrollbar.size = 0.666f;          //图片放在第7个1-0.666
            }
        }
        else if (LevelCount == 8)      //第8个主线任务窗口到第二主线任务子关卡的第八关
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)    //进入子关卡二的第一三关内
            {
                MainTaskText.verticalScrollbar.size = 0.777f;          //图片放在第8个1-0.777
            }
        }
        else if (LevelCount == 9)      //第9个主线任务窗口到第二关卡主线任务子关卡的第九关
        {
            if (TaskManager.instance.FirstMaine == true || TaskManager.instance.SecondMain == true || TaskManager.instance.ThirdMain == true || TaskManager.instance.FourthMain == true || TaskManager.instance.FifthMain == true || TaskManager.instance.SixthMain == true)       //进入子关卡二的第一三关内
            {
                // Count 9 gives 0.888. EndMainBalance sets the full size of 1 when the quest is
                // finished.
                MainTaskText.verticalScrollbar.size = 0.888f;
            }
        }


        // TaskCounts selects the reward: 1 is the novice midpoint, 2 the novice end, 3 the main
        // midpoint and 4 the main end. Each coroutine sets TaskCounts back to 0 before its first
        // yield. Because StartCoroutine runs a coroutine up to that yield at once, the checks
        // below and the next frame already see 0, and each reward starts only once.
        if (MainController.instance.TaskCounts == 1 && TaskManager.instance.IsFailNewTask == false)
        {
            StartCoroutine(AddBalance());
        }
        if (MainController.instance.TaskCounts == 2 && TaskManager.instance.IsFailNewTask == false)
        {
            StartCoroutine(EndBalance());
        }
        // Main rewards are blocked once IsFailMainTask is true. TaskOver sets it on timeout and
        // EndMainBalance sets it on completion.
        if (MainController.instance.TaskCounts == 3 && TaskManager.instance.IsFailMainTask == false)
        {
            StartCoroutine(AddMainBalance());
        }
        if (MainController.instance.TaskCounts == 4 && TaskManager.instance.IsFailMainTask == false)
        {
            StartCoroutine(EndMainBalance());
        }
    }

    /// <summary>
    /// Called every frame. Each branch compares a stored deadline with the current UTC time and
    /// fires only once, because it requires its failure flag to be false and sets that flag first.
    /// </summary>
    private void TaskOver()
    {
        // TaskTime.TimeSpeededSecond is the main quest deadline. Each main quest's prompt branch
        // sets it 60 minutes after the prompt appears.
        if (TaskTime.instance.TimeSpeededSecond < System.DateTime.UtcNow && TaskManager.instance.IsFailMainTask == false)     //未点击新手任务窗口的领取按钮
        {
            //任务失败
            TaskManager.instance.IsFailMainTask = true;
            // Clears the shared step counter, so a running novice quest loses its progress as
            // well.
            LevelCount = 0;
            TaskTimeOver.gameObject.SetActive(true);
            // The failure text has a blank line between its two parts because of the double "\n".
            TaskOverText.text = "Game task time is over!" + "\n" + "\n" + "mission failed! failed!";
            // Attaches the OK handler when the branch fires. TaskTimeOverOK only hides the two
            // panels.
            TaskOverOK.onClick.AddListener(TaskTimeOverOK);
        }
        // NewTaskTime.TimeSpeededNew is the novice deadline, which NoviceReward sets 60 minutes
        // ahead when the novice prompt appears.
        if (NewTaskTime.instance.TimeSpeededNew < System.DateTime.UtcNow && TaskManager.instance.IsFailNewTask == false)     //未点击新手任务窗口的领取按钮
        {
            TaskManager.instance.IsFailNewTask = true;
            LevelCount = 0;
            TaskTimeOver.gameObject.SetActive(true);
            // Clearing both novice level flags stops the novice scrollbar branches in Update and
            // every progress branch of NoviceReward, since all of them need one of these flags.
            TaskManager.instance.FirstGuan = false;
            TaskManager.instance.TwoGuan = false;
            TaskOverText.text = "Game task time is over!" + "\n" + "\n" + "mission failed! failed!";
            TaskOverOK.onClick.AddListener(TaskTimeOverOK);
        }
    }

    /// <summary>
    /// Click handler of TaskOverOK. It hides the timeout panel and the whole quest window, which
    /// also hides both scroll views under it.
    /// </summary>
    private void TaskTimeOverOK()
    {
        TaskTimeOver.gameObject.SetActive(false);
        Novicetask.gameObject.SetActive(false);
    }
    //计记新评
    private IEnumerator AddBalance()
    {
        MainController.instance.TaskCounts = 0;       //隐藏计步标签
        TaskManager.instance.FirstGuan = false;
        yield return new WaitForSeconds(0.5f);
        // Fixed label for the midpoint, written whatever LevelCount holds at this moment.
        CountText.text = "3" + "\n" + "/" + "\n" + "9";
        NewTaskText.verticalScrollbar.size = 0.333f;
        //第一个任务窗口的倒计时折扣-30分钟
        if (Timers.instance.TimeSpeed > System.DateTime.UtcNow)
        {
            Timers.instance.TimeSpeed = Timers.instance.TimeSpeed.AddMinutes(30);
        }
        else
        {
            // Reopens the timer display when the window had expired. NoviceTime keeps it in line
            // from the next frame on.
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            Timers.instance.TimeSpeed = System.DateTime.UtcNow.AddMinutes(30);
        }
        // Shows the coin object and starts its 1 s tween toward Ruby. The 1.5 s wait lets the
        // tween finish before the object is hidden and the 25 coins are credited.
        gameobject.SetActive(true);
        GoldText.text = "25";
        MoveTo(0f, true);
        yield return new WaitForSeconds(1.5f);
        gameobject.SetActive(false);
        CurrencyController.CreditBalance(25);
        yield return new WaitForSeconds(1f);

    }

    /// <summary>
    /// Novice completion. Before the wait, LevelCount returns to 0 and IsFailNewTask becomes true.
    /// This ends the novice deadline check in TaskOver, every NoviceReward branch except the prompt
    /// branch, and the novice reward triggers in Update.
    /// </summary>
    private IEnumerator EndBalance()
    {
        LevelCount = 0;
        // Clearing TwoGuan stops the novice bar branches for counts 4 to 9 from overriding the
        // full size set below.
        TaskManager.instance.TwoGuan = false;
        TaskManager.instance.IsFailNewTask = true;
        MainController.instance.TaskCounts = 0;       //隐藏计步标签
        yield return new WaitForSeconds(0.5f);
        CountText.text = "9" + "\n" + "/" + "\n" + "9";
        NewTaskText.verticalScrollbar.size = 1;
        //第二个任务窗口的倒计时折扣-60分钟
        if (Timers.instance.TimeSpeed > System.DateTime.UtcNow)
        {
            Timers.instance.TimeSpeed = Timers.instance.TimeSpeed.AddMinutes(60);
        }
        else
        {
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            Timers.instance.TimeSpeed = System.DateTime.UtcNow.AddMinutes(60);
        }
        // Same coin animation as AddBalance. Here 100 coins are credited, and the novice scroll
        // view is hidden afterward.
        gameobject.SetActive(true);
        GoldText.text = "100";
        MoveTo(0f, true);
        yield return new WaitForSeconds(1.5f);
        gameobject.SetActive(false);
        CurrencyController.CreditBalance(100);
        NewTaskText.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Runs once from Start and takes at most one branch of the else-if chain, keyed on world 0 and
    /// the current sub-world and level. The step branches share one rule: if
    /// MainController.TaskCount is 1 and LevelCount equals the step that level expects, the label
    /// shows LevelCount and the counter goes up by one; otherwise the label shows LevelCount - 1
    /// and the counter stays. Example at currentLevel 8: a count of 1 shows 1 / 9 and becomes 2,
    /// and loading that level again shows 1 / 9 and keeps 2.
    /// </summary>
    private void NoviceReward()
    {
        if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 7 && TaskManager.instance.FirstGuan == true
            && TaskManager.instance.NewTaskPrompt == true)              //过第一关13第
        {
            
            // Prompt branch, taken while TaskManager.NewTaskPrompt is true. CloseNewTask clears
            // that flag, so the next load of the same level takes the progress branch below.
            NewTask.gameObject.SetActive(true);
            // Starts the 60-minute novice deadline that TaskOver checks. Each pass through this
            // branch restarts it.
            NewTaskTime.instance.TimeSpeededNew = System.DateTime.UtcNow.AddMinutes(60);       //1任务窗口倒计时开始-60分钟
            // Arms the novice timeout check in TaskOver and the progress branches below, all of
            // which require IsFailNewTask to be false.
            TaskManager.instance.IsFailNewTask = false;
            Linedrawer.gameObject.SetActive(false);
            // CloseNewTask, run from the accept button, is what moves the quest out of the prompt
            // state.
            NewTaskAccept.onClick.AddListener(CloseNewTask);           //提示窗口关闭按钮
            // Adds one to the stored count. From a cleared count of 0 this gives 1, which the next
            // branch displays as 0 / 9.
            LevelCount += 1;      //第一次任务经过两关
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 7 && TaskManager.instance.FirstGuan == true
            && TaskManager.instance.IsFailNewTask == false)              //过第一关13第
        {
            // Same level after the prompt has been dismissed. It hides the prompt, opens the
            // novice view and turns the timer on; the label shows LevelCount - 1, so a count of 1
            // reads 0 / 9.
            NewTask.gameObject.SetActive(false);          //关闭首页新手任务
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            TaskManager.instance.TheTimer = true;
            time.gameObject.SetActive(true);
            Discount.gameObject.SetActive(true);
            CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";       
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 8 && TaskManager.instance.FirstGuan == true
            && TaskManager.instance.IsFailNewTask == false)              //过第一关13第
        {
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            // Step 1: at currentLevel 8, a count of 1 moves to 2 when TaskCount is 1.
            if (MainController.instance.TaskCount == 1 && LevelCount == 1)      //第一次领取奖励任务经过了通关第一ARM
            {
                CountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                // Assigning the counter to itself writes the same value back to PlayerPrefs, so
                // the count does not change on this path.
                LevelCount = LevelCount;
            }
        }

        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 9 && TaskManager.instance.FirstGuan == true
            && TaskManager.instance.IsFailNewTask == false)              //过第一关13第
        {
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            // Step 2: at currentLevel 9, a count of 2 moves to 3. Either way the label reads 2 /
            // 9.
            if (MainController.instance.TaskCount == 1 && LevelCount == 2)      //第一次领取奖励任务经过了通关第一ARM
            {
                CountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 10 && TaskManager.instance.TwoGuan == true
             && TaskManager.instance.IsFailNewTask == false)              //过第一关13第
        {
            // From currentLevel 10 on, the branches need TwoGuan instead of FirstGuan, and they
            // also hide the novice gift image.
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            NewTaskGift.gameObject.SetActive(false);
            // Step 3: a count of 3 moves to 4, the first count that Update ties to TwoGuan.
            if (MainController.instance.TaskCount == 1 && LevelCount == 3)      //第一次领取奖励任务经过了通关第一QWE
            {
                CountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 0 && Prefs.currentLevel == 11 && TaskManager.instance.TwoGuan == true
            && TaskManager.instance.IsFailNewTask == false)              //过第一关13第
        {
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            NewTaskGift.gameObject.SetActive(false);
            // Step 4: a count of 4 moves to 5, which Update shows as a bar size of 0.444.
            if (MainController.instance.TaskCount == 1 && LevelCount == 4)      //第一次领取奖励任务经过了通关第一QWE
            {
                CountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 1 && Prefs.currentLevel == 0 && TaskManager.instance.TwoGuan == true
             && TaskManager.instance.IsFailNewTask == false)              //过第一关13第
        {
            // Sub-world 1, level 0 continues the chain: a count of 5 moves to 6.
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            NewTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 5)      //第一次领取奖励任务经过了通关第一QWE
            {
                CountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 1 && Prefs.currentLevel == 1
             && TaskManager.instance.TwoGuan == true && TaskManager.instance.IsFailNewTask == false)              //过第一关13第
        {
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            NewTaskGift.gameObject.SetActive(false);
            // Step 6: a count of 6 moves to 7.
            if (MainController.instance.TaskCount == 1 && LevelCount == 6)      //第一次领取奖励任务经过了通关第一QWE
            {
                CountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 1 && Prefs.currentLevel == 2
             && TaskManager.instance.TwoGuan == true && TaskManager.instance.IsFailNewTask == false)              //过第一关13第.
        {
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            NewTaskGift.gameObject.SetActive(false);
            // Step 7: a count of 7 moves to 8.
            if (MainController.instance.TaskCount == 1 && LevelCount == 7)      //第一次领取奖励任务经过了通关第一QWE
            {
                CountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 1 && Prefs.currentLevel == 3
            && TaskManager.instance.TwoGuan == true && TaskManager.instance.IsFailNewTask == false)              //过第一关13第
        {
            Novicetask.gameObject.SetActive(true);
            NewTaskText.gameObject.SetActive(true);
            NewTaskGift.gameObject.SetActive(false);
            // Last novice step: a count of 8 moves to 9, which Update shows as a bar size of
            // 0.888. The full bar and the 100-coin reward come from EndBalance.
            if (MainController.instance.TaskCount == 1 && LevelCount == 8)      //第一次领取奖励任务经过了通关第一QWE
            {
                CountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                CountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
    }


    /// <summary>
    /// Called every frame. It keeps the timer display, the discount label and TaskManager.TheTimer
    /// in line with Timers.TimeSpeed. At the exact instant the deadline equals the current time,
    /// neither branch runs and the previous state stays.
    /// </summary>
    private void NoviceTime()
    {
        if (Timers.instance.TimeSpeed < System.DateTime.UtcNow)
        {
            time.gameObject.SetActive(false);
            Discount.text = "50 Coin";
            // TheTimer mirrors whether the discount window is open, and Start reads it to set the
            // first label of a scene.
            TaskManager.instance.TheTimer = false;
        }
        else if (Timers.instance.TimeSpeed > System.DateTime.UtcNow)
        {
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            TaskManager.instance.TheTimer = true;
        }

    }
    /// <summary>
    /// Accept handler of the novice prompt. It hides the prompt, opens the novice view and clears
    /// NewTaskPrompt so NoviceReward takes its progress branch next time. It also starts a fresh
    /// 30-minute discount window from now, replacing any time left rather than adding to it.
    /// </summary>
    private void CloseNewTask()
    {             //新手任务的接收关闭按钮开启
        NewTask.gameObject.SetActive(false);
        // Brings back the line drawer that the prompt branch hid.
        Linedrawer.gameObject.SetActive(true);
        Novicetask.gameObject.SetActive(true);          //开启新手任务提示窗口
        NewTaskText.gameObject.SetActive(true);
        TaskManager.instance.TheTimer = true;
        TaskManager.instance.NewTaskPrompt = false;
        time.gameObject.SetActive(true);
        Discount.text = "25 Coin";
        Timers.instance.TimeSpeed = System.DateTime.UtcNow.AddMinutes(30);
    }
    /**主线任务提示*/

    private void MainTaskPrompt()
    {
        // The six checks differ in Prefs.currentWorld, 0 to 5, all at sub-world 2, so at most one
        // of them matches a scene. The last step of each quest arms the prompt flag of the next
        // one, and that flag is only read when the next world's first level is loaded.
        FirstMainTask();
        SecondMainTask();
        ThirdMainTask();
        FourthMianTask();
        FifthMainTask();
        SixMainTask();
    }

    /// <summary>
    /// Accept handler shared by all six main-quest prompts. It hides the prompt and opens the main
    /// view, then lengthens the discount window by 30 minutes or starts a new one. Finally it
    /// clears all six prompt flags, so each quest's prompt branch stays off until its flag is set
    /// again.
    /// </summary>
    private void CloseMainTask()
    {             //关闭第1主线任务的特效窗口，显示任务窗口
        MainTask.gameObject.SetActive(false);
        Linedrawer.gameObject.SetActive(true);
        Novicetask.gameObject.SetActive(true);          //开启新手任务提示窗口
        MainTaskText.gameObject.SetActive(true);
        // Same extend-or-restart rule as AddBalance: a window with 15 minutes left ends 45 minutes
        // from now.
        if (Timers.instance.TimeSpeed > System.DateTime.UtcNow)
        {
            Timers.instance.TimeSpeed = Timers.instance.TimeSpeed.AddMinutes(30);
        }
        else
        {
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            Timers.instance.TimeSpeed = System.DateTime.UtcNow.AddMinutes(30);

        }
        TaskManager.instance.TheTimer = true;
        TaskManager.instance.MainTaskPromptFir = false;
        TaskManager.instance.MainTaskPromptSec = false;
        TaskManager.instance.MainTaskPromptThi = false;
        TaskManager.instance.MainTaskPromptFou = false;
        TaskManager.instance.MainTaskPromptFif = false;
        TaskManager.instance.MainTaskPromptSix = false;
        // Sets the timer display and label again after both branches, so they show the discount
        // state even when the window was only lengthened.
        time.gameObject.SetActive(true);
        Discount.text = "25 Coin";
    }

    //计记主线任务
    private IEnumerator AddMainBalance()
    {
        MainController.instance.TaskCounts = 0;       //隐藏计步标签
        MainCountText.text = "3" + "\n" + "/" + "\n" + "9";
        // Update only rewrites this size while LevelCount is between 1 and 9 and a main-quest flag
        // is set, so the 0.333 can be replaced on the next frame.
        MainTaskText.verticalScrollbar.size = 0.333f;
        yield return new WaitForSeconds(0.5f);
        gameobject.SetActive(true);
        GoldText.text = "25";
        MoveTo(0f, true);
        yield return new WaitForSeconds(1.5f);
        gameobject.SetActive(false);
        CurrencyController.CreditBalance(25);
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Main quest completion. It clears LevelCount and may set one of two gift flags. It then marks
    /// the quest as ended through IsFailMainTask, which stops TaskOver's main deadline check, every
    /// main progress branch and the main reward triggers in Update. Finally it fills the bar and
    /// credits 100 coins.
    /// </summary>
    private IEnumerator EndMainBalance()
    {
        LevelCount = 0;
        // With IsNoviceGift and IsBuyOneGift both false, IsNomOneGift is set. Otherwise
        // IsNomTwoGift is set only when IsNomOneGift, IsNoviceGift and IsBuyTwoGift are all false;
        // for example, IsBuyOneGift true with the other three false sets IsNomTwoGift. With
        // IsNoviceGift true, neither flag changes.
        if (TaskManager.instance.IsNoviceGift == false && TaskManager.instance.IsBuyOneGift == false)
        {
            TaskManager.instance.IsNomOneGift = true;
        }
        else if (TaskManager.instance.IsNomOneGift == false && TaskManager.instance.IsNoviceGift == false && TaskManager.instance.IsBuyTwoGift == false)
        {
            TaskManager.instance.IsNomTwoGift = true;
        }
        TaskManager.instance.IsFailMainTask = true;                                       //第1主线任务结束
        MainController.instance.TaskCounts = 0;       //隐藏计步标签
        MainCountText.text = "9" + "\n" + "/" + "\n" + "9";
        MainTaskText.verticalScrollbar.size = 1f;
        yield return new WaitForSeconds(0.5f);
        // Lengthens the discount window by 30 minutes or opens a new 30-minute one, as
        // CloseMainTask does.
        if (Timers.instance.TimeSpeed > System.DateTime.UtcNow)
        {
            Timers.instance.TimeSpeed = Timers.instance.TimeSpeed.AddMinutes(30);
        }
        else
        {
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            Timers.instance.TimeSpeed = System.DateTime.UtcNow.AddMinutes(30);
        }
        // Same 1 s tween and 1.5 s wait as AddMainBalance, here with 100 coins.
        gameobject.SetActive(true);
        GoldText.text = "100";
        MoveTo(0f, true);
        yield return new WaitForSeconds(1.5f);
        gameobject.SetActive(false);
        CurrencyController.CreditBalance(100);
        yield return new WaitForSeconds(1f);
    }

    //第1主线关
    private void FirstMainTask()
    {
        if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.FirstMaine == true
            && TaskManager.instance.MainTaskPromptFir == true)              //进入第1主线任务第一关
        {

            // Prompt branch. It starts the 60-minute main deadline that TaskOver checks, clears
            // IsFailMainTask so timeouts and progress apply again, and hooks the accept button.
            MainTask.gameObject.SetActive(true);
            TaskTime.instance.TimeSpeededSecond = System.DateTime.UtcNow.AddMinutes(60);       //第1主线任倒计时开始-60分钟
            TaskManager.instance.IsFailMainTask = false;
            Linedrawer.gameObject.SetActive(false);
            MainTaskAccept.onClick.AddListener(CloseMainTask);           //第1主线特效窗提示窗口关闭按钮
            // Assigns 1 rather than adding, so any count left over from the novice quest or an
            // earlier main quest is replaced.
            LevelCount = 1;      //第1主线过2关
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.FirstMaine == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第1主线任务
        {
            // After the prompt is accepted, the same level shows the main view with the discount
            // running. A count of 1 reads 0 / 9.
            MainTask.gameObject.SetActive(false);          //进入第1主线任务任务窗口内
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            TaskManager.instance.TheTimer = true;
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 1 && TaskManager.instance.FirstMaine == true
            && TaskManager.instance.IsFailMainTask == false)              //第1主线任务子关卡的第二关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            // Step 1 at currentLevel 1: a count of 1 becomes 2 when TaskCount is 1. Any other
            // combination shows the count minus one and keeps it.
            if (MainController.instance.TaskCount == 1 && LevelCount == 1)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 2 && TaskManager.instance.FirstMaine == true
            && TaskManager.instance.IsFailMainTask == false)              //第1主线任务子关卡的第三关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 2)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 3 && TaskManager.instance.FirstMaine == true
            && TaskManager.instance.IsFailMainTask == false)              //第1主线任务子关卡的第四关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            // From currentLevel 3 on, each step also hides the main gift image.
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 3)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 4 && TaskManager.instance.FirstMaine == true
            && TaskManager.instance.IsFailMainTask == false)              //第1主线任务子关卡的第五关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 4)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 &&
            Prefs.currentLevel == 5 && TaskManager.instance.FirstMaine == true && TaskManager.instance.IsFailMainTask == false)              //第1主线任务子关卡的第六关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 5)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 6
            && TaskManager.instance.FirstMaine == true && TaskManager.instance.IsFailMainTask == false)              //第1主线任务子关卡的第七关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 6)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 7 && TaskManager.instance.FirstMaine == true
            && TaskManager.instance.IsFailMainTask == false)              //第1主线任务子关卡的第八关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 7)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 0 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 8 && TaskManager.instance.FirstMaine == true
            && TaskManager.instance.IsFailMainTask == false)              //第1主线任务子关卡的第九关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 8)      //第一次领取奖励任务经过了通关第一QWE
            {
                // Last step: a count of 8 shows 8 / 9 and becomes 9, which Update turns into a bar
                // size of 0.888.
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
            // Set whether or not the step advanced, so merely loading level 8 of this quest arms
            // the second quest's prompt.
            TaskManager.instance.MainTaskPromptSec = true;
        }
    }

    //进入第2主线任务
    private void SecondMainTask()
    {
        // Second main quest: the same branches as FirstMainTask for world 1, sub-world 2. It
        // starts from MainTaskPromptSec and arms MainTaskPromptThi at level 8.
        if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.SecondMain == true
            && TaskManager.instance.MainTaskPromptSec == true)              //进入第2主线任务的第2主线任务第一关
        {

            MainTask.gameObject.SetActive(true);
            // Restarts the shared main deadline in TaskTime, so a timeout here is handled by the
            // same TaskOver branch as in the first quest.
            TaskTime.instance.TimeSpeededSecond = System.DateTime.UtcNow.AddMinutes(60);       //第1主线任倒计时开始-60分钟
            TaskManager.instance.IsFailMainTask = false;
            Linedrawer.gameObject.SetActive(false);
            MainTaskAccept.onClick.AddListener(CloseMainTask);           //第1主线特效窗提示窗口关闭按钮
            // Starts this quest's count at 1, whatever the first quest left behind.
            LevelCount = 1;      //第1主线过2关
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.SecondMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务的第一主线任务主任务窗口
        {
            // Progress view at level 0 once the prompt is closed. A count of 1 reads 0 / 9.
            MainTask.gameObject.SetActive(false);          //进入第1主线任务任务窗口内
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            TaskManager.instance.TheTimer = true;
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 1 && TaskManager.instance.SecondMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第二关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            // Step 1 at currentLevel 1: the count moves from 1 to 2 when TaskCount is 1.
            if (MainController.instance.TaskCount == 1 && LevelCount == 1)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 2 && TaskManager.instance.SecondMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第三关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 2)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 3 && TaskManager.instance.SecondMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第四关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 3)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 4 && TaskManager.instance.SecondMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第五关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 4)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 &&
            Prefs.currentLevel == 5 && TaskManager.instance.SecondMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第六关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 5)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 6
            && TaskManager.instance.SecondMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第七关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 6)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 7 && TaskManager.instance.SecondMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第八关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 7)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 1 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 8 && TaskManager.instance.SecondMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第九关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            // Last step: the count moves from 8 to 9 and the bar goes to 0.888 on the next frame.
            if (MainController.instance.TaskCount == 1 && LevelCount == 8)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
            // Arms the third quest's prompt whenever level 8 of this quest is loaded with the
            // quest still active.
            TaskManager.instance.MainTaskPromptThi = true;
        }
    }

    //进入第3主线任务
    private void ThirdMainTask()
    {
        // Third main quest for world 2, sub-world 2. It is armed by MainTaskPromptThi and arms
        // MainTaskPromptFou.
        if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.ThirdMain == true
            && TaskManager.instance.MainTaskPromptThi == true)              //进入第2主线任务的第2主线任务第一关
        {

            MainTask.gameObject.SetActive(true);
            // New 60-minute main deadline, replacing whatever TaskTime held.
            TaskTime.instance.TimeSpeededSecond = System.DateTime.UtcNow.AddMinutes(60);       //第1主线任倒计时开始-60分钟
            TaskManager.instance.IsFailMainTask = false;
            Linedrawer.gameObject.SetActive(false);
            MainTaskAccept.onClick.AddListener(CloseMainTask);           //第1主线特效窗提示窗口关闭按钮
            // The count restarts at 1 for this quest.
            LevelCount = 1;      //第1主线过2关
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.ThirdMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务的第一主线任务主任务窗口
        {
            MainTask.gameObject.SetActive(false);          //进入第1主线任务任务窗口内
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            TaskManager.instance.TheTimer = true;
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 1 && TaskManager.instance.ThirdMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第二关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 1)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 2 && TaskManager.instance.ThirdMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第三关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            // Step 2 at currentLevel 2: the count moves from 2 to 3. Whether or not it moves, the
            // label reads 2 / 9.
            if (MainController.instance.TaskCount == 1 && LevelCount == 2)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 3 && TaskManager.instance.ThirdMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第四关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            // The gift image is hidden from currentLevel 3 on, as in the other main quests.
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 3)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 4 && TaskManager.instance.ThirdMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第五关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 4)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 &&
            Prefs.currentLevel == 5 && TaskManager.instance.ThirdMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第六关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 5)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 6
            && TaskManager.instance.ThirdMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第七关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 6)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 7 && TaskManager.instance.ThirdMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第八关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 7)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 2 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 8 && TaskManager.instance.ThirdMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第九关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 8)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
            // Arms the fourth quest's prompt.
            TaskManager.instance.MainTaskPromptFou = true;
        }
    }

    //进入第4主线任务
    private void FourthMianTask()
    {
        // Fourth main quest for world 3, sub-world 2. It is armed by MainTaskPromptFou and arms
        // MainTaskPromptFif.
        if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.FourthMain == true
            && TaskManager.instance.MainTaskPromptFou == true)              //进入第2主线任务的第2主线任务第一关
        {

            MainTask.gameObject.SetActive(true);
            // New 60-minute main deadline for this quest.
            TaskTime.instance.TimeSpeededSecond = System.DateTime.UtcNow.AddMinutes(60);       //第1主线任倒计时开始-60分钟
            TaskManager.instance.IsFailMainTask = false;
            Linedrawer.gameObject.SetActive(false);
            MainTaskAccept.onClick.AddListener(CloseMainTask);           //第1主线特效窗提示窗口关闭按钮
            // The count restarts at 1.
            LevelCount = 1;      //第1主线过2关
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.FourthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务的第一主线任务主任务窗口
        {
            MainTask.gameObject.SetActive(false);          //进入第1主线任务任务窗口内
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            TaskManager.instance.TheTimer = true;
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 1 && TaskManager.instance.FourthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第二关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 1)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 2 && TaskManager.instance.FourthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第三关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 2)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 3 && TaskManager.instance.FourthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第四关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 3)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 4 && TaskManager.instance.FourthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第五关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            // Step 4: the count moves from 4 to 5, which Update then shows as a bar size of 0.444.
            if (MainController.instance.TaskCount == 1 && LevelCount == 4)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 &&
            Prefs.currentLevel == 5 && TaskManager.instance.FourthMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第六关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 5)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 6
            && TaskManager.instance.FourthMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第七关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 6)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 7 && TaskManager.instance.FourthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第八关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 7)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 3 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 8 && TaskManager.instance.FourthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第九关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 8)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
            // Arms the fifth quest's prompt.
            TaskManager.instance.MainTaskPromptFif = true;
        }
    }

    //进入第5主线任务
    private void FifthMainTask()
    {
        // Fifth main quest for world 4, sub-world 2. It is armed by MainTaskPromptFif and arms
        // MainTaskPromptSix.
        if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.FifthMain == true
            && TaskManager.instance.MainTaskPromptFif == true)              //进入第2主线任务的第2主线任务第一关
        {

            MainTask.gameObject.SetActive(true);
            // New 60-minute main deadline for this quest.
            TaskTime.instance.TimeSpeededSecond = System.DateTime.UtcNow.AddMinutes(60);       //第1主线任倒计时开始-60分钟
            TaskManager.instance.IsFailMainTask = false;
            Linedrawer.gameObject.SetActive(false);
            MainTaskAccept.onClick.AddListener(CloseMainTask);           //第1主线特效窗提示窗口关闭按钮
            // The count restarts at 1.
            LevelCount = 1;      //第1主线过2关
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.FifthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务的第一主线任务主任务窗口
        {
            MainTask.gameObject.SetActive(false);          //进入第1主线任务任务窗口内
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            TaskManager.instance.TheTimer = true;
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 1 && TaskManager.instance.FifthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第二关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 1)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 2 && TaskManager.instance.FifthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第三关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 2)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 3 && TaskManager.instance.FifthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第四关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 3)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 4 && TaskManager.instance.FifthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第五关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 4)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 &&
            Prefs.currentLevel == 5 && TaskManager.instance.FifthMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第六关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            // Step 5: the count moves from 5 to 6, giving a bar size of 0.555.
            if (MainController.instance.TaskCount == 1 && LevelCount == 5)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 6
            && TaskManager.instance.FifthMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第七关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 6)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 7 && TaskManager.instance.FifthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第八关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 7)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 4 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 8 && TaskManager.instance.FifthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第九关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 8)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
            // Arms the sixth quest's prompt.
            TaskManager.instance.MainTaskPromptSix = true;
        }
    }

    //进入第6主线任务
    private void SixMainTask()
    {
        // Sixth and last main quest, for world 5, sub-world 2, armed by MainTaskPromptSix. Its
        // level 8 step sets no further prompt flag, so the chain of main-quest prompts ends here.
        if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.SixthMain == true
            && TaskManager.instance.MainTaskPromptSix == true)              //进入第2主线任务的第2主线任务第一关
        {

            MainTask.gameObject.SetActive(true);
            // New 60-minute main deadline for this quest.
            TaskTime.instance.TimeSpeededSecond = System.DateTime.UtcNow.AddMinutes(60);       //第1主线任倒计时开始-60分钟
            TaskManager.instance.IsFailMainTask = false;
            Linedrawer.gameObject.SetActive(false);
            MainTaskAccept.onClick.AddListener(CloseMainTask);           //第1主线特效窗提示窗口关闭按钮
            // The count restarts at 1.
            LevelCount = 1;      //第1主线过2关
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 0 && TaskManager.instance.SixthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务的第一主线任务主任务窗口
        {
            MainTask.gameObject.SetActive(false);          //进入第1主线任务任务窗口内
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            TaskManager.instance.TheTimer = true;
            time.gameObject.SetActive(true);
            Discount.text = "25 Coin";
            MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 1 && TaskManager.instance.SixthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第二关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 1)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 2 && TaskManager.instance.SixthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第三关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            if (MainController.instance.TaskCount == 1 && LevelCount == 2)      //第一次领取奖励任务经过了通关第一ARM
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 3 && TaskManager.instance.SixthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第四关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 3)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 4 && TaskManager.instance.SixthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第五关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 4)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 &&
            Prefs.currentLevel == 5 && TaskManager.instance.SixthMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第六关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 5)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 6
            && TaskManager.instance.SixthMain == true && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第七关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            // Step 6: the count moves from 6 to 7.
            if (MainController.instance.TaskCount == 1 && LevelCount == 6)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 7 && TaskManager.instance.SixthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第八关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            if (MainController.instance.TaskCount == 1 && LevelCount == 7)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
        else if (Prefs.currentWorld == 5 && Prefs.currentSubWorld == 2 && Prefs.currentLevel == 8 && TaskManager.instance.SixthMain == true
            && TaskManager.instance.IsFailMainTask == false)              //进入第2主线任务内子关卡的第九关
        {
            Novicetask.gameObject.SetActive(true);
            MainTaskText.gameObject.SetActive(true);
            MainTaskGift.gameObject.SetActive(false);
            // Last step of the last quest. The count reaches 9, and no flag is set after it.
            if (MainController.instance.TaskCount == 1 && LevelCount == 8)      //第一次领取奖励任务经过了通关第一QWE
            {
                MainCountText.text = (LevelCount) + "" + "\n" + "/" + "\n" + "9";
                LevelCount += 1;
            }
            else
            {
                MainCountText.text = (LevelCount - 1) + "" + "\n" + "/" + "\n" + "9";
                LevelCount = LevelCount;
            }
        }
    }
    /// <summary>
    /// Coin object that every reward coroutine shows, tweens and hides again.
    /// </summary>
    public GameObject gameobject;
    /// <summary>
    /// Only its local position is read, as the end point of the coin tween.
    /// </summary>
    public GameObject Ruby;
    /// <summary>
    /// Tween length in seconds. The reward coroutines wait 1.5 s, so the tween ends before they
    /// hide the coin.
    /// </summary>
    private float animationDuration = 1.0f;
    /// <summary>
    /// Starts an iTween move of the coin from where it stands to Ruby's local position over
    /// animationDuration. The end point is read when the call is made, so a later move of Ruby does
    /// not change a running tween.
    /// </summary>
    private void MoveTo(float delay, bool deactivateLater)
    {
        Hashtable hash = new Hashtable();
        // islocal makes iTween treat the position as local coordinates, matching
        // Ruby.transform.localPosition.
        hash.Add("islocal", true);
        hash.Add("position", Ruby.transform.localPosition);
        hash.Add("time", animationDuration);
        hash.Add("looptype", iTween.LoopType.none);
        // Names the message iTween sends when the move ends.
        hash.Add("oncomplete", "OnMovingCompleted");
        iTween.MoveTo(gameobject, hash);
    }

    /// <summary>
    /// 关闭奖励窗口
    /// </summary>
    public void CloseTaskReward()
    {
        // Plays the default button sound and does nothing else.
        Sound.instance.PlayButton(Sound.Button.Default);
    }
    public void CloseTaskRewardFirst()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        // After the sound, opens the RankUs panel.
        RankUs.gameObject.SetActive(true);
    }
    public void CloseTaskRewardTwo()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        // Replaces the current dialog with the Win dialog.
        DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
    }
    /// <summary>
    /// 任务打开商店，然后关闭，打开商店
    /// </summary>
    public void CloseTaskRewardThird()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        // Without IsAllSale, it sets IsBackWin and IsBuyGift and requests the Shop dialog in
        // DONT_SHOW_IF_OTHERS_SHOWING mode. With IsAllSale, it shows the Win dialog in place of
        // the current one.
        if (PlayerData.instance.IsAllSale == false)
        {                                                                                                     //没有购买最优惠礼包
        TaskManager.instance.IsBackWin = true;
        TaskManager.instance.IsBuyGift = true;
        DialogController.instance.ShowDialog(DialogType.Shop, DialogShow.DONT_SHOW_IF_OTHERS_SHOWING);
        }
        else if (PlayerData.instance.IsAllSale == true)
        {
            DialogController.instance.ShowDialog(DialogType.Win, DialogShow.REPLACE_CURRENT);
            
        }
    }
}
