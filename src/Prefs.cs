/// <summary>
/// The level being played, kept through CPlayerPrefs; 0 when unset.
/// </summary>
public class Prefs
{
    public static int currentWorld
    {
        get { return CPlayerPrefs.GetInt("current_world", 0); }
        set { CPlayerPrefs.SetInt("current_world", value); }
    }

    public static int currentSubWorld
    {
        get { return CPlayerPrefs.GetInt("current_sub_world", 0); }
        set { CPlayerPrefs.SetInt("current_sub_world", value); }
    }

    public static int currentLevel
    {
        get { return CPlayerPrefs.GetInt("current_level", 0); }
        set { CPlayerPrefs.SetInt("current_level", value); }
    }

    /// <summary>
    /// True when the current level is the newest unlocked one.
    /// </summary>
    public static bool IsLastLevel()
    {
        return currentWorld == GameState.unlockedWorld && currentSubWorld == GameState.unlockedSubWorld && currentLevel == GameState.unlockedLevel;
    }
}
