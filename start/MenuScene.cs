/// <summary>
/// The menu scene and the menu's popups.
/// </summary>
public static class MenuScene
{
    public static void Register()
    {
    }
}
