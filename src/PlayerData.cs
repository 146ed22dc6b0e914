/*
 * Holds the game's saved flags, counters and dates behind a singleton that is created on first
 * use. Every property goes straight to PlayerPrefs on each read and write. Booleans are saved as 1
 * or 0, and each one falls back to its own default when its key is missing. Dates come in
 * first/last pairs: setting a first time writes only once and seeds its last time with the same
 * moment, and setting a last time moves it forward only by whole days.
 */
using System;
using UnityEngine;

public class PlayerData
{

    static PlayerData _instance;
    /// <summary>
    /// The instance is built on the first read and reused afterwards; because each property reads
    /// PlayerPrefs directly, values written elsewhere through PlayerPrefs under the same keys are
    /// seen at once.
    /// </summary>
    public static PlayerData instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayerData();
            }
            return _instance;
        }
    }
    #region Á¬ÐøÊýÊý¾Ý
    /// <summary>
    /// The key strings are the names the values are saved under; editing one leaves data already
    /// stored under the old text unread and the property back at its default.
    /// </summary>
    public static string FIRST_OPEN_ONE = "FirstOpenOne";
    bool _firstOpenOne =  true;
    public bool FirstOpenOne
    {
        get
        {
            // Without the key this reads as true, so a new install reports true until false is
            // written; any stored int other than 1 reads as false.
            return PlayerPrefs.HasKey(FIRST_OPEN_ONE) ? PlayerPrefs.GetInt(FIRST_OPEN_ONE) == 1 : true;
        }
        set
        {
            // Stored as an int because PlayerPrefs has no boolean type.
            PlayerPrefs.SetInt(FIRST_OPEN_ONE, value ? 1 : 0);
        }
    }

    public static string FIRST_OPEN_TWO = "FirstOpenTWO";
    bool _frstOpenTwo = true;
    public bool FirstOpenTwo
    {
        get
        {
            return PlayerPrefs.HasKey(FIRST_OPEN_TWO) ? PlayerPrefs.GetInt(FIRST_OPEN_TWO) == 1 : true;
        }
        set
        {
            PlayerPrefs.SetInt(FIRST_OPEN_TWO, value ? 1 : 0);
        }
    }

    public static string Second_OPEN_GAME = "SecondOpenGame";
    bool _secondOpen = true;
    public bool SecondOpen
    {
        get
        {
            return PlayerPrefs.HasKey(Second_OPEN_GAME) ? PlayerPrefs.GetInt(Second_OPEN_GAME) == 1 : true;
        }
        set
        {
            PlayerPrefs.SetInt(Second_OPEN_GAME, value ? 1 : 0);
        }
    }


    public static string THIRD_OPEN_GAME = "ThidrOpenGame";
    bool _thirdOpen = true;
    public bool ThirdOpen
    {
        get
        {
            return PlayerPrefs.HasKey(THIRD_OPEN_GAME) ? PlayerPrefs.GetInt(THIRD_OPEN_GAME) == 1 : true;
        }
        set
        {
            PlayerPrefs.SetInt(THIRD_OPEN_GAME, value ? 1 : 0);
        }
    }

    public static string FIRST_GAME = "FirstGame";
    bool _firstGame = true;
    public bool FirstGame
    {
        get
        {
            return PlayerPrefs.HasKey(FIRST_GAME) ? PlayerPrefs.GetInt(FIRST_GAME) == 1 : true;
        }
        set
        {
            PlayerPrefs.SetInt(FIRST_GAME, value ? 1 : 0);
        }
    }

    public static string ISPOPUPAD = "IsPopupAd";
    bool _isPopupAd = true;
    public bool IsPopupAd
    {
        get
        {
            // Like the flags above, IsPopupAd counts as true until false is first stored.
            return PlayerPrefs.HasKey(ISPOPUPAD) ? PlayerPrefs.GetInt(ISPOPUPAD) == 1 : true;
        }
        set
        {
            PlayerPrefs.SetInt(ISPOPUPAD, value ? 1 : 0);
        }
    }

    public static string FIRSTBACKSELECT = "FirstBackSelect";
    bool _firstBackSelect;
    public bool FirstBackSelect
    {
        get
        {
            // Unlike the flags above, FirstBackSelect defaults to false when the key is missing.
            return PlayerPrefs.HasKey(FIRSTBACKSELECT) ? PlayerPrefs.GetInt(FIRSTBACKSELECT) == 1 : false;
        }
        set
        {
            PlayerPrefs.SetInt(FIRSTBACKSELECT, value ? 1 : 0);
        }
    }

    public static string ISFIRSTBACK = "IsFirstBack";
    bool _isFirstBack = true;
    public bool IsFirstBack
    {
        get
        {
            return PlayerPrefs.HasKey(ISFIRSTBACK) ? PlayerPrefs.GetInt(ISFIRSTBACK) == 1 : true;
        }
        set
        {
            PlayerPrefs.SetInt(ISFIRSTBACK, value ? 1 : 0);
        }
    }
    public static string ADCOUNT = "AdCount";
    int _adCount;
    public int AdCount
    {
        get
        {        
            // A missing count reads as 0. The setter stores any int as given, so AdCount++ reads
            // the saved value and writes it back plus one, e.g. 2 becomes 3.
            return PlayerPrefs.HasKey(ADCOUNT) ? PlayerPrefs.GetInt(ADCOUNT) : 0;
        }
        set
        {
            PlayerPrefs.SetInt(ADCOUNT, value);
        }
    }

    public static string ISDAYREWARDED = "IsDayRewarded";
    bool _isDayRewarded = true;
    public bool IsDayRewarded
    {
        get
        {
            // Defaults to true on a missing key, the same as the first-open flags.
            return PlayerPrefs.HasKey(ISDAYREWARDED) ? PlayerPrefs.GetInt(ISDAYREWARDED) == 1 : true;

        }
        set
        {
            PlayerPrefs.SetInt(ISDAYREWARDED, value ? 1 : 0);
        }
    }

    #region firstStartTimeÔÚµÚÒ»´ÎÆô¶¯Ê±¼Ç¼£¬lastStartTimeÔÚÁ¬ÐøÆô¶¯¼Ç¼£¬³¢ÊÔµôlastStartDayÒÔ±ã»ñÈ¡Á¬Ðø¼ÇÂ¼µÄ¼ÍÂÉ
    public static string FIRST_START_TIME_KEY = "firstStartTime";
    public DateTime firstStartTime
    {
        get
        {
            // long.Parse throws a FormatException if the saved string is not a whole number, and
            // this getter does not catch it.
            if (PlayerPrefs.HasKey(FIRST_START_TIME_KEY))
            {
                // Times are stored as file-time ticks in a string. When the key is absent the
                // getter returns the current time.
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(FIRST_START_TIME_KEY)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            // Only the first assignment is kept; later ones are ignored because the key then
            // exists. Writing lastStartTime with the same value makes the first day's difference
            // in lastStartDay zero.
            if (!PlayerPrefs.HasKey(FIRST_START_TIME_KEY))
            {
                PlayerPrefs.SetString(FIRST_START_TIME_KEY, value.ToFileTimeUtc().ToString());
                PlayerPrefs.SetString(LAST_START_TIME_KEY, value.ToFileTimeUtc().ToString());

            }
        }
    }

    public static string LAST_START_TIME_KEY = "lastStartTime";

    /// <summary>
    /// LastStartDay
    /// </summary>
    public DateTime lastStartDay
    {
        get
        {
            if (PlayerPrefs.HasKey(LAST_START_TIME_KEY))
            {
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(LAST_START_TIME_KEY)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            // TimeSpan.Days counts whole days, truncating toward zero: stored 20:00 and a value of
            // 08:00 the next day is 12 hours, so 0; a value of 21:00 the day after next gives 2.
            // Equal or earlier values give 0 or less and are not saved.
            int deltaDays = (value - lastStartDay).Days;

            // When the key is missing the getter returns the current time, so a value near now
            // gives 0 and nothing is written; assigning firstStartTime first creates the key this
            // check compares against.
            if (deltaDays > 0)
            {
                PlayerPrefs.SetString(LAST_START_TIME_KEY, value.ToFileTimeUtc().ToString());
            }
        }
    }
    #endregion


    public static string FIRST_ONE_TIME_KEY = "firstOneTime";
    /// <summary>
    /// firstOneTime and lastOneDay follow the same once-only first write and forward-by-whole-days
    /// last write as the start-time pair, under their own keys.
    /// </summary>
    public DateTime firstOneTime
    {
        get
        {
            if (PlayerPrefs.HasKey(FIRST_ONE_TIME_KEY))
            {
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(FIRST_ONE_TIME_KEY)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            if (!PlayerPrefs.HasKey(FIRST_ONE_TIME_KEY))
            {
                PlayerPrefs.SetString(FIRST_ONE_TIME_KEY, value.ToFileTimeUtc().ToString());
                PlayerPrefs.SetString(LAST_ONE_TIME_KEY, value.ToFileTimeUtc().ToString());

            }
        }
    }

    public static string LAST_ONE_TIME_KEY = "lastOneDay";

    /// <summary>
    /// LastOneDay
    /// </summary>
    public DateTime lastOneDay
    {
        get
        {
            if (PlayerPrefs.HasKey(LAST_ONE_TIME_KEY))
            {
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(LAST_ONE_TIME_KEY)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            // The same whole-day rule as lastStartDay: a value less than 24 hours past the stored
            // time leaves it unchanged.
            int deltaDays = (value - lastOneDay).Days;

            if (deltaDays > 0)
            {
                PlayerPrefs.SetString(LAST_ONE_TIME_KEY, value.ToFileTimeUtc().ToString());
            }
        }
    }

    public static string FIRST_TWO_TIME_KEY = "firstTwoTime";
    /// <summary>
    /// firstTwoTime and lastTwoDay repeat that pattern with a third pair of keys; each pair is
    /// independent, so setting one pair does not move another.
    /// </summary>
    public DateTime firstTwoTime
    {
        get
        {
            if (PlayerPrefs.HasKey(FIRST_TWO_TIME_KEY))
            {
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(FIRST_TWO_TIME_KEY)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            if (!PlayerPrefs.HasKey(FIRST_TWO_TIME_KEY))
            {
                PlayerPrefs.SetString(FIRST_TWO_TIME_KEY, value.ToFileTimeUtc().ToString());
                PlayerPrefs.SetString(LAST_TWO_TIME_KEY, value.ToFileTimeUtc().ToString());

            }
        }
    }

    public static string LAST_TWO_TIME_KEY = "lastTwoDay";

    /// <summary>
    /// LastTwoDay
    /// </summary>
    public DateTime lastTwoDay
    {
        get
        {
            if (PlayerPrefs.HasKey(LAST_TWO_TIME_KEY))
            {
                return DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString(LAST_TWO_TIME_KEY)));
            }
            else
                return DateTime.UtcNow;
        }
        set
        {
            // A missing key compares against the current time here too, so set firstTwoTime before
            // relying on this setter to save.
            int deltaDays = (value - lastTwoDay).Days;

            if (deltaDays > 0)
            {
                PlayerPrefs.SetString(LAST_TWO_TIME_KEY, value.ToFileTimeUtc().ToString());
            }
        }
    }

    public static string ISBUYADS = "IsBuyAds";
    bool _isBuyAds;
    public bool IsBuyAds
    {
        get
        {
            // IsBuyAds, IsAllSale and FirstGoShop default to false until a value is stored.
            return PlayerPrefs.HasKey(ISBUYADS) ? PlayerPrefs.GetInt(ISBUYADS) == 1 : false;
        }
        set
        {
            PlayerPrefs.SetInt(ISBUYADS, value ? 1 : 0);
        }
    }

    public static string ISALLSALE = "IsAllSale";
    bool _isAllSale;
    public bool IsAllSale
    {
        get
        {
            return PlayerPrefs.HasKey(ISALLSALE) ? PlayerPrefs.GetInt(ISALLSALE) == 1 : false;
        }
        set
        {
            PlayerPrefs.SetInt(ISALLSALE, value ? 1 : 0);
        }
    }

    public static string FIRSTGOSHOP = "FirstGoShop";
    bool _firstGoShop;
    public bool FirstGoShop
    {
        get
        {
            return PlayerPrefs.HasKey(FIRSTGOSHOP) ? PlayerPrefs.GetInt(FIRSTGOSHOP) == 1 : false;
        }
        set
        {
            PlayerPrefs.SetInt(FIRSTGOSHOP, value ? 1 : 0);
        }
    }

    public static string CURRENT = "Current";
    int _current;
    public int Current
    {
        get
        {
            // Current and Last read as 0 when unset and store any int as given.
            return PlayerPrefs.HasKey(CURRENT) ? PlayerPrefs.GetInt(CURRENT) : 0;
        }
        set
        {
            PlayerPrefs.SetInt(CURRENT, value);
        }
    }

    public static string LAST = "Last";
    int _last;
    public int Last
    {
        get
        {
            return PlayerPrefs.HasKey(LAST) ? PlayerPrefs.GetInt(LAST) : 0;
        }
        set
        {
            PlayerPrefs.SetInt(LAST, value);
        }
    }

    public static string ISDAY = "IsDay";
    bool _isDay;
    public bool IsDay
    {
        get
        {
            // IsDay defaults to false on a missing key.
            return PlayerPrefs.HasKey(ISDAY) ? PlayerPrefs.GetInt(ISDAY) == 1 : false;
        }
        set
        {
            PlayerPrefs.SetInt(ISDAY, value ? 1 : 0);
        }
    }
    #endregion



}
