/*
 * Holds the quest, gift and tutorial flags and counters as PlayerPrefs entries, each under a key
 * equal to its property name. Every get goes to PlayerPrefs through GetBool or GetInt, and every
 * set writes straight back. Nothing is cached, so a value written by any other class under the
 * same key is seen at once. Bool flags are saved as ints with a per-flag default for a missing
 * key, and int counters read 0 when missing. Apart from the lazily created singleton, the class
 * keeps no fields of its own.
 */
using UnityEngine;

/// <summary>
/// Lazy singleton over the quest, gift and tutorial flags and counters; each property reads and
/// writes PlayerPrefs directly, like PlayerData.
/// </summary>
public class TaskManager
{
    static TaskManager _instance;
    /// <summary>
    /// The first read creates the object. Since it keeps no state, which instance a caller gets
    /// changes nothing about the values it reads.
    /// </summary>
    public static TaskManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TaskManager();
            }
            return _instance;
        }
    }

    // Bools are stored as 1 or 0; a missing key reads as the given default.
    bool GetBool(string key, bool def)
    {
        // A stored 0, 2 or any value other than 1 reads false. The default is used only when the
        // key is absent, so writing false to a flag whose default is true sticks.
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) == 1 : def;
    }

    void SetBool(string key, bool value)
    {
        // Writes only 1 or 0, matching what GetBool compares against.
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    // Counters read 0 until first set.
    int GetInt(string key)
    {
        // Used by the int counters. Unlike GetBool it takes no default, so an absent counter and
        // one saved as 0 read the same.
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : 0;
    }

    /// <summary>
    /// The key strings are what is saved. Changing one makes earlier saved values unreachable, and
    /// the property reads its default again.
    /// </summary>
    public static string ADDFIFTY = "AddFifty";
    public bool AddFifty
    {
        get { return GetBool(ADDFIFTY, false); }
        set { SetBool(ADDFIFTY, value); }
    }

    public static string ADDTWENTYFIVE = "AddTwentyFive";
    public bool AddTwentyFive
    {
        get { return GetBool(ADDTWENTYFIVE, false); }
        set { SetBool(ADDTWENTYFIVE, value); }
    }

    public static string ADDTWOHUNDRED = "AddTwoHundred";
    public bool AddTwoHundred
    {
        get { return GetBool(ADDTWOHUNDRED, false); }
        set { SetBool(ADDTWOHUNDRED, value); }
    }

    public static string BACKWIN = "BackWin";
    public bool BackWin
    {
        get { return GetBool(BACKWIN, false); }
        set { SetBool(BACKWIN, value); }
    }

    /// <summary>
    /// CompleteFirstTask and CompleteSecondTask both start false and use independent keys; setting
    /// one does not touch the other.
    /// </summary>
    public static string COMPLETEFIRSTTASK = "CompleteFirstTask";
    public bool CompleteFirstTask
    {
        get { return GetBool(COMPLETEFIRSTTASK, false); }
        set { SetBool(COMPLETEFIRSTTASK, value); }
    }

    public static string COMPLETESECONDTASK = "CompleteSecondTask";
    public bool CompleteSecondTask
    {
        get { return GetBool(COMPLETESECONDTASK, false); }
        set { SetBool(COMPLETESECONDTASK, value); }
    }

    public static string COMPLETETHELEVEL = "CompleteTheLevel";
    public bool CompleteTheLevel
    {
        get { return GetBool(COMPLETETHELEVEL, false); }
        set { SetBool(COMPLETETHELEVEL, value); }
    }

    public static string COMPLETETHEWORDS = "CompleteTheWords";
    public bool CompleteTheWords
    {
        get { return GetBool(COMPLETETHEWORDS, false); }
        set { SetBool(COMPLETETHEWORDS, value); }
    }

    public static string CURRENTTIME = "CurrentTime";
    public int CurrentTime
    {
        get { return GetInt(CURRENTTIME); }
        // The int setters call PlayerPrefs.SetInt directly rather than a helper, and any int is
        // stored as given, including negatives.
        set { PlayerPrefs.SetInt(CURRENTTIME, value); }
    }

    public static string FIFTHMAIN = "FifthMain";
    public bool FifthMain
    {
        // The first flag here to default to true: on a fresh install it reads true until something
        // saves false, unlike the Add and Complete flags above.
        get { return GetBool(FIFTHMAIN, true); }
        set { SetBool(FIFTHMAIN, value); }
    }

    public static string FIRSTGUAN = "FirstGuan";
    public bool FirstGuan
    {
        get { return GetBool(FIRSTGUAN, true); }
        set { SetBool(FIRSTGUAN, value); }
    }

    public static string FIRSTMAINE = "FirstMaine";
    public bool FirstMaine
    {
        get { return GetBool(FIRSTMAINE, true); }
        set { SetBool(FIRSTMAINE, value); }
    }

    public static string FOURTHMAIN = "FourthMain";
    public bool FourthMain
    {
        get { return GetBool(FOURTHMAIN, true); }
        set { SetBool(FOURTHMAIN, value); }
    }

    public static string ISBACKWIN = "IsBackWin";
    public bool IsBackWin
    {
        // IsBackWin uses its own key, separate from BackWin, so the two flags can hold different
        // values.
        get { return GetBool(ISBACKWIN, false); }
        set { SetBool(ISBACKWIN, value); }
    }

    public static string ISBUYGIFT = "IsBuyGift";
    public bool IsBuyGift
    {
        get { return GetBool(ISBUYGIFT, false); }
        set { SetBool(ISBUYGIFT, value); }
    }

    public static string ISBUYONEGIFT = "IsBuyOneGift";
    public bool IsBuyOneGift
    {
        get { return GetBool(ISBUYONEGIFT, false); }
        set { SetBool(ISBUYONEGIFT, value); }
    }

    public static string ISBUYTWOGIFT = "IsBuyTwoGift";
    public bool IsBuyTwoGift
    {
        get { return GetBool(ISBUYTWOGIFT, false); }
        set { SetBool(ISBUYTWOGIFT, value); }
    }

    public static string ISFAILMAINTASK = "IsFailMainTask";
    public bool IsFailMainTask
    {
        // IsFailMainTask and IsFailNewTask both default to true, so they read true before any
        // write.
        get { return GetBool(ISFAILMAINTASK, true); }
        set { SetBool(ISFAILMAINTASK, value); }
    }

    public static string ISFAILNEWTASK = "IsFailNewTask";
    public bool IsFailNewTask
    {
        get { return GetBool(ISFAILNEWTASK, true); }
        set { SetBool(ISFAILNEWTASK, value); }
    }

    public static string ISFAST = "IsFast";
    public bool IsFast
    {
        get { return GetBool(ISFAST, false); }
        set { SetBool(ISFAST, value); }
    }

    public static string ISFIFTEENRANK = "IsFifteenRank";
    public bool IsFifteenRank
    {
        get { return GetBool(ISFIFTEENRANK, false); }
        set { SetBool(ISFIFTEENRANK, value); }
    }

    public static string ISFIRSTTIME = "IsFirstTime";
    public bool IsFirstTime
    {
        // IsFirstTime reads true until a false is saved; deleting the key brings it back to true.
        get { return GetBool(ISFIRSTTIME, true); }
        set { SetBool(ISFIRSTTIME, value); }
    }

    public static string ISLEVELOK = "IsLevelOk";
    public bool IsLevelOk
    {
        get { return GetBool(ISLEVELOK, false); }
        set { SetBool(ISLEVELOK, value); }
    }

    public static string ISLEVELWRONG = "IsLevelWrong";
    public bool IsLevelWrong
    {
        get { return GetBool(ISLEVELWRONG, false); }
        set { SetBool(ISLEVELWRONG, value); }
    }

    public static string ISNEWDAY = "IsNewDay";
    public bool IsNewDay
    {
        get { return GetBool(ISNEWDAY, false); }
        set { SetBool(ISNEWDAY, value); }
    }

    public static string ISNOMONEGIFT = "IsNomOneGift";
    public bool IsNomOneGift
    {
        get { return GetBool(ISNOMONEGIFT, false); }
        set { SetBool(ISNOMONEGIFT, value); }
    }

    public static string ISNOMTWOGIFT = "IsNomTwoGift";
    public bool IsNomTwoGift
    {
        get { return GetBool(ISNOMTWOGIFT, false); }
        set { SetBool(ISNOMTWOGIFT, value); }
    }

    public static string ISNOVICEGIFT = "IsNoviceGift";
    public bool IsNoviceGift
    {
        // IsNoviceGift defaults to true, while IsBuyGift, IsBuyOneGift, IsBuyTwoGift, IsNomOneGift
        // and IsNomTwoGift default to false.
        get { return GetBool(ISNOVICEGIFT, true); }
        set { SetBool(ISNOVICEGIFT, value); }
    }

    public static string ISPASS = "IsPass";
    public bool IsPass
    {
        get { return GetBool(ISPASS, false); }
        set { SetBool(ISPASS, value); }
    }

    public static string ISQUITGAME = "IsQuitGame";
    public bool IsQuitGame
    {
        get { return GetBool(ISQUITGAME, false); }
        set { SetBool(ISQUITGAME, value); }
    }

    public static string ISRANKUSCOUNT = "IsRankUsCount";
    public bool IsRankUsCount
    {
        get { return GetBool(ISRANKUSCOUNT, false); }
        set { SetBool(ISRANKUSCOUNT, value); }
    }

    public static string ISTHIRTYRANK = "IsThirtyRank";
    public bool IsThirtyRank
    {
        get { return GetBool(ISTHIRTYRANK, false); }
        set { SetBool(ISTHIRTYRANK, value); }
    }

    public static string LASTTIME = "LastTime";
    public int LastTime
    {
        get { return GetInt(LASTTIME); }
        // LastTime and CurrentTime are plain int counters here; nothing in this class relates them
        // or gives them a unit.
        set { PlayerPrefs.SetInt(LASTTIME, value); }
    }

    public static string MAINTASKPROMPTFIF = "MainTaskPromptFif";
    public bool MainTaskPromptFif
    {
        get { return GetBool(MAINTASKPROMPTFIF, false); }
        set { SetBool(MAINTASKPROMPTFIF, value); }
    }

    public static string MAINTASKPROMPTFIR = "MainTaskPromptFir";
    public bool MainTaskPromptFir
    {
        // Of the six MainTaskPrompt flags, only MainTaskPromptFir defaults to true; Sec, Thi, Fou,
        // Fif and Six read false until set.
        get { return GetBool(MAINTASKPROMPTFIR, true); }
        set { SetBool(MAINTASKPROMPTFIR, value); }
    }

    public static string MAINTASKPROMPTFOU = "MainTaskPromptFou";
    public bool MainTaskPromptFou
    {
        get { return GetBool(MAINTASKPROMPTFOU, false); }
        set { SetBool(MAINTASKPROMPTFOU, value); }
    }

    public static string MAINTASKPROMPTSEC = "MainTaskPromptSec";
    public bool MainTaskPromptSec
    {
        get { return GetBool(MAINTASKPROMPTSEC, false); }
        set { SetBool(MAINTASKPROMPTSEC, value); }
    }

    public static string MAINTASKPROMPTSIX = "MainTaskPromptSix";
    public bool MainTaskPromptSix
    {
        get { return GetBool(MAINTASKPROMPTSIX, false); }
        set { SetBool(MAINTASKPROMPTSIX, value); }
    }

    public static string MAINTASKPROMPTTHI = "MainTaskPromptThi";
    public bool MainTaskPromptThi
    {
        get { return GetBool(MAINTASKPROMPTTHI, false); }
        set { SetBool(MAINTASKPROMPTTHI, value); }
    }

    public static string NEWTASKPROMPT = "NewTaskPrompt";
    public bool NewTaskPrompt
    {
        get { return GetBool(NEWTASKPROMPT, true); }
        set { SetBool(NEWTASKPROMPT, value); }
    }

    public static string RIGHTLEVELCOUNT = "RightLevelCount";
    public int RightLevelCount
    {
        // RightLevelCount and WrongLevelCount are separate keys. Nothing here keeps them in step,
        // so each caller updates the one it needs.
        get { return GetInt(RIGHTLEVELCOUNT); }
        set { PlayerPrefs.SetInt(RIGHTLEVELCOUNT, value); }
    }

    public static string SECONDMAIN = "SecondMain";
    public bool SecondMain
    {
        get { return GetBool(SECONDMAIN, true); }
        set { SetBool(SECONDMAIN, value); }
    }

    public static string SIDEQUESTSFAIL = "SideQuestsFail";
    public bool SideQuestsFail
    {
        // SideQuestsFail and SideQuestsFailTwo both default to true and are stored independently.
        get { return GetBool(SIDEQUESTSFAIL, true); }
        set { SetBool(SIDEQUESTSFAIL, value); }
    }

    public static string SIDEQUESTSFAILTWO = "SideQuestsFailTwo";
    public bool SideQuestsFailTwo
    {
        get { return GetBool(SIDEQUESTSFAILTWO, true); }
        set { SetBool(SIDEQUESTSFAILTWO, value); }
    }

    public static string SIXTHMAIN = "SixthMain";
    public bool SixthMain
    {
        get { return GetBool(SIXTHMAIN, true); }
        set { SetBool(SIXTHMAIN, value); }
    }

    public static string THETIMER = "TheTimer";
    public bool TheTimer
    {
        // TheTimer defaults to false, unlike the Main flags around it, which all default to true.
        get { return GetBool(THETIMER, false); }
        set { SetBool(THETIMER, value); }
    }

    public static string THIRDMAIN = "ThirdMain";
    public bool ThirdMain
    {
        get { return GetBool(THIRDMAIN, true); }
        set { SetBool(THIRDMAIN, value); }
    }

    public static string TWOGUAN = "TwoGuan";
    public bool TwoGuan
    {
        get { return GetBool(TWOGUAN, true); }
        set { SetBool(TWOGUAN, value); }
    }

    public static string WORDCOUNT = "WordCount";
    public int WordCount
    {
        // WordCount reads 0 until first set. Incrementing a counter takes a get and then a set,
        // two separate PlayerPrefs calls.
        get { return GetInt(WORDCOUNT); }
        set { PlayerPrefs.SetInt(WORDCOUNT, value); }
    }

    public static string WRONGLEVELCOUNT = "WrongLevelCount";
    public int WrongLevelCount
    {
        get { return GetInt(WRONGLEVELCOUNT); }
        set { PlayerPrefs.SetInt(WRONGLEVELCOUNT, value); }
    }
}
