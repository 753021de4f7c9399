/// <summary>
/// PlayerPrefs keys and the game's level constants.
/// </summary>
public class SavedKey
{
    public const string restartGame = "restartGame";

    // How many levels of a world are open.
    public const string openLevel = "openLevel";

    public const int totalLevel = 20;

    // After the start scene (0) and the two world homes (1 and 2).
    public const int startLevelBuildIndex = 3;
}
