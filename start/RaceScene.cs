/// <summary>
/// The race scene and the race's prefabs.
/// </summary>
public static class RaceScene
{
    public static void Register()
    {
    }
}
