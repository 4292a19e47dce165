/// <summary>
/// The device check's readings, taken once per run.
/// </summary>
public static class StaticVariables
{
    public static bool onlyOnce;
    public static int SystemMemorySize;
    public static int videoGraphicsMemorySize;
    public static bool supportShadows;
}
