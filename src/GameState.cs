/// <summary>
/// Static unlock counters for world, sub-world and level, shared across the program without an
/// instance.
/// </summary>
public class GameState
{
    public static int unlockedWorld;
    public static int unlockedSubWorld;
    public static int unlockedLevel;
}
