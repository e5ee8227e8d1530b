/// <summary>
/// State kept across scene loads for the whole run of the game.
/// </summary>
public static class GameConstants
{
    // Cleared by the menu's first Start, so only the first visit delays the banner.
    public static bool GameJustStarted = true;
    public static bool isWatchVideoPlayLevel;
}
