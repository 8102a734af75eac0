/// <summary>
/// Rate prompt state, read and reset by MenuManager on the main menu.
/// </summary>
public static class Rate
{
    public static int alreadyRated = 0;
    public static int appStartedNumber = 0;
}
