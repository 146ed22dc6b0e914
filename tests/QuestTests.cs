/*
 * Drives the novice and main quests, the discount timer, side quests, gift packs and fast-word
 * bonus through a scene built in code, and checks what the canvas shows and what the currency
 * balance becomes. QuestScene.Enter writes the world, sub-world and level to Prefs and the two
 * task counters to player prefs, remembers whether side-quest objects are wanted, then loads the
 * Level scene whose builder wires each component to named child objects. The tests then set
 * singleton fields such as deadlines, counters and flags, advance the host by steps or seconds,
 * click buttons by path and read labels back through the QuestScene helpers. An absence check also
 * passes for an object that exists but is inactive, since GameObject.Find skips inactive objects.
 * Every test in the file ends by asserting that Host.errors is empty.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A level scene as the board's scene holds the quest, discount, side-quest and gift objects.
static class QuestScene
{
    /// <summary>
    /// Read by Build, which takes no parameters, so Enter must set it before loading the scene; it
    /// keeps its value until the next Enter, which sets it back to false unless side is passed.
    /// </summary>
    static bool withSide;

    public static void Enter(int world, int sub, int level, int taskCount = 0, int taskCounts = 0, bool side = false)
    {
        // Level coordinates and both task counters are written before the load, so the scene's
        // components find them already set.
        Prefs.currentWorld = world;
        Prefs.currentSubWorld = sub;
        Prefs.currentLevel = level;
        PlayerPrefs.SetInt(MainController.TASKCOUNT, taskCount);
        PlayerPrefs.SetInt(MainController.TASKCOUNTS, taskCounts);
        withSide = side;
        // The Level scene is registered only the first time; later calls reuse its index, and each
        // call loads it again.
        if (Host.SceneIndex("Level") < 0) Host.AddScene("Level", Build);
        Host.LoadScene(Host.SceneIndex("Level"));
        // One step after loading lets the new scene run before the caller asserts on it.
        Host.Step();
    }

    static void Build()
    {
        // Each component below goes on a named object, and those names form the paths the tests
        // pass to GameObject.Find, such as Canvas/CountText.
        var sound = Scene.Make("Sound").AddComponent<Sound>();
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.buttonClips = new[] { new AudioClip() };
        var canvas = Scene.Make("Canvas").transform;
        var win = Host.Prefab(HomeScene.SimpleDialog<Dialog>("Win", "Well done!"));
        // All four base dialog slots hold the same Win prefab; the tests find its copy under the
        // canvas as Canvas/Win(Clone).
        canvas.gameObject.AddComponent<DialogController>().baseDialogs = new Dialog[] { win, win, win, win };
        canvas.gameObject.AddComponent<MainController>();

        // NoviceTask gets the window container, both accept prompts, the failure panel and the
        // shared labels; Timers, SideQuests and the gift countdowns are later given some of these
        // same objects.
        var t = Scene.Make("NoviceTask", canvas).AddComponent<NoviceTask>();
        t.Novicetask = Scene.Make("Novicetask", canvas, false);
        // Both quest windows sit under Novicetask, so a window counts as shown only while it and
        // Novicetask are active, and its time label is reached as
        // Canvas/Novicetask/<window>/TaskTime1 or TaskTime2.
        Window("NewTask", "TaskTime1", t.Novicetask.transform).gameObject.AddComponent<NewTaskTime>();
        var main = Window("MainTask", "TaskTime2", t.Novicetask.transform);
        main.gameObject.AddComponent<TaskTime>();
        // The main window's step count lives under its scrollbar, which gives the long
        // MainQuestTests.Count path.
        Scene.Label("countText", main.verticalScrollbar.transform, "");
        t.NewTask = Prompt("NewTask", canvas);
        t.MainTask = Prompt("MainTask", canvas);
        // The failure panel's OK is a button named Image, clicked by the tests as
        // Canvas/TaskTimeOver/Image; its Text child carries the failure message.
        t.TaskTimeOver = Scene.Make("TaskTimeOver", canvas, false).AddComponent<Image>();
        Scene.Button("Image", t.TaskTimeOver.transform, "OK");
        Scene.Label("Text", t.TaskTimeOver.transform, "");
        t.CountText = Scene.Label("CountText", canvas, "");
        t.GoldText = Scene.Label("GoldText", canvas, "");
        t.time = Scene.Label("Time", canvas, "");
        t.Discount = Scene.Label("Discount", canvas, "");
        t.Linedrawer = Scene.Make("Linedrawer", canvas);
        t.RankUs = Scene.Make("RankUs", canvas, false).AddComponent<Image>();
        t.gameobject = Scene.Make("Reward", canvas, false);
        t.Ruby = Scene.Make("Ruby", canvas);
        t.NewTaskGift = Scene.Make("NewTaskGift", canvas).AddComponent<Image>();
        t.MainTaskGift = Scene.Make("MainTaskGift", canvas).AddComponent<Image>();
        // Timers writes to the same Time label as NoviceTask, which the discount tests read as
        // Canvas/Time.
        Scene.Make("Timers", canvas).AddComponent<Timers>().timeText = t.time;

        var gifts = Scene.Make("Gifts", canvas).AddComponent<GiftController>();
        gifts.NoviceGift = Scene.Make("NoviceGift", canvas, false);
        // Clicking Canvas/NoveicGift calls OpenGift and clicking Canvas/NoviceGift/Close calls
        // CloseGift.
        Scene.Button("Close", gifts.NoviceGift.transform, "Close", gifts.CloseGift);
        gifts.NoveicGift = Scene.Button("NoveicGift", canvas, "Gift", gifts.OpenGift, false).gameObject;
        // Each of the three countdown components gets its own gift object and a Time label under
        // it, read by the tests as Canvas/<gift>/Time.
        var c0 = gifts.NoveicGift.AddComponent<GiftCountDown>();
        c0.NoviceGift = gifts.NoveicGift;
        c0.NoviceGiftText = Scene.Label("Time", c0.transform, "");
        var c1 = (gifts.NomOneGift = Scene.Make("NomOneGift", canvas, false)).AddComponent<FirstGiftCountDown>();
        c1.NomOneGift = gifts.NomOneGift;
        c1.NomOneGiftText = Scene.Label("Time", c1.transform, "");
        var c2 = (gifts.NomTwoGift = Scene.Make("NomTwoGift", canvas, false)).AddComponent<SecondGiftCountDown>();
        c2.NomTwoGift = gifts.NomTwoGift;
        c2.NomTwoGiftText = Scene.Label("Time", c2.transform, "");
        // Without side the scene has no SideQuests component or Sidequests panel, so the novice,
        // main, discount and gift tests run without them.
        if (!withSide) return;

        var s = Scene.Make("SideQuests", canvas).AddComponent<SideQuests>();
        s.Sidequest = Scene.Make("Sidequests", canvas, false).AddComponent<Image>();
        s.Sidequest.gameObject.AddComponent<SideQuestsTime>();
        // Builds Sidequests/Word and Sidequests/Level, each with a Text child for progress and a
        // clock child, TaskTime3 or TaskTime4, for the deadline.
        foreach (var (task, clock) in new[] { ("Word", "TaskTime3"), ("Level", "TaskTime4") })
        {
            var label = Scene.Label(task, s.Sidequest.transform, "").transform;
            Scene.Label("Text", label, "");
            Scene.Label(clock, label, "");
        }
        s.SideWordTask = Prompt("SideWordTask", canvas);
        s.SideLevelTask = Prompt("SideLevelTask", canvas);
        s.SideLevelImageOne = Scene.Make("X1", canvas).AddComponent<Image>();
        s.SideLevelImageTwo = Scene.Make("X2", canvas).AddComponent<Image>();
        s.SideLevelImageThree = Scene.Make("X3", canvas).AddComponent<Image>();
        s.XSprite = new Sprite();
        // The side quests reuse the novice task's failure panel, labels and objects, so both write
        // to the same Canvas/TaskTimeOver, Canvas/Time and Canvas/Discount.
        s.TaskTimeOver = t.TaskTimeOver;
        s.time = t.time;
        s.Discount = t.Discount;
        s.GoldText = t.GoldText;
        s.Linedrawer = t.Linedrawer;
        s.gameobject = t.gameobject;
        s.Ruby = t.Ruby;
    }

    /// <summary>
    /// Makes a ScrollRect window with a vertical scrollbar child and a time label named by
    /// timeText, under the given parent.
    /// </summary>
    static ScrollRect Window(string name, string timeText, Transform parent)
    {
        var w = Scene.Make(name, parent, false).AddComponent<ScrollRect>();
        w.verticalScrollbar = Scene.Make("Scrollbar Vertical", w.transform).AddComponent<Scrollbar>();
        Scene.Label(timeText, w.transform, "");
        return w;
    }

    /// <summary>
    /// Makes an accept prompt, an Image holding a button named accept, clicked by the tests as
    /// Canvas/&lt;name&gt;/accept.
    /// </summary>
    static Image Prompt(string name, Transform parent)
    {
        var p = Scene.Make(name, parent, false).AddComponent<Image>();
        Scene.Button("accept", p.transform, "Accept");
        return p;
    }

    /// <summary>
    /// GameObject.Find returns null for a missing or inactive object, so reading such a path throws
    /// rather than giving an empty string.
    /// </summary>
    public static string Text(string path) { return GameObject.Find(path).GetComponent<Text>().text; }

    // The minutes left that a "HH : MM : SS" or "MM : SS" countdown shows.
    public static double Minutes(string path)
    {
        string text = Text(path);
        // Every field must be two digits joined by " : "; any other text fails the test before
        // parsing.
        Assert.Matches(new Regex(@"^(\d\d : )?\d\d : \d\d$"), text);
        var parts = Array.ConvertAll(text.Split(" : "), int.Parse);
        // For "01 : 00 : 00" the three parts give 1*60 + 0 + 0/60 = 60 minutes; for "39 : 30" the
        // two parts give 39 + 30/60 = 39.5, so a two-part value is read as minutes and seconds.
        return parts.Length == 3 ? parts[0] * 60 + parts[1] + parts[2] / 60.0 : parts[0] + parts[1] / 60.0;
    }

    /// <summary>
    /// True only while the object and all its parents are active, because GameObject.Find skips
    /// inactive objects.
    /// </summary>
    public static bool Shown(string path) { return GameObject.Find(path) != null; }

    /// <summary>
    /// Reads and writes NoviceTask.instance.LevelCount directly, letting tests place a quest at any
    /// step without playing the levels before it.
    /// </summary>
    public static int LevelCount { get { return NoviceTask.instance.LevelCount; } set { NoviceTask.instance.LevelCount = value; } }
}

public class NoviceQuestTests : GameTest
{
    /// <summary>
    /// The novice step count; its text is the step, a line break, a slash, a line break and 9.
    /// </summary>
    const string Count = "Canvas/CountText";

    [Fact]
    public void Level7PromptStartsTheQuestAndAcceptOpensItsWindowWithAnHourCountdown()
    {
        // Level 0 of sub-world 0 is entered first to check that no failure panel shows outside the
        // quest.
        QuestScene.Enter(0, 0, 0);
        Host.Step();
        Assert.False(QuestScene.Shown("Canvas/TaskTimeOver"));
        // Entering level 7 shows the novice prompt and sets LevelCount to 1, while the window
        // container stays hidden until accept.
        QuestScene.Enter(0, 0, 7);
        Assert.True(QuestScene.Shown("Canvas/NewTask"));
        Assert.False(QuestScene.Shown("Novicetask"));
        Assert.Equal(1, QuestScene.LevelCount);

        Scene.Click("Canvas/NewTask/accept");
        Host.Step();
        Assert.False(QuestScene.Shown("Canvas/NewTask"));
        Assert.True(QuestScene.Shown("Canvas/Novicetask/NewTask"));
        // The range 59.75 to 60 minutes allows up to 15 seconds of run time after the one-hour
        // countdown starts.
        Assert.InRange(QuestScene.Minutes("Canvas/Novicetask/NewTask/TaskTime1"), 59.75, 60);
        Assert.Equal("25 Coin", QuestScene.Text("Canvas/Discount"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void StepAdvancesOnlyWhenPassedIntoTheLevelAtTheExpectedStep()
    {
        QuestScene.Enter(0, 0, 7);
        Scene.Click("Canvas/NewTask/accept");
        // Re-entering level 7 after accepting shows no new prompt and the count reads 0.
        QuestScene.Enter(0, 0, 7);
        Assert.False(QuestScene.Shown("Canvas/NewTask"));
        Assert.Equal("0\n/\n9", QuestScene.Text(Count));

        // A pass into level 8 moves the count to 1; repeating level 8, entering 9 without
        // taskCount, or passing into 10 all leave it at 1 with LevelCount 2.
        QuestScene.Enter(0, 0, 8, taskCount: 1);
        Assert.Equal("1\n/\n9", QuestScene.Text(Count));
        QuestScene.Enter(0, 0, 8, taskCount: 1);
        QuestScene.Enter(0, 0, 9);
        QuestScene.Enter(0, 0, 10, taskCount: 1);
        Assert.Equal("1\n/\n9", QuestScene.Text(Count));
        Assert.Equal(2, QuestScene.LevelCount);

        QuestScene.Enter(0, 0, 9, taskCount: 1);
        Assert.Equal("2\n/\n9", QuestScene.Text(Count));
        // With LevelCount forced to 8, a pass into sub-world 1 level 3 is taken as the next step:
        // the text becomes 8 and LevelCount 9, so here the text trails LevelCount by one as before
        // (1 and 2, 8 and 9).
        QuestScene.LevelCount = 8;
        QuestScene.Enter(0, 1, 3, taskCount: 1);
        Assert.Equal("8\n/\n9", QuestScene.Text(Count));
        Assert.Equal(9, QuestScene.LevelCount);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Pays25AtThreeAnd100AtNineOnceEach()
    {
        QuestScene.Enter(0, 0, 7);
        Scene.Click("Canvas/NewTask/accept");
        // At step 3 with taskCounts 1 the quest pays 25 within three seconds, and a second
        // three-second run pays nothing more.
        QuestScene.LevelCount = 3;
        QuestScene.Enter(0, 0, 10, taskCount: 1, taskCounts: 1);
        Host.Run(3f);
        Assert.Equal(25, CurrencyController.GetBalance());
        Assert.Equal("3\n/\n9", QuestScene.Text(Count));
        Host.Run(3f);
        Assert.Equal(25, CurrencyController.GetBalance());

        // Setting TaskCounts to 2 brings the count to 9/9, adds 100 for a balance of 25 + 100 =
        // 125 and hides the NewTask window; the last run checks it is not paid twice.
        MainController.instance.TaskCounts = 2;
        Host.Run(3f);
        Assert.Equal(125, CurrencyController.GetBalance());
        Assert.Equal("9\n/\n9", QuestScene.Text(Count));
        Assert.False(QuestScene.Shown("Canvas/Novicetask/NewTask"));
        Host.Run(3f);
        Assert.Equal(125, CurrencyController.GetBalance());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TimeoutShowsTheFailureOnceAndTheNextQuestStartsAtItsFirstStep()
    {
        QuestScene.Enter(0, 0, 7);
        Scene.Click("Canvas/NewTask/accept");
        QuestScene.LevelCount = 4;
        // A deadline one minute in the past ends the quest at the next step, here with LevelCount
        // 4 mid-quest.
        NewTaskTime.instance.TimeSpeededNew = DateTime.UtcNow.AddMinutes(-1);
        Host.Step();
        Assert.Equal("Game task time is over!\n\nmission failed! failed!", QuestScene.Text("Canvas/TaskTimeOver/Text"));
        Scene.Click("Canvas/TaskTimeOver/Image");
        Host.Step();
        Assert.False(QuestScene.Shown("Canvas/TaskTimeOver"));
        Assert.False(QuestScene.Shown("Novicetask"));

        // After the failure, a pass into level 8 brings back neither the panel nor the quest, and
        // LevelCount reads 0.
        QuestScene.Enter(0, 0, 8, taskCount: 1);
        Assert.False(QuestScene.Shown("Canvas/TaskTimeOver"));
        Assert.False(QuestScene.Shown("Novicetask"));
        Assert.Equal(0, QuestScene.LevelCount);

        // The main quest accepted afterwards counts from its first step: passes into levels 1 and
        // 2 of sub-world 2 give 1/9 and 2/9.
        QuestScene.Enter(0, 2, 0);
        Scene.Click("Canvas/MainTask/accept");
        QuestScene.Enter(0, 2, 1, taskCount: 1);
        Assert.Equal("1\n/\n9", QuestScene.Text(MainQuestTests.Count));
        QuestScene.Enter(0, 2, 2, taskCount: 1);
        Assert.Equal("2\n/\n9", QuestScene.Text(MainQuestTests.Count));
        Assert.Empty(Host.errors);
    }
}

public class MainQuestTests : GameTest
{
    public const string Count = "Canvas/Novicetask/MainTask/Scrollbar Vertical/countText";

    /// <summary>
    /// Puts a main quest mid-run without its prompt: not failed, an hour left, and the given step
    /// in LevelCount.
    /// </summary>
    static void QuestRunning(int levelCount)
    {
        TaskManager.instance.IsFailMainTask = false;
        TaskTime.instance.TimeSpeededSecond = DateTime.UtcNow.AddMinutes(60);
        QuestScene.LevelCount = levelCount;
    }

    [Fact]
    public void PromptAtSubWorld2StartsTheQuestAndAcceptOpensItsWindowWithAnHourCountdown()
    {
        // Entering sub-world 2 level 0 shows the MainTask prompt and resets the leftover count of
        // 5 to 1.
        QuestScene.LevelCount = 5;      // steps of an unfinished novice quest
        QuestScene.Enter(0, 2, 0);
        Assert.True(QuestScene.Shown("Canvas/MainTask"));
        Assert.Equal(1, QuestScene.LevelCount);

        Scene.Click("Canvas/MainTask/accept");
        Host.Step();
        Assert.False(QuestScene.Shown("Canvas/MainTask"));
        Assert.True(QuestScene.Shown("Canvas/Novicetask/MainTask"));
        Assert.InRange(QuestScene.Minutes("Canvas/Novicetask/MainTask/TaskTime2"), 59.75, 60);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Pays25AtThreeAnd100AtNineWithAGiftOffer()
    {
        // With IsNoviceGift cleared, NomOneGift stays hidden at 3/9 and shows only after the 9/9
        // payout.
        TaskManager.instance.IsNoviceGift = false;
        QuestRunning(3);
        // LevelCount 3 with taskCounts 3 yields the 25 payout; raising TaskCounts to 4 below
        // yields 9/9 and 100 more, for 125.
        QuestScene.Enter(3, 2, 3, taskCount: 1, taskCounts: 3);
        Host.Run(3f);
        Assert.Equal(25, CurrencyController.GetBalance());
        Assert.Equal("3\n/\n9", QuestScene.Text(Count));
        Assert.False(QuestScene.Shown("Canvas/NomOneGift"));

        MainController.instance.TaskCounts = 4;
        Host.Run(3f);
        Assert.Equal(125, CurrencyController.GetBalance());
        Assert.Equal("9\n/\n9", QuestScene.Text(Count));
        Assert.True(QuestScene.Shown("Canvas/NomOneGift"));
        Host.Run(3f);
        Assert.Equal(125, CurrencyController.GetBalance());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void NextQuestPromptIsArmedAtLevel8OfTheQuestBefore()
    {
        // World 1's prompt does not show until the quest before it has passed into level 8 of its
        // sub-world 2.
        QuestScene.Enter(1, 2, 0);
        Assert.False(QuestScene.Shown("Canvas/MainTask"));

        // A pass into world 0 sub-world 2 level 8 at step 8 gives 8/9 and makes the world 1 prompt
        // show; the same holds from world 4 to world 5.
        QuestRunning(8);
        QuestScene.Enter(0, 2, 8, taskCount: 1);
        Assert.Equal("8\n/\n9", QuestScene.Text(Count));
        QuestScene.Enter(1, 2, 0);
        Assert.True(QuestScene.Shown("Canvas/MainTask"));

        QuestRunning(8);
        QuestScene.Enter(4, 2, 8, taskCount: 1);
        QuestScene.Enter(5, 2, 0);
        Assert.True(QuestScene.Shown("Canvas/MainTask"));
        Assert.Empty(Host.errors);
    }
}

public class DiscountTimerTests : GameTest
{
    [Fact]
    public void PricesShow25WhileTheTimerRunsAnd50After()
    {
        // A deadline 40 minutes ahead shows the 25 Coin price and a Time countdown of 39.75 to 40
        // minutes.
        Timers.instance.TimeSpeed = DateTime.UtcNow.AddMinutes(40);
        QuestScene.Enter(0, 0, 0);
        Assert.Equal("25 Coin", QuestScene.Text("Canvas/Discount"));
        Assert.InRange(QuestScene.Minutes("Canvas/Time"), 39.75, 40);

        // Once the deadline is an hour past, the next step shows 50 Coin and hides the Time label.
        Timers.instance.TimeSpeed = DateTime.UtcNow.AddMinutes(-60);
        Host.Step();
        Assert.Equal("50 Coin", QuestScene.Text("Canvas/Discount"));
        Assert.False(QuestScene.Shown("Canvas/Time"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AcceptingAQuestExtendsARunningTimerOrRestartsAnExpiredOne()
    {
        // Accepting the main quest with 60 minutes left on the timer leaves 90, so accept adds 30
        // minutes to a running timer.
        Timers.instance.TimeSpeed = DateTime.UtcNow.AddMinutes(60);
        QuestScene.Enter(0, 2, 0);
        Scene.Click("Canvas/MainTask/accept");
        Host.Run(1.5f);
        Assert.InRange(QuestScene.Minutes("Canvas/Time"), 89.75, 90);

        // With the timer an hour past, MainTaskPromptFir is set so the prompt shows again; accept
        // then restarts the timer at 30 minutes with the 25 Coin price.
        Timers.instance.TimeSpeed = DateTime.UtcNow.AddMinutes(-60);
        TaskManager.instance.MainTaskPromptFir = true;
        QuestScene.Enter(0, 2, 0);
        Assert.False(QuestScene.Shown("Canvas/Time"));
        Scene.Click("Canvas/MainTask/accept");
        Host.Run(1.5f);
        Assert.Equal("25 Coin", QuestScene.Text("Canvas/Discount"));
        Assert.InRange(QuestScene.Minutes("Canvas/Time"), 29.75, 30);
        Assert.Empty(Host.errors);
    }
}

public class SideQuestTests : GameTest, IDisposable
{
    /// <summary>
    /// xUnit calls Dispose after each test, so the unlocked world, sub-world and level set by the
    /// level-task tests return to 0 for the next test.
    /// </summary>
    public void Dispose() { GameState.unlockedWorld = GameState.unlockedSubWorld = GameState.unlockedLevel = 0; }

    /// <summary>
    /// StartDay clicks the word prompt for seed 1 and the level prompt for any other seed; the word
    /// test checks that seed 1 shows only the word prompt.
    /// </summary>
    const int WordSeed = 1, LevelSeed = 0;

    static void StartDay(int seed, bool accept = true)
    {
        // Seeding before the scene loads makes the random draws taken in it the same on every run.
        UnityEngine.Random.InitState(seed);
        TaskManager.instance.TwoGuan = false;
        TaskManager.instance.IsQuitGame = true;
        QuestScene.Enter(0, 1, 5, side: true);
        if (!accept) return;
        Scene.Click(seed == WordSeed ? "Canvas/SideWordTask/accept" : "Canvas/SideLevelTask/accept");
        Host.Step();
    }

    [Fact]
    public void WordTaskStartsOnANewDayAndTenWordsPay25()
    {
        StartDay(WordSeed, accept: false);
        Assert.True(QuestScene.Shown("Canvas/SideWordTask"));
        Assert.False(QuestScene.Shown("Canvas/SideLevelTask"));
        Assert.False(QuestScene.Shown("Canvas/Linedrawer"));
        Scene.Click("Canvas/SideWordTask/accept");
        Host.Step();
        // Accepting the word task shows the Linedrawer, a 0/55 counter and a one-hour deadline.
        Assert.True(QuestScene.Shown("Canvas/Linedrawer"));
        Assert.Equal("0/55", QuestScene.Text("Canvas/Sidequests/Word/Text"));
        Assert.InRange(QuestScene.Minutes("Canvas/Sidequests/Word/TaskTime3"), 59.75, 60);

        // Ten words pay 25 within three seconds and the counter reads 10/55.
        TaskManager.instance.WordCount = 10;
        Host.Run(3f);
        Assert.Equal(25, CurrencyController.GetBalance());
        Assert.Equal("10/55", QuestScene.Text("Canvas/Sidequests/Word/Text"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void WordTaskPays150At55OnceAndCloses()
    {
        StartDay(WordSeed);
        // Reaching 55 words gives a balance of 150 and closes the panel; setting 55 again pays
        // nothing more.
        TaskManager.instance.WordCount = 55;
        Host.Run(3f);
        Assert.Equal(150, CurrencyController.GetBalance());
        Assert.False(QuestScene.Shown("Canvas/Sidequests"));
        TaskManager.instance.WordCount = 55;
        Host.Run(3f);
        Assert.Equal(150, CurrencyController.GetBalance());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void WordDeadlineFailsTheTaskOnce()
    {
        StartDay(WordSeed);
        // A deadline a minute past fails the word task at the next step, with its own failure
        // text.
        SideQuestsTime.instance.TimeSpeededThird = DateTime.UtcNow.AddMinutes(-1);
        Host.Step();
        Assert.Equal("游戏任务时间结束!\n\n任务失败!失败了!", QuestScene.Text("Canvas/TaskTimeOver/Text"));
        Scene.Click("Canvas/TaskTimeOver/Image");
        Host.Step();
        Assert.False(QuestScene.Shown("Canvas/TaskTimeOver"));
        Assert.False(QuestScene.Shown("Canvas/Sidequests"));

        // Words after the failure neither pay nor show the panel again: the balance stays 0.
        TaskManager.instance.WordCount = 10;
        Host.Run(3f);
        Assert.False(QuestScene.Shown("Canvas/TaskTimeOver"));
        Assert.Equal(0, CurrencyController.GetBalance());
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Reports one finished level, right or wrong, which the side quest handles on the next step.
    /// </summary>
    static void FinishLevel(bool right)
    {
        TaskManager.instance.IsLevelWrong = !right;
        TaskManager.instance.IsPass = true;
        Host.Step();
    }

    [Fact]
    public void LevelTaskCountsOnlyTheNewestLevelAndPays200AtFiveRight()
    {
        // The newest unlocked level is world 0 sub-world 1 level 5, the same level StartDay
        // enters.
        GameState.unlockedWorld = 0; GameState.unlockedSubWorld = 1; GameState.unlockedLevel = 5;
        StartDay(LevelSeed);
        Assert.Equal("0/5", QuestScene.Text("Canvas/Sidequests/Level/Text"));
        // The level task starts at 0/5 with a 15-minute deadline; the range again allows 15
        // seconds of run time.
        Assert.InRange(QuestScene.Minutes("Canvas/Sidequests/Level/TaskTime4"), 14.75, 15);

        // A right pass while unlockedLevel is 6 is not on the newest level; the wrong pass back at
        // level 5 gives X1 a sprite.
        GameState.unlockedLevel = 6;
        FinishLevel(true);
        GameState.unlockedLevel = 5;
        FinishLevel(false);
        Assert.NotNull(GameObject.Find("Canvas/X1").GetComponent<Image>().sprite);
        // Four right passes give 4/5 and no pay, so the pass at level 6 was not counted; the fifth
        // pays 200 and closes the panel.
        for (int i = 0; i < 4; i++) FinishLevel(true);
        Host.Run(3f);
        Assert.Equal(0, CurrencyController.GetBalance());
        Assert.Equal("4/5", QuestScene.Text("Canvas/Sidequests/Level/Text"));
        FinishLevel(true);
        Host.Run(3f);
        Assert.Equal(200, CurrencyController.GetBalance());
        Assert.False(QuestScene.Shown("Canvas/Sidequests"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ThirdWrongLevelFailsTheLevelTaskAndReturnsToTheWinDialog()
    {
        GameState.unlockedWorld = 0; GameState.unlockedSubWorld = 1; GameState.unlockedLevel = 5;
        StartDay(LevelSeed);
        // Two wrong passes show no failure; the third shows the failure text, gives X3 a sprite
        // and, after OK, reopens the Win dialog with the panel closed.
        FinishLevel(false);
        FinishLevel(false);
        Assert.False(QuestScene.Shown("Canvas/TaskTimeOver"));
        FinishLevel(false);
        Assert.Equal("mission failed!", QuestScene.Text("Canvas/TaskTimeOver/Text"));
        Assert.NotNull(GameObject.Find("Canvas/X3").GetComponent<Image>().sprite);
        Scene.Click("Canvas/TaskTimeOver/Image");
        Host.Step();
        Assert.True(QuestScene.Shown("Canvas/Win(Clone)"));
        Assert.False(QuestScene.Shown("Canvas/Sidequests"));

        // A word task of a new day times out in the same scene: its OK does not show the win again.
        Scene.Click("Canvas/Win(Clone)/Close");
        // Seed 1, the word seed of StartDay, is set before IsFirstTime is raised and the next step
        // runs.
        UnityEngine.Random.InitState(WordSeed);
        TaskManager.instance.IsFirstTime = true;
        Host.Step();
        SideQuestsTime.instance.TimeSpeededThird = DateTime.UtcNow.AddMinutes(-1);
        Host.Step();
        Scene.Click("Canvas/TaskTimeOver/Image");
        Host.Step();
        Assert.False(QuestScene.Shown("Canvas/TaskTimeOver"));
        Assert.False(QuestScene.Shown("Canvas/Win(Clone)"));
        Assert.Empty(Host.errors);
    }
}

public class GiftPackTests : GameTest
{
    [Fact]
    public void NoviceGiftShowsADayCountdownAndClosingAtLevel9ReturnsToTheWinDialogOnce()
    {
        // Level 9 of sub-world 0 shows the NoveicGift button with a 24-hour countdown of 1439.75
        // to 1440 minutes, and no NomOneGift.
        QuestScene.Enter(0, 0, 9);
        Host.Step();
        Assert.True(QuestScene.Shown("Canvas/NoveicGift"));
        Assert.False(QuestScene.Shown("Canvas/NomOneGift"));
        Assert.InRange(QuestScene.Minutes("Canvas/NoveicGift/Time"), 24 * 60 - 0.25, 24 * 60);

        // With BackWin set, opening and closing the gift panel reopens the Win dialog; the second
        // open and close, after that dialog is closed, does not.
        TaskManager.instance.BackWin = true;
        Scene.Click("Canvas/NoveicGift");
        Scene.Click("Canvas/NoviceGift/Close");
        Host.Step();
        Assert.False(QuestScene.Shown("Canvas/NoviceGift"));
        Assert.True(QuestScene.Shown("Canvas/Win(Clone)"));

        Scene.Click("Canvas/Win(Clone)/Close");
        Scene.Click("Canvas/NoveicGift");
        Scene.Click("Canvas/NoviceGift/Close");
        Host.Step();
        Assert.False(QuestScene.Shown("Canvas/Win(Clone)"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ExpiredGiftsHideAndClearTheirFlagsSoTheNextOneShows()
    {
        // With both start times two days back, 0.2 seconds later IsNoviceGift is false and its
        // button hidden, while NomOneGift shows a 24-hour countdown and NomTwoGift stays hidden.
        PlayerData.instance.firstStartTime = DateTime.UtcNow.AddDays(-2);
        PlayerData.instance.firstTwoTime = DateTime.UtcNow.AddDays(-2);
        TaskManager.instance.IsNomOneGift = true;
        TaskManager.instance.IsNomTwoGift = true;
        QuestScene.Enter(0, 1, 0);
        Host.Run(0.2f);
        Assert.False(TaskManager.instance.IsNoviceGift);
        Assert.False(QuestScene.Shown("Canvas/NoveicGift"));
        Assert.True(QuestScene.Shown("Canvas/NomOneGift"));
        Assert.False(QuestScene.Shown("Canvas/NomTwoGift"));
        Assert.InRange(QuestScene.Minutes("Canvas/NomOneGift/Time"), 24 * 60 - 0.25, 24 * 60);

        // Clearing IsNomOneGift makes the next 0.2 seconds clear IsNomTwoGift as well and keep
        // NomTwoGift hidden.
        TaskManager.instance.IsNomOneGift = false;
        Host.Run(0.2f);
        Assert.False(TaskManager.instance.IsNomTwoGift);
        Assert.False(QuestScene.Shown("Canvas/NomTwoGift"));
        Assert.Empty(Host.errors);
    }
}

public class FastWordTests : GameTest
{
    /// <summary>
    /// fast is assigned inside the builder, so Board returns the count label only if Host.Build
    /// runs the builder before it returns.
    /// </summary>
    static Text Board()
    {
        FastConnection fast = null;
        Host.Build(() =>
        {
            fast = Scene.Make("Fast").AddComponent<FastConnection>();
            fast.FastCount = Scene.Label("Count", fast.transform, "");
            fast.FastTime = Scene.Label("Time", fast.transform, "");
        });
        return fast.FastCount;
    }

    /// <summary>
    /// Each call reports one word through IsFast and runs one step for FastConnection to take it.
    /// </summary>
    static void Word() { TaskManager.instance.IsFast = true; Host.Step(); }

    [Fact]
    public void WordsWithinTenSecondsPayTenEachWhenTheWindowRunsOut()
    {
        var count = Board();
        // Words at 0 and 6 seconds give fastCount = 2; nothing is paid at 15.5 seconds and 20 is
        // paid by 16.5, ten seconds after the second word, with the count back to 0.
        Word();
        Host.Run(6f);
        Word();
        Assert.Equal("fastCount = 2", count.text);
        Host.Run(9.5f);
        Assert.Equal(0, CurrencyController.GetBalance());
        Host.Run(1f);
        Assert.Equal(20, CurrencyController.GetBalance());
        Assert.Equal("fastCount = 0", count.text);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void BonusIsCappedAt100AndPaidOncePerRun()
    {
        Board();
        // Twelve words at 10 each would be 120 but pay 100; a later single word pays its own 10,
        // for 110.
        for (int i = 0; i < 12; i++) Word();
        Host.Run(11f);
        Assert.Equal(100, CurrencyController.GetBalance());
        Host.Run(5f);
        Word();
        Host.Run(11f);
        Assert.Equal(110, CurrencyController.GetBalance());
        Assert.Empty(Host.errors);
    }
}
