/// <summary>
/// Friends known from the sign-in, stored '|'-joined; empty when no friend is known.
/// </summary>
public static class FaceController
{
    public static string FRIEND_AVATAR_URLS = "friend_avatar_urls";
    public static string FRIEND_LEVELS = "friend_levels";
    public static string FRIEND_LEVELS_DAY = "friend_levels_day";

    public static string GetFriendAvatarUrls()
    {
        return CPlayerPrefs.GetString(FRIEND_AVATAR_URLS, "");
    }

    public static string GetFriendLevels()
    {
        return CPlayerPrefs.GetString(FRIEND_LEVELS, "");
    }

    /// <summary>
    /// Refreshes the stored levels at most once a day, counting days as DayAction does.
    /// </summary>
    public static void ChangeFriendLevels()
    {
        int currentDay = (int)CUtils.GetCurrentTimeInDays();
        int lastDay = CPlayerPrefs.GetInt(FRIEND_LEVELS_DAY, -1);
        if (currentDay - lastDay >= 1)
        {
            // New levels come from the sign-in, which is not part of these files, so only the day is stamped.
            CPlayerPrefs.SetInt(FRIEND_LEVELS_DAY, currentDay);
        }
    }
}
