/// <summary>
/// Flags that steer the return to the main menu.
/// </summary>
public static class GlobalVariables
{
    public static bool mainsceneloaded = false;
    public static bool takeAnotherOrder = false;
    public static bool mainSceneToBeLoaded = false;
}
